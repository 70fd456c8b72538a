using UnityEngine;

// 初回起動時に "Title/ini/ini" として出される
public class TitleIniScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// 初期設定を済ませた印
		PlayerPrefs.SetInt("Setting_Syoki", 1);
		// タイトルを動かし始める
		GameObject.Find("TitleScript").GetComponent<T_StatusManager>()._doAnimation = true;
		Destroy(gameObject);
	}
}
