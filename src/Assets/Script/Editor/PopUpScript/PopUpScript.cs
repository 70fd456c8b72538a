/*
 * Builds and animates a modal popup for one of four scenes. Start finds that scene's script object
 * and creates buttons and text from Resources according to _Kind, using the language suffix from
 * PlayerPrefs. It also spawns the translucent backdrop and precomputes a 30-step easing table.
 * Update slides the window up, and after _DestroyPopUp slides it back, clears _DisplayPopUp on the
 * scene's status manager and destroys itself. PopUpBtnScript children call _PopupAnswer, which
 * plays a sound, stores the answer on the status manager and usually closes the popup.
 */
using UnityEngine;

public class PopUpScript : MonoBehaviour {
	
	/// <summary>
	/// One scene flag is expected to be set. The flags are tested in this order, and the chosen one
	/// fixes both the script object and the status manager type.
	/// </summary>
	public bool _isinEditor;
	
	public bool _isinEditorSelect;
	
	public bool _isinBallSelect;
	
	public bool _isinTutorial;
	
	private bool _end = false;
	
	/// <summary>
	/// 1 is Yes/Cancel, 2 is Yes/No/Cancel, 11–19 confirms ball _Kind−10, and 21–29 is tutorial
	/// page _Kind−20 with a single OK button.
	/// </summary>
	public int _Kind;
	
	private bool _start = true;
	
	private Transform _Hantoumei;
	
	
	private Vector3 vec;
	
	
	private float _StartY;
	
	private float _EndY;

	/// <summary>
	/// Frame counter shared by the opening and closing slides; each slide resets it to 0 on its
	/// 30th frame.
	/// </summary>
	private int _Count;
	
	public GameObject _ScriptObject;
	
	
	private GameObject _SE;	//	SE、ME
	private GameObject _Me;

	
	/// <summary>
	/// _ys[i] is 1/1.15^i, falling from 1 at index 0 to about 0.017 at index 29.
	/// </summary>
	private float[] _ys = new float[30];
	
	int _Language;
	
	// Use this for initialization
	void Start () {
		
		if(_isinEditor) {
			
			_ScriptObject = GameObject.Find("EditorScript");
			
		}
		else if(_isinEditorSelect) {
			
			_ScriptObject = GameObject.Find("EditorSelectScript");
		}
		else if(_isinBallSelect) {
			
			_ScriptObject = GameObject.Find("BallSelectScript");
		}
		else if(_isinTutorial) {
			
			_ScriptObject = GameObject.Find("GameScript");
		}
		
		if(_ScriptObject == null) {
			
			Debug.Log("ERROR!!");
			
			Destroy(gameObject);
		}
		
		_Me = gameObject;
		
		_SE = GameObject.Find("SE");
		
		// PlayerPrefs.GetInt returns 0 when the key is unset, so language-0 resources load by
		// default.
		_Language = PlayerPrefs.GetInt("Setting_Language");
		
		if(_Kind == 1) {
			//----ボタンリソース呼び出し
			//Yes
			Transform _Yes = Instantiate((Transform)Resources.Load("Popup/Btn/PopUpBtn_Yes" + _Language, typeof(Transform))) as Transform;
			//Cancel
			Transform _Cancel = Instantiate((Transform)Resources.Load("Popup/Btn/PopUpBtn_Cancel" + _Language, typeof(Transform))) as Transform;
			
			//テキスト
			Transform _Text = Instantiate((Transform)Resources.Load("Popup/Text/PopUpText1_" + _Language, typeof(Transform))) as Transform;
			_Text.parent = _Me.transform;
			_Text.localPosition = Vector3.zero;
			
			//------------	子オブジェクト設定
				
			//------ボタン
			//Yes
			_Yes.parent = _Me.transform;
			
			
			//Cancel
			_Cancel.parent = _Me.transform;
			
		
			//座標と大きさは共通にしておく
			
			//Yes
			_Yes.localPosition = new Vector3(-0.15f, -0.12f, -0.2f);
			//Cancel
			_Cancel.localPosition = new Vector3(0.15f, -0.12f, -0.2f);
		}
		
		else if(_Kind == 2) {
			//----ボタンリソース呼び出し
			//Yes
			Transform _Yes = Instantiate((Transform)Resources.Load("Popup/Btn/PopUpBtn_Yes" + _Language, typeof(Transform))) as Transform;
			//No
			Transform _No = Instantiate((Transform)Resources.Load("Popup/Btn/PopUpBtn_No" + _Language, typeof(Transform))) as Transform;
			//Cancel
			Transform _Cancel = Instantiate((Transform)Resources.Load("Popup/Btn/PopUpBtn_Cancel" + _Language, typeof(Transform))) as Transform;
			
			//テキスト
			Transform _Text = Instantiate((Transform)Resources.Load("Popup/Text/PopUpText2_" + _Language, typeof(Transform))) as Transform;
			
			_Text.parent = _Me.transform;
			_Text.localPosition = Vector3.zero;
			
			//------------	子オブジェクト設定
				
			//--------ボタン
			//Yes
			_Yes.parent = _Me.transform;
			
			
			//No
			_No.parent = _Me.transform;
			
			//Cancel
			_Cancel.parent = _Me.transform;
			
		
			//座標と大きさは共通にしておく
			
			//Yes
			_Yes.localPosition = new Vector3(-0.15f, -0.12f, -0.2f);
			//No
			_No.localPosition = new Vector3(0f, -0.12f, -0.2f);
			//Cancel
			_Cancel.localPosition = new Vector3(0.15f, -0.12f, -0.2f);
		}
		else if(_Kind > 10 && _Kind < 20) {
			
			//----ボタンリソース呼び出し
			//Yes
			Transform _Yes = Instantiate((Transform)Resources.Load("Popup/Btn/PopUpBtn_Yes" + _Language, typeof(Transform))) as Transform;
			//Cancel
			Transform _Cancel = Instantiate((Transform)Resources.Load("Popup/Btn/PopUpBtn_Cancel" + _Language, typeof(Transform))) as Transform;
			
			//ボール
			Transform _Ball = Instantiate((Transform)Resources.Load("Popup/BallSelect/Ball1_" + (_Kind-10), typeof(Transform))) as Transform;
			
			//テキスト
			Transform _Text = Instantiate((Transform)Resources.Load("Popup/Text/PopUpText10_" + _Language, typeof(Transform))) as Transform;
			
			_Text.parent = _Me.transform;
			_Text.localPosition = Vector3.zero;
			
			//------------	子オブジェクト設定
				
			//--------ボタン
			//Yes
			_Yes.parent = _Me.transform;
			
			//Cancel
			_Cancel.parent = _Me.transform;
			
			//----
			
			_Ball.parent = _Me.transform;
		
			//----　座標と大きさは共通にしておく
			
			//Yes
			_Yes.localPosition = new Vector3(-0.15f, -0.12f, -0.2f);
			//Cancel
			_Cancel.localPosition = new Vector3(0.15f, -0.12f, -0.2f);
			_Ball.localPosition = new Vector3(0f, 0.02f , -0.2f);
			_Ball.localScale = new Vector3(0.022f, 0.022f, 1f);
			
		}
		else if(_Kind > 20 && _Kind < 30) {

			//----ボタンリソース呼び出し
			//Yes
			Transform _Yes = Instantiate((Transform)Resources.Load("Popup/Btn/PopUpBtn_OK", typeof(Transform))) as Transform;
		

			
			//テキスト
			Transform _Text = Instantiate((Transform)Resources.Load("Popup/Tutorial/Tutorial" + (_Kind-20), typeof(Transform))) as Transform;
			
			_Text.parent = _Me.transform;
			_Text.localPosition = Vector3.zero;
			
			//テキスト
			Transform _Text2 = Instantiate((Transform)Resources.Load("Popup/Tutorial/String/TutorialString" + (_Kind-20) + "_" + PlayerPrefs.GetInt("Setting_Language"), typeof(Transform))) as Transform;
			
			_Text2.parent = _Me.transform;
			_Text2.localPosition = Vector3.zero;
			
			//------------	子オブジェクト設定
				
			//--------ボタン
			//Yes
			_Yes.parent = _Me.transform;

			// 21 puts OK at the right, 24 and 29 centre it lower, and the other kinds put it at
			// the lower left.
			if(_Kind == 21) {
				_Yes.localPosition = new Vector3(0.15f, -0.12f, -0.2f);
			}
			if(_Kind == 22) {
				_Yes.localPosition = new Vector3(-0.15f, -0.16f, -0.2f);
			}
			if(_Kind == 23) {
				_Yes.localPosition = new Vector3(-0.15f, -0.16f, -0.2f);
			}
			if(_Kind == 24) {
				_Yes.localPosition = new Vector3(-0f, -0.16f, -0.2f);
			}
			if(_Kind == 25) {
				_Yes.localPosition = new Vector3(-0.15f, -0.16f, -0.2f);
			}
			if(_Kind == 26) {
				_Yes.localPosition = new Vector3(-0.15f, -0.16f, -0.2f);
			}
			if(_Kind == 27) {
				_Yes.localPosition = new Vector3(-0.15f, -0.16f, -0.2f);
			}
			if(_Kind == 28) {
				_Yes.localPosition = new Vector3(-0.15f, -0.16f, -0.2f);
			}
			if(_Kind == 29) {
				_Yes.localPosition = new Vector3(-0f, -0.16f, -0.2f);
			}
		}
		
		
		
		//背景
		string _prefabName = "Popup/popupHantoumei";
			
		Transform prefab =  (Transform)Resources.Load(_prefabName, typeof(Transform));
		
		// The backdrop is not parented to the popup. _DestroyPopUp tells it to fade out, and it
		// then destroys itself.
		_Hantoumei = Instantiate(prefab) as Transform;

		_Hantoumei.GetComponent<PopUpHantoumei>()._StartAppear();
		
		






		
		
		
		


		
	
		
		
		
		
		//色々な座標を計算してぴょんってなるアニメーションを実装するよ
		
		
		
		
		
		vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0f));
		
		
		// Both ends are multiples of the top edge's world y: with a top of 5 the window starts at
		// -11.5 and settles near -1.
		_StartY = -vec.y * 2.3f;
		_EndY = -vec.y / 5;
		
		
		

		float _num = 1;
		_ys[0] = 1;
		
		for(int i = 1; i<30; i++) {

			_num /= 1.15f;

			_ys[i] = _num;
		}
		

		//ウィンドウの大きさと場所調整

		transform.localScale *= ((vec.x*5)/3);

       // The scale above grows with vec.x, the visible right edge in world units, and the window
       // begins at _StartY.
       transform.position = new Vector3(0f, -vec.y * 2.3f , -1f);
		
		

	}
	
  
	// Update is called once per frame
	void Update () {

   

		if(_start) {
			
      		_Count ++;
      
      		// On the first frame t is 0, placing the window at _StartY. The remaining distance
      		// shrinks by a factor of 1.15 each frame, so motion eases out, and on frame 30 t is 1
      		// − _ys[29] ≈ 0.98.
      		float _y = Mathf.Lerp( _StartY,_EndY ,1 - _ys[_Count - 1]);
      
      		transform.position = new Vector3(0f, _y , -1f);
      		
      		if(_Count >= 30) {
             
				_Count = 0;
				_start = false;
			}

        
		}
    
    
    
    
		if(_end) {

			_Count ++;

			// Reads the table backwards: t runs from _ys[29] ≈ 0.017 to _ys[0] = 1, slow at first
			// and then faster, ending exactly at _StartY.
			float _y = Mathf.Lerp(_EndY,_StartY ,_ys[30 - _Count]);

			transform.position = new Vector3(0f, _y , -1f);

			if(_Count >= 30) {

				_Count = 0;
				
				// Clearing the flag lets the scene open another popup, and this happens only after
				// the slide-out finishes.
				if(_isinEditor) {
					_ScriptObject.GetComponent<E_StatusManager>()._DisplayPopUp = false;
				}
				else if(_isinEditorSelect) {
					_ScriptObject.GetComponent<ES_StatusManager>()._DisplayPopUp = false;
				}
				else if(_isinBallSelect) {
					_ScriptObject.GetComponent<B_StatusManager>()._DisplayPopUp = false;
				}
				else if(_isinTutorial) {
					_ScriptObject.GetComponent<G_StatusManager>()._DisplayPopUp = false;
				}
				Destroy(gameObject);
			}


		}
	}
	
	
	
	public void _PopupAnswer(int _answer) {
		
		// Answer 1 plays sound 1 and other answers play sound 2. In the tutorial only answer 1
		// plays a sound.
		if(_isinEditor) {
			if(_answer == 1) {
				_SE.GetComponent<PlaySE>().Play_SE(1);
			}
			else {
				_SE.GetComponent<PlaySE>().Play_SE(2);
			}
			
			_ScriptObject.GetComponent<E_StatusManager>()._popupAnswer = _answer;
			_DestroyPopUp();
		}
		else if(_isinEditorSelect) {
			if(_answer == 1) {
				_SE.GetComponent<PlaySE>().Play_SE(1);
			}
			else {
				_SE.GetComponent<PlaySE>().Play_SE(2);
			}
			
			_ScriptObject.GetComponent<ES_StatusManager>()._popupAnswer = _answer;
			_DestroyPopUp();
		}
		else if(_isinTutorial) {
			if(_answer == 1) {
				_SE.GetComponent<PlaySE>().Play_SE(1);
			}
			
			_ScriptObject.GetComponent<G_StatusManager>()._popupAnswer = _answer;
			_DestroyPopUp();
		}
		else if(_isinBallSelect) {
			// In ball select the answer is stored first. Answer 1 keeps the popup open and turns
			// it into a result view instead of closing it.
			_ScriptObject.GetComponent<B_StatusManager>()._popupAnswer = _answer;
			
			if(_answer == 1) {
				_SE.GetComponent<PlaySE>().Play_SE(6);
			}
			else {
				_SE.GetComponent<PlaySE>().Play_SE(2);
			}
			
			
			if(_answer != 1) {
				_DestroyPopUp();
			}
			else {
				
				//子オブジェクトを削除
				foreach(Transform _child in transform)
				{
					// Clears the buttons, text and first ball. The backdrop is not a child, so it
					// remains.
					Destroy(_child.gameObject);
				}
				
				//2行目テキスト
				Transform _Text = Instantiate((Transform)Resources.Load("Popup/Text/PopUpText11_" + _Language, typeof(Transform))) as Transform;
				
				//ボール
				Transform _Ball = Instantiate((Transform)Resources.Load("Popup/BallSelect/Ball2_" + (_Kind-10), typeof(Transform))) as Transform;

				
				
				_Text.parent = _Me.transform;
				_Text.localPosition = Vector3.zero;
				_Text.localScale = Vector3.one;
				
				
				
				_Ball.parent = _Me.transform;
				_Ball.localPosition = new Vector3(0f, 0.02f , 0f);
				_Ball.localScale = new Vector3(0.022f, 0.022f, 1f);
				
				// Spawns 50 unparented effect objects at the new ball's world position.
				for(int i=0;i<50;i++) {

					Transform _beat = Instantiate((Transform)Resources.Load("Popup/BallSelect/BallSelectEffect", typeof(Transform))) as Transform;
					_beat.position = _Ball.position;
				}
			}
		}
	}

	public void _DisplayPopUp() {
		
		_start = true;
	}
	
	
	/// <summary>
	/// Stops any opening slide, starts the backdrop fade-out, and arms the closing slide that
	/// destroys the popup after 30 frames.
	/// </summary>
	public void _DestroyPopUp() {
		
		if(_start) {
			_start = false;
		}
		
		
		_Hantoumei.GetComponent<PopUpHantoumei>()._EndDisplay();
		
		_end = true;
	}
}
