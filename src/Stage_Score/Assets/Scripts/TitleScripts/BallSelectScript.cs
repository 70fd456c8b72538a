/*
 * Clamps the saved ball number to the range 1 to 6 on start, and draws a back button that returns
 * to the StageSelect scene, fading through FadeManager when an object of that name exists. _PlaySE
 * looks up the object named SE on first use and caches it.
 */
using UnityEngine;

/// <summary>
/// ボール選択画面スクリプト(もどるボタンのGUI)
/// </summary>

public class BallSelectScript : MonoBehaviour {
	//GUIスキン
	public GUISkin BackAllow;

	GameObject _SE;


	// Use this for initialization
	void Start () {
		//いつ購入したか知らんが、保存データがやばかったときのため
		if(PlayerPrefs.GetInt("BallNum") <= 0) {
			PlayerPrefs.SetInt("BallNum", 1);
		} else if(PlayerPrefs.GetInt("BallNum") > 6) {
			PlayerPrefs.SetInt("BallNum", 6);
		}
	}
	
	// 効果音
	public void _PlaySE(int num) {
		if(_SE == null) {
			_SE = GameObject.Find ("SE");
		}
		if(_SE != null) {
			_SE.GetComponent<PlaySE>().Play_SE(num);
		}
	}
	
	//ボタンのGUI
	void OnGUI()
	{
		//GUI表示位置取得
		Rect rc = new Rect(10, 10, Screen.height/6, Screen.height/6);
		
		//変更したGUISkinを使う
		GUI.skin = BackAllow;
		if (GUI.Button(rc," ")){
			//ボタン当たり判定(もどるボタン)
			if(GameObject.Find ("FadeManager") != null) 
				SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("StageSelect", 0.1f);
			else
				Application.LoadLevel("StageSelect");
		}
		
		//調整終わったらnullに戻す。
		GUI.skin = null;
	}
}
