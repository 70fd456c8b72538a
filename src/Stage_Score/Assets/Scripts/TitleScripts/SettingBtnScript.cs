/*
 * Positions and handles one option-screen button, whose role is chosen by _isSetting, _isBGM,
 * _isSE, _isLanguage or _isGengo, checked in that order. Each role has two positions, one for
 * O_GUIManager mode 0 and one for mode 1. While the manager's _idouF flag is set, Update moves the
 * button between them by _Count / _MaxCount; otherwise it holds the position for the current mode.
 * Every drawn position is lowered by a sixth of the screen's half height. Clicks toggle BGM or SE,
 * start the language panel move, or save a language.
 */
using UnityEngine;

/// <summary>
/// 設定ボタンスクリプト
/// </summary>

public class SettingBtnScript : MonoBehaviour
{
	// 設定ボタンか否か,言語設定ボタンか否か, BGMか否か, SEか否か
	public bool _isSetting;
	public bool _isBGM;
	public bool _isSE;
	public bool _isLanguage;
	
	// 言語設定の時は日本語？英語？
	public bool _isGengo;
	public int _GengoNum;
	
	// 今その言語のボタンを選んでいるかどうか
	bool _nowSelected;
	
	// 画面の端っこ座標
	Vector3 vec;
	
	//位置として保存するもの(位置の初期化)
	Vector2[] _positions = new Vector2[2];
	Vector2 _tempPosition;

	GameObject _OptionScript;
	// 言語変更のためのスクリプト(O_GUIManager.csはオプション画面のGUIを設定するスクリプト)
	O_GUIManager _OGM;
	
	//ボタンをクリックした時の効果音音量
	GameObject _SE;
	public AudioClip _Decide;

	//　playerpref用の文字列格納（_isSE,_isBGMのみ変数を入れ、_isLanguageの時にのみこの変数を使いまわす）
	string _s;
	
	//レンダラーの色変更用
	Color col;

	// Use this for initialization
	void Start ()
	{
		vec = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, Screen.height, 0f));
	
		_OptionScript = GameObject.Find ("OptionScript");
		if (_OptionScript != null) {
			_OGM = _OptionScript.GetComponent<O_GUIManager> ();
		}
		if(_OGM == null) {
			Debug.Log("ERROR!!");
		}

		if (_isSetting) {
			//各ボタンの位置を決める
			_positions [0] = new Vector2 (0, vec.y * 3 / 4);
			_positions [1] = new Vector2 (0, vec.y * 3 / 2);
		} else if (_isBGM) {
			_s = "BGM";
			_positions [0] = new Vector2 (-vec.x / 3, vec.y / 3);
			_positions [1] = new Vector2 (-vec.x * 5 / 2, vec.y / 3);
		} else if (_isSE) {
			_s = "SE";
			_positions [0] = new Vector2 (-vec.x / 3, -vec.y / 3);
			_positions [1] = new Vector2 (-vec.x * 5 / 2, -vec.y / 3);
		} else if (_isLanguage) {
			_positions [0] = new Vector2 (vec.x / 3, 0);
			_positions [1] = new Vector2 (0, vec.y * 3 / 5);
		} else if (_isGengo) {
			switch(_GengoNum) {
			case 0 : _positions[0] = new Vector2(vec.x * 2, 0);
					 _positions[1] = new Vector2(0, 0);
					 break;
			case 1 : _positions[0] = new Vector2(vec.x * 2, -vec.y / 2);
					 _positions[1] = new Vector2(0, -vec.y/ 2);
				break;
			default : break;
			}
		}

		//位置の設定
		_tempPosition = _positions [0];
		// Needs the O_GUIManager found above; if mode 1 is already active, the button starts at
		// its mode-1 position.
		if (_OGM._Mode == 0) {
			transform.position = new Vector3 (_positions [0].x, _positions [0].y - vec.y / 6, 0);
		} else {
			transform.position = new Vector3 (_positions [1].x, _positions [1].y - vec.y / 6, 0);
		}
		
		//指揮棒のレンダラーを一旦透明に
		if(_isGengo) {
			foreach(Transform trans in transform) {
				if(trans.name == "Birds") {
					trans.transform.renderer.material.color = new Color(1, 1, 1, 0);
				}
			}
			_nowSelected = false;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (_OGM._idouF) {
			// 移動フラグが立っているときは、ボタンの移動
			if (_OGM._Mode == 0) {
				// In mode 0 the move runs from position 0 to position 1, and in mode 1 it runs
				// back; e.g. _Count 15 of _MaxCount 30 puts the button halfway. The float cast
				// keeps the integer division from giving 0 until the end.
				_tempPosition = Vector2.Lerp (_positions [0], _positions [1], (float)_OGM._Count / _OGM._MaxCount);
			} else {
				_tempPosition = Vector2.Lerp (_positions [1], _positions [0], (float)_OGM._Count / _OGM._MaxCount);
			}
		} else if (_OGM._Mode == 0) {
			// そうでない時は同じ位置に
			_tempPosition = _positions [0];
		} else if (_OGM._Mode == 1) {
			// そうでない時は同じ位置に
			_tempPosition = _positions [1];
		}
		transform.position = new Vector3 (_tempPosition.x, _tempPosition.y - vec.y / 6, 0);
		
		//指揮棒のレンダラー（選んだボタンに合わせて表示非表示）
		if(_isGengo) {
			// _nowSelected makes the Birds child change alpha only when the saved language starts
			// or stops matching _GengoNum, not every frame.
			if(!_nowSelected && PlayerPrefs.GetInt("Setting_Language") == _GengoNum) {
				foreach (Transform trans in transform) {
					if (trans.name == "Birds") {
						trans.transform.renderer.material.color = new Color (1, 1, 1, 1);
					}
				}
				_nowSelected = true;
			} else if (_nowSelected && PlayerPrefs.GetInt("Setting_Language") != _GengoNum) {
				foreach (Transform trans in transform) {
					if (trans.name == "Birds") {
						trans.transform.renderer.material.color = new Color (1, 1, 1, 0);
					}
				}
				_nowSelected = false;
			}
		}
	}

	// ボタンクリック
	void OnMouseUpAsButton ()
	{
		if (_isBGM || _isSE) {
			// Toggles between 0 and 1, and any other stored value becomes 0.
			if (PlayerPrefs.GetInt (_s) == 0) {
				//次クリックしたらなしにする
				PlayerPrefs.SetInt (_s, 1);
				_OGM._PlaySE(1);
			} else {
				//次クリックしたらありにする
				PlayerPrefs.SetInt (_s, 0);
				_OGM._PlaySE(1);
			}
		}
		if (_isLanguage) {
			//言語設定を開く
			if(_OGM._idouF == false) {
				if (_OGM._Mode == 0) {
					_OGM._PlaySE(1);
				} else {
					_OGM._PlaySE(2);
				}
				_OGM._idouF = true;
			}
		}
		
		if (_isGengo) {
			if(_OGM._idouF == false) {
				//このGengoの番号に言語設定を変更、移動
				PlayerPrefs.SetInt("Setting_Language", _GengoNum);
				_OGM._PlaySE(1);
			}
		}
	}
}
