using UnityEngine;

/// <summary>
/// オプションボタンの日本語とか英語とか
/// </summary>

public class SettingCUIScript : MonoBehaviour {
	// 0 = 日本語、1 = 英語
	public int _Gengo;
	
	// オフ、オン状態
	Color _toumei = new Color(1, 1, 1, 0);
	Color _hitoumei = new Color(1, 1, 1, 1);

	// Use this for initialization
	void Start () {
		// 最初の状態で言語番号と文字列と見比べてオン状態(日本語 or 英語)にするか否か決める
		if(PlayerPrefs.GetInt("Setting_Language") == _Gengo) {
			transform.renderer.material.color = _hitoumei;
		} else {
			transform.renderer.material.color = _toumei;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// 言語番号と文字列と見比べてオン状態(日本語 or 英語)にするか否か(セーブした時に変える)
		if(PlayerPrefs.GetInt("Setting_Language") == _Gengo) {
			transform.renderer.material.color = _hitoumei;
		} else {
			transform.renderer.material.color = _toumei;
		}
	}
}
