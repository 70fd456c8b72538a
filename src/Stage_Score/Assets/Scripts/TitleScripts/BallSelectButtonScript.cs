/*
 * Drives one ball-choice button: it places the button in a row, adds a ball model for the saved
 * language, greys out and labels locked balls, highlights the saved ball and confirms a change
 * through a popup. Start reads the shared B_StatusManager and B_GUIManager from the object named
 * BallSelectScript. Update then follows the GUI manager's horizontal scroll offset _x every frame.
 * A tap opens a popup and sets _displayPopup, and Update polls the answer until it is positive,
 * saving the ball only when the answer is 1.
 */
using UnityEngine;

/// <summary>
/// ボール選択ボタンスクリプト
/// </summary>

public class BallSelectButtonScript : MonoBehaviour {
	//ボタンの番号
	public int btn_num;
	
	//画面端取得
	Vector3 vec;
	Vector3 _HomePosition;
	
	//ボールを選択できるか
	bool _cantSelect;
	
	//ポップアップを表示したかどうか
	bool _displayPopup;
	
	// 色（かなりの無駄遣い）、Me
	Color col = Color.white;
	GameObject _Me;
	GameObject _BallSelectScript;
	B_StatusManager _BSM;
	B_GUIManager _BGM;

	// Use this for initialization
	void Start () {
		_Me = gameObject;
		_BallSelectScript = GameObject.Find ("BallSelectScript");
		if (_BallSelectScript != null) {
			_BSM = _BallSelectScript.GetComponent<B_StatusManager>();
			_BGM = _BallSelectScript.GetComponent<B_GUIManager>();
		}
		if(_BGM == null) {
			Debug.Log("ERROR!!");
			Destroy(gameObject);
		}
		
		vec = Camera.main.ScreenToWorldPoint(new Vector3 (Screen.width, Screen.height, 0f));
		
		//ボタンの場所を決める
		if(btn_num <= 3) {
			// Buttons sit half a screen half-width apart from the left edge, and numbers above 3
			// skip one slot; e.g. with vec.x = 4, button 2 lands at x = 0 and button 4 at x = 6
			// instead of 4.
			_HomePosition = new Vector3(- vec.x + vec.x * btn_num/2, -vec.y/10, 0);
		} else {
			_HomePosition = new Vector3(- vec.x + vec.x * (btn_num + 1)/2, -vec.y/10, 0);
		}

		// テクスチャを貼る(各地の食材)
		string path = "BallSelect/Character/Ball" + btn_num + "_" + PlayerPrefs.GetInt("Setting_Language");
		Transform ball = (Transform) Resources.Load(path, typeof(Transform));
		if(ball != null) {
			Transform ballInstance = Instantiate (ball) as Transform;
			ballInstance.parent = _Me.transform;
			ballInstance.localPosition = new Vector3 (0, -0.22f, -0.1f);
			ballInstance.localScale = Vector3.one * 0.5f;
		}
		
		// ボタンの大きさ
		_Me.transform.localScale = Vector3.one * (vec.x / 2 + 0.2f);
		
		// ボールボタンが選択可能かどうか(食材ゲット以外は)
		if(btn_num >= 3) {
			if(PlayerPrefs.GetInt("Event_Ball_" + btn_num) > 0) {
				_cantSelect = false;
			} else {
				_cantSelect = true;
				_Me.transform.renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 1);
				foreach(Transform tr in transform) {
					if(tr.renderer != null) {
						tr.renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 1);
					}
				}
				
				// テクスチャを貼る(ミッション内容)
				string path2 = "BallSelect/Mission/joukenbun" + PlayerPrefs.GetInt("Setting_Language") + "_" + (btn_num - 2);
				Transform mission = (Transform) Resources.Load(path2, typeof(Transform));
				if(mission != null) {
					Transform missionInstance = Instantiate (mission) as Transform;
					missionInstance.parent = _Me.transform;
					missionInstance.localPosition = Vector3.zero;
					missionInstance.localScale = Vector3.one * 0.2f;
					missionInstance.eulerAngles = new Vector3(0, 0, 10);
				}				
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Hometenchi is here
		_Me.transform.position = _HomePosition + new Vector3(_BGM._x, 0, 0);
		
		// ボールボタンで選択したボールを黄色くする
		if(!_cantSelect) {
			// Locked buttons keep their grey tint because only selectable ones are recoloured
			// here.
			if(PlayerPrefs.GetInt("BallNum") == btn_num) {
				_Me.transform.renderer.material.color = Color.yellow;
			} else {
				_Me.transform.renderer.material.color = col;
			}
		}
		
		// ポップアップが表示されていたら、答え取得して
		// 答えがYesならボールの保存
		if(_displayPopup) {
			int ret = _BSM.GetPopUpAnswer();
			if(ret > 0) {
				if(ret == 1) {
					ChangeBall();
				}
				_displayPopup = false;
			}
		}
	}
	
	//ボール保存
	void ChangeBall() {
		PlayerPrefs.SetInt("BallNum", btn_num);
	}
	
	void OnMouseUpAsButton() {
		// ポップアップもしていなくて、選択していたら
		if(!_BSM._DisplayPopUp && !_cantSelect) {
			_BSM._PlaySE(1);
			
			//選ぶかどうかのポップアップ出す(10足してるのは文字列作らないとやばいからごまかしてる)
			_BSM.MakePopUp(10 + btn_num);
			
			//選んだら保存するので、ポップアップフラグを立てとく
			_displayPopup = true;
		}
	}
}
