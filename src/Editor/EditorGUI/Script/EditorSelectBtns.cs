/*
 * Handles one button on the editor-slot screen, with its role chosen by the first true flag among
 * _isStart, _isDelete and _isNameChange. Clicks are ignored while ES_StatusManager shows a popup
 * or form. Start records the slot number, copies its stage string into Editor_TempStageDate and
 * opens "stageEditor"; name change hands the slot to ES_GUIManager. Delete opens a popup, and
 * Update then polls ES_StatusManager for the answer on each frame.
 */
using UnityEngine;

public class EditorSelectBtns : MonoBehaviour
{

	//各ボタン用スクリプト。ボタンが押された時、ボタンごとの処理を行わせる

	public bool _isStart;				//編集開始ボタン
	public bool _isNameChange;			//エディタ名変更ボタン
	public bool _isDelete;				//エディタ削除ボタン
	public bool _isOpen;				//Customized levelのフォルダアイコン
	
	public int _EditorNum;				//どのエディタを編集するか

	private bool _displayPopup;			//ポップアップ表示中

	private GameObject _EditorSelectScript;
	private ES_StatusManager _ESSM;
	private ES_GUIManager _ESGM;
	
	void Start ()
	{
		_EditorSelectScript = GameObject.Find("EditorSelectScript");

		//エディタが動いているならば、エディタから情報を取ってくる
		if(_EditorSelectScript != null)
		{
			//接続
			_ESSM = _EditorSelectScript.GetComponent<ES_StatusManager>();
			_ESGM = _EditorSelectScript.GetComponent<ES_GUIManager>();
		}

		//エラーチェック
		if(_ESSM == null)
		{
			//エラー表示
			Debug.Log("ERROR!!");
			Destroy(gameObject);//プログラマへの気づき

		}
	}
	
	void Update ()
	{
		//ポップアップ表示中かつ、終了通知が来たら処理を行う
		if(_displayPopup && _displayPopup)
		{
			// An answer of 0 or below means none yet; any positive answer ends the wait, and only
			// 1 deletes.
			int _answer = _ESSM.GetPopUpAnswer();

			if(_answer > 0)
			{
				//はいなら
				if(_answer == 1)
				{
					DoDelete();
				}

				_displayPopup = false;
			}

		}
	}

	void DoDelete()
	{
		//削除ボタンが押されたならば、選択されているエディタが削除される
		PlayerPrefs.SetString("Editor" + _EditorNum + "_StageDate",string.Empty);
		PlayerPrefs.SetString("Editor" + _EditorNum + "_StageName","Editor" + _EditorNum);
		//名前を戻す
		GameObject _StageName = GameObject.Find("StageName" + _EditorNum);
		
		if(_StageName != null)
		{
			_StageName.GetComponent<TextMesh>().text = "Editor" + _EditorNum;
		}
	}

	//クリックしたとき
	void OnMouseUpAsButton()
	{
		//フォームやPopupが出ているときは処理を行わない
		if(!_ESSM._DisplayPopUp && !_ESSM._DisplayForm)
		{
			//編集開始ボタンが押された時
			if(_isStart)
			{
				//編集開始SE再生
				_ESSM._PlaySE(7);

				//現在選択されているエディタを、Editor_NowEditNumに代入。
				PlayerPrefs.SetInt("Editor_NowEditNum",_EditorNum);
				
				//現在選択されているエディタの情報を、一時領域(Editor_TempStageDate)にコピー。
				PlayerPrefs.SetString("Editor_TempStageDate",PlayerPrefs.GetString("Editor" + _EditorNum + "_StageDate"));
				
				//編集所を開く

				if(GameObject.Find("FadeManager") != null)
				{
					// A running fade blocks the load, so clicks during a transition do nothing;
					// without a FadeManager the scene loads directly.
					if(!GameObject.Find("FadeManager").GetComponent<FadeManager>()._isFading)
					{
						SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("stageEditor",0.1f);
					}
				}
				else
				{
					Application.LoadLevel("stageEditor");
				}
			}

			//削除ボタンが押された時
			else if(_isDelete)
			{
				//削除SEを再生
				_ESSM._PlaySE(2);

				//表示中フラグをオン
				_ESSM.MakePopUp(1);
				_displayPopup = true;
			}

			//名前ボタンが押された時
			else if(_isNameChange)
			{
				//SE再生
				_ESSM._PlaySE(1);

				//GUIからフォーム表示
				_ESGM._Syokika(_EditorNum);

			}
		}
	}
}
