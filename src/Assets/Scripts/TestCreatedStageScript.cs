/*
 * Editor menu button that either checks the placed parts and starts a test play, or saves the
 * stage as a string in PlayerPrefs. Start attaches a localized label chosen by _isSaving. Update
 * keeps searching for the four part containers by name until FloorContener is found. In test mode
 * a tap validates with _KakuninObjects, serializes with _CreateTestStage and loads EditorStage; if
 * validation fails, it shows a warning code through E_GUIManager instead.
 */
using UnityEngine;

public class TestCreatedStageScript : MonoBehaviour {
	public bool _isSaving, _isTempSaving;
	private GameObject _ES;
	private E_StatusManager _ESM;
	private E_GUIManager _EGM;
	private GameObject _FloorContener, _FlagContener, _ObjectContener, _PiyoContener;
	private bool _flagNotExist = false;

	// Use this for initialization
	void Start () {
		_ES = GameObject.Find("EditorScript");
		if(_ES != null)
		{
			_ESM = _ES.GetComponent<E_StatusManager>();
			_EGM = _ES.GetComponent<E_GUIManager>();
		}

		if(_isSaving)
		{
			// The prefab name ends with the Setting_Language number, so each language needs its
			// own label prefab.
			Transform tmp = Instantiate(Resources.Load("Editor/Menu/Right/RightMenuSave" + PlayerPrefs.GetInt("Setting_Language"),typeof(Transform))) as Transform;
			tmp.parent = transform;
			tmp.localPosition = new Vector3(-0.04f, 0f, -0.1f);
		}
		else
		{
			Transform tmp = Instantiate(Resources.Load("Editor/Menu/Right/RightMenuTempSave" + PlayerPrefs.GetInt("Setting_Language"),typeof(Transform))) as Transform;
			tmp.parent = transform;
			tmp.localPosition = new Vector3(-0.04f, 0f, -0.1f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The checking and serializing methods use all four containers and assume this lookup has
		// succeeded.
		if(_ESM!=null && _FloorContener==null)
		{
			_FloorContener = GameObject.Find("FloorContener");
			_FlagContener = GameObject.Find("FlagContener");
			_ObjectContener = GameObject.Find("ObjectContener");
			_PiyoContener = GameObject.Find("MainBallContener");
		}
	}


	//配置されている全てのパーツが線の上にあるかを判定するメソッド
	public bool _KakuninObjects()
	{
		// Returns false at the first ball or object part whose _CollideJudge fails. It also
		// returns false, with _flagNotExist set, when no flag part exists. Floor parts are not
		// checked.
		bool tmp;
		int cnt=0;
		// Reset on each call so an old result cannot choose the wrong warning in
		// OnMouseUpAsButton.
		_flagNotExist = false;

		//_MainBallの判定

		foreach(Transform child in _PiyoContener.transform)
		{
			if(child.GetComponent<EditorPartsScript>()!=null)
			{
				tmp = child.GetComponent<EditorPartsScript>()._CollideJudge();//衝突判定
				if(tmp==false){return false;}
			}
		}

		//_Objectの判定

		foreach(Transform child in _ObjectContener.transform)
		{
			if(child.GetComponent<EditorPartsScript>()!=null)
			{
				tmp = child.GetComponent<EditorPartsScript>()._CollideJudge();//衝突判定
				if(tmp==false){return false;}
			}
		}

		//Flagの判定
		foreach(Transform child in _FlagContener.transform)
		{
			if(child.GetComponent<EditorPartsScript>()!=null)
			{
				cnt++;
			}
		}

		//_Flagの判定
		if(cnt==0){
			_flagNotExist = true;//こいつは配置されていない
			return false;
		}


		//tmpがtrueということは全てのパーツがセーフということが保障される
		return true;
	}

	public void _CreateTestStage()
	{
		int number=1;
		// Slot 0 is reserved for the ball, and slots 1 onward take floor, flag and object entries
		// in that order. The ball container is not counted in the size, so the +1 is what makes
		// room for slot 0.
		string[] partStrings = new string[_FloorContener.transform.childCount + _FlagContener.transform.childCount + _ObjectContener.transform.childCount + 1];
		number=1;

		//床の書き出し
		foreach(Transform child in _FloorContener.transform)
		{
			if(child.GetComponent<EditorPartsScript>()!=null)
			{
				partStrings[number] = child.GetComponent<EditorPartsScript>()._IssuePrefs(1,number);
				number++;
			}
		}

		//Flagの書き出し
		foreach(Transform child in _FlagContener.transform)
		{
			if(child.GetComponent<EditorPartsScript>()!=null)
			{
				partStrings[number] = child.GetComponent<EditorPartsScript>()._IssuePrefs(1,number);
				number++;
			}
		}

		//Objectの書き出し
		foreach(Transform child in _ObjectContener.transform)
		{
			if(child.GetComponent<EditorPartsScript>()!=null)
			{
				partStrings[number] = child.GetComponent<EditorPartsScript>()._IssuePrefs(1,number);
				number++;
			}
		}

		//Ballの書き出し
		foreach(Transform child in _PiyoContener.transform)
		{
			if(child.GetComponent<EditorPartsScript>()!=null)
			{
				// The ball is given number-1, the count of parts written above; with 3 floors and
				// 1 flag, number is 5 and the ball gets 4. If several ball parts exist, the last
				// one writes slot 0.
				partStrings[0] = child.GetComponent<EditorPartsScript>()._IssuePrefs(1,number-1);
			}
		}

		// Joined with no separator; string.Join treats null slots, left by children without
		// EditorPartsScript, as empty text.
		string stageData = string.Join(string.Empty,partStrings);
		Debug.Log(stageData);
		string saveKey;
		// Saving writes to a slot keyed by _EditorNum; every other case writes the temp key.
		if(_isSaving){saveKey = "Editor" + _ESM._EditorNum + "_StageDate";}
		else if(_isTempSaving){saveKey = "Editor_TempStageDate";}
		else{saveKey = "Editor_TempStageDate";}
		PlayerPrefs.SetString(saveKey,stageData);
		PlayerPrefs.SetString("Editor_PlayStage",stageData);//テストプレイ用ステージはどの条件でも更新
	}


	void OnMouseUpAsButton () {
		// Taps are ignored while an editor popup is shown.
		if(!_ESM._DisplayPopUp)
		{
			//テストプレイなら
			if(_isTempSaving)
			{
				if(_KakuninObjects())
				{
					_ESM._PlaySE(7);//決定ボタン
					_CreateTestStage();//情報を文字列に変換してセーブ
					PlayerPrefs.SetInt("Setting_LeftSideMenu",0);//テストプレイのメニュー表示はリセット

					// FadeManager is used when one exists and is not already fading; a tap during
					// a fade does nothing.
					if(GameObject.Find("FadeManager")!=null)
					{
						if(!GameObject.Find("FadeManager").GetComponent<FadeManager>()._isFading)
						{
							SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("EditorStage",0.1f);
						}
					}
					else{
						Application.LoadLevel("EditorStage");//遷移
					}

				}
				else
				{
					// Warning 5 is shown when no flag part exists, and 4 when a ball or object
					// part fails _CollideJudge.
					if(_flagNotExist)
					{
						_EGM._MakeKeikoku(5);
					}
					else
					{
						_EGM._MakeKeikoku(4);
					}
				}

			}
			else//それ以外の保存、試し保存の場合
			{
				_CreateTestStage();//情報を文字列に変換してセーブ
				_EGM._MakeKeikoku(6);//保存しました
			}
		}
	}
}
