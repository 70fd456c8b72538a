/*
 * Runs the stage-select screen. Start destroys leftover StageNum, BackGround and ResultHantoumei
 * objects, finds the bar and record board, derives the open world count from ClearStages and may
 * start an event. Update recomputes _canTap from the event flags and the record board, then
 * handles Escape, lower-half taps and a pending _SelectStageNum. The _Go, _ShowRecord and
 * _DisplayStageBar entry points do nothing while _canTap is false.
 */
using UnityEngine;

// ステージセレクト画面での、主な操作を行うスクリプトです。
// リザルト発表なども、ここで行っています。
public class S_StatusManager : MonoBehaviour {

/*変数宣言 */

	//SE用定数

	public const int SE_Decide = 1;
	public const int SE_Cancel = 2;
	public const int SE_Juwel = 3;
	public const int SE_Setsudan = 4;
	public const int SE_Bomb = 5;
	public const int SE_StageClear = 6;
	public const int SE_SelectStage = 7;
	public const int SE_Fanfale = 8;
	
	// ステージのバーが表示されているかどうかを示します。
	public bool _displayBar = false;
	// 表示するリザルトの記録です。
	public int _SRankNum = 0;
	public int _SelectStageNum = 0;

	public Transform _pEvent;
	public Transform _pEventAnten;
	public AudioClip _Fanfale;
	public AudioClip _DecideStage;
	public AudioClip _Kettei;
	public AudioClip _Cancel;


	public int _showTutorialBar = 0;

	private GameObject _Bar;
	private GameObject _Record;
	private GameObject _SE;
	public bool _canTap = true;
	private BarScript _BS;
	private RecordMain _RM;

	private PlaySE _PS;

	public int _selectableMaxWorldNum = 1;
	public int _MaxWorldNum = 20;
	public int _selectWorld = 1;

	[HideInInspector]
	public bool[] _eventFlag = new bool[3];
	[HideInInspector]
	public int[] _eventKind = new int[2]; 

	void Start () {

		// dontdestroyRecordの削除
		if (GameObject.Find("ResultHantoumei") != null) {
			Destroy(GameObject.Find("ResultHantoumei"));
		}
		if (GameObject.Find("StageNum") != null) {
			Destroy(GameObject.Find("StageNum"));
		}
		if (GameObject.Find("BackGround") != null) {
			Destroy(GameObject.Find("BackGround"));
		}
		if (GameObject.Find("StageSelectBar") != null) {
			_Bar = GameObject.Find("StageSelectBar");
			_BS = _Bar.GetComponent<BarScript>();
		}
		if (GameObject.Find("RecordBoard") != null) {
			_Record = GameObject.Find("RecordBoard");
			_RM = _Record.GetComponent<RecordMain>();
		}

		// 記録を表示するためのオブジェクト自体がない場合は、全体を削除できないので、ここで終わりにする。
		if (_RM == null) {
			// _CheckRecordDisplay reads _RM every frame, so without a record board the manager
			// removes itself and returns before any PlayerPrefs reads.
			Destroy(gameObject);
			return;
		}


		// Every ten cleared stages open one more world: 0 to 9 gives 1, and 25 gives 3, capped at
		// _MaxWorldNum.
		_selectableMaxWorldNum = PlayerPrefs.GetInt("ClearStages") / 10 + 1;

		if(_selectableMaxWorldNum > _MaxWorldNum) _selectableMaxWorldNum = _MaxWorldNum;

		_selectWorld = PlayerPrefs.GetInt("WorldSelectedLast");

		//イベントフラグを初期化
		_eventFlag[0] = false;
		_eventFlag[1] = false;
		_eventFlag[2] = false;

		//もしイベントフラグが立っていたら、イベント画面に切り替わる ので

		

		if(_eventJudge()){
			
			_eventFlag[0] = true;
			Instantiate(_pEvent);			
			Instantiate(_pEventAnten);	

		}


	}





	void Update () {

		checkCanTap();

		if (Input.GetKey (KeyCode.Escape)) {
			if(_canTap) _GoTitle();
		}


		// 下側で、BarがHIDING・HIDDENだった場合に、ステージ画面を消す
		if (Input.GetMouseButtonDown(0))
		{
			//worldに変換
			if (Camera.main.ScreenToWorldPoint(Input.mousePosition).y < 0)
			{
				//Bar消し
				if (_displayBar && !_BS._startAnimation && _canTap)
				{
					// Closes the bar only for taps below world y 0, and never while its opening
					// animation still runs.
					_BS._endAnimation = true;
				}
			}
		}

		// ステージの番号が0でない（選択されている場合）に
		// ステージに→って動作用のコード
		if (_SelectStageNum != 0) {
			// _GoStage clears the request only when _canTap holds, so a blocked request is retried
			// every frame.
			_GoStage();
		}

	}

	//別に使いやすいように置いといた関数
	public void _PlaySE(int num){
		// SEのオブジェクトが見つからない場合に、検索する
		if(_SE == null){
			
			// The SE object is cached once found; until then each call searches again and plays
			// nothing.
			_SE = GameObject.Find("SE");
		}

		// 検索した結果、オブジェクトが見つかった場合に、SEを再生する
		// それ以外の場合は、SEは再生されない。
		if(_SE != null){
			_SE.GetComponent<PlaySE>().Play_SE(num);
		}
	}

	//タッチ不能時（画面が動いてるとき）はキャンセル
	private void checkCanTap(){
		bool judge = true;

		// Any active event flag, or a record board that is sliding or shown, blocks input.
		if(_eventFlag[0] || _eventFlag[1] || _eventFlag[2])judge = false;

		//リザルト
		if(!_CheckRecordDisplay()) judge = false;

		_canTap = judge;
	}

	// タイトル画面に移動します。SEも、なっているよ！ （ボタンと一緒にね。）
	public void _GoTitle(){

		if(_canTap){
			if(GameObject.Find("FadeManager") != null){
				// A press during a fade is ignored; without a FadeManager the scene loads at once.
				if(!GameObject.Find("FadeManager").GetComponent<FadeManager>()._isFading){
					_PlaySE(SE_Cancel);
		
					SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Title",0.1f);
		
				}
			} else {
	
				Application.LoadLevel("Title");
			}
		}
	}

	
	// ボール選択画面に移動します。SEも、なっているよ！ （ボタンと一緒にね。）	
	public void _GoBallSelect(){
		if(_canTap){
			if(GameObject.Find("FadeManager") != null){
				if(!GameObject.Find("FadeManager").GetComponent<FadeManager>()._isFading){
						
					_PlaySE(SE_Decide);
					SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("BallSelect",0.1f);
				}
			} else {
					
				Application.LoadLevel("BallSelect");
			}
		}
	}


	// 成績発表の画面に移動する時に使われるよ。
	// ボタンを押したら成績が現れるってこと
	public void _ShowRecord(){
		if(_canTap){
			_PlaySE(SE_Decide);
			_RM._StartF = true;
		}
	}

	// ステージ選択の画面のやつね
	public void _GoStage(){
		if(_canTap){
			
			// ステージの数値を格納するオブジェクト作って
			GameObject _gameObject = new GameObject();
			_gameObject.name = "StageNum";
			// World and stage numbers travel to the stage scene in the x and y of this object's
			// scale. DontDestroyOnLoad keeps the object alive across the load, and Start here
			// destroys any StageNum found on return.
			_gameObject.transform.localScale = new Vector3(_BS._WorldNum,_SelectStageNum,1.0f);
			
			// 毎面ギミックのために一応数値を0に戻す。
			PlayerPrefs.SetInt("Setting_LeftSideMenu",0);
			
			DontDestroyOnLoad(_gameObject);

			// Cleared before loading so Update does not start another load on the next frame.
			_SelectStageNum = 0;
				
			// SEを再生する
			_PlaySE(SE_SelectStage);	

			if(GameObject.Find("FadeManager") != null){
				if(!GameObject.Find("FadeManager").GetComponent<FadeManager>()._isFading){
					SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("stage",0.3f);
				}
			} else {
				
					
				Application.LoadLevel("stage");
			}
		}
	}



	// ステージ選択後にステージのバーを表示するのが、下側の関数。
	public void _DisplayStageBar(){

		if(_canTap){
			_BS._makeBar = true;			//Barのスクリプトにバーを作るってメッセージを送る。
			_displayBar = true;			//ステージ選択の画面のスクリプトに、updateで動くように指示。
			_PlaySE(SE_Decide);			//SEをならす。
		}

	}
	
	// リザルトを表示されるとき、リザルトが表示中を判定するための関数です。
	private bool _CheckRecordDisplay(){
		if(!_RM._StartF && !_RM._EndF && !_RM._Display){
			return true;
		}
		return false;
	}
		

	//イベントの判定を取る関数
	public bool _eventJudge(){

		bool judge = false;

		//ワールドイベント判定

		string worldEvent = "Event_World_";
		string birdEvent = "Event_Ball_";

		// World events, for worlds 1 to _MaxWorldNum - 1, are checked before ball events 2 to 6,
		// and the first flag equal to 1 wins. For example, Event_World_3 sets _eventKind to {0,
		// 3}.
		for(int i = 1 ; i < _MaxWorldNum ; i++){
			if(PlayerPrefs.GetInt(worldEvent + i) == 1){
				_eventKind[0] = 0;
				_eventKind[1] = i;
				judge = true;
				break;
			}
		}

		if(judge) {
			
			_PlaySE(S_StatusManager.SE_Fanfale);
			return judge;
		}

		for(int i = 2 ; i <= 6 ; i++){
			if(PlayerPrefs.GetInt(birdEvent + i) == 1){
				_eventKind[0] = 1;
				_eventKind[1] = i;
				judge = true;
				break;
			}
		}

		if(judge) {
			
			_PlaySE(S_StatusManager.SE_Fanfale);
		}

		return judge;

	}

	public void _MakeEventPrefabs(){

		Instantiate(_pEvent);

	}

}
