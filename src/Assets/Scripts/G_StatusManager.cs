/*
 * Drives one play session of a stage. At start it reads the world and stage numbers, builds the
 * stage through G_CreateStage and sets up the GUI. Each frame it turns the start, end and bomb
 * flags into whether a ball may be made, and counts objects tagged CheckPoint. When none remain
 * after the stage has started, it scores the run, writes records to PlayerPrefs and shows a result
 * board. While balls can be made it also runs the timer and a live final score. _GoNext and
 * _TryAgain restart play and clear the shared counters through _ResetStatus before the stage is
 * rebuilt.
 */
using UnityEngine;

public class G_StatusManager : MonoBehaviour {
	
	//リザルト用ボード
	public Transform _ResultBoard;
	public Transform _ResultBoard2;
	public Transform _ResultBoard3;
	public Transform _ResultBoard4;
	public Transform _ResultFloor;
	
	//BallScript用
	[HideInInspector]public Transform _MainBall;
	
	//状態管理
	public int _WorldNum;
	public int _StageNum;
	public bool _StageStart;			//ステージ開始中
	public bool _StageEnd;				//ステージ終了中(球を脱落させているだけ。スコア等計算用)
	public bool _BallMakable;			//球を生成できる状態
	public bool _BombMake;				//爆弾生成フラグ
	public bool _ChangeNext;			//次ステージ変更時の処理用
	public bool _isEditor;				//エディタのテストステージか
	public bool _isTutorial;			//チュートリアルかどうか
	
	//スコア関連（記録はしない・毎回計算し直すのでおｋ）
	[HideInInspector]
	public int _Score;
	[HideInInspector]
	public int _HighScore1;
	[HideInInspector]
	public int _HighScore2;
	[HideInInspector]
	public int _HighScore3;
	[HideInInspector]
	public int _FinalScore;
	[HideInInspector]
	public int _Rank;
	[HideInInspector]
	public int _Juwel;
	[HideInInspector]
	public int _Junni = 1;
	//ブロックの使用状況はスコアにて獲得できるか否かの計算となる
	public int _LineBlockNum;
	[HideInInspector]
	public int _StoneBlockNum;
	[HideInInspector]
	public int _CircleBlockNum;
	[HideInInspector]
	public int _DeletedBlockNum;		//消した(Falseにした)ブロック数。
	[HideInInspector]
	public int _FallenBlockNum;			//落とした(Visualをfalseにした)ブロック数。
	[HideInInspector]public int _PointObjectScore;
	[HideInInspector]public bool _isFallen;
	//スコア計算用(負の値が代入されている)
	public int _BlockMinus;
	public int _StoneMinus;
	public int _DeletedBlockMinus;
	public int _FallenBlockMinus;
	public int _SecondMinus;
	
	//その他
	[HideInInspector]
	public int _BombNum;
	[HideInInspector]
	public int _TimerSecond;
	[HideInInspector]
	private float _TimerCount;
	
	//ポップアップ用
	public bool _DisplayPopUp;
	public int _popupAnswer;
	private bool _alreadyDisplay;
	private Transform _popup;
	
	//変数代入用
	private GameObject _GameScript;
	private G_GUIManager _GGM;
	private G_CreateStage _GCS;
	private MakeObjectScript _MOS;
	private Transform _NewStage;
	private GameObject _SE;
	//Flag用
	private int _FlagsNum;
	/// <summary>
	/// Holds three score thresholds for the stage, best first, and is then reused as the saved
	/// top-three table in _CulculateScores.
	/// </summary>
	private int[] _scores = new int[3];
	
	// Use this for initialization
	void Start () {
		//各種変数取得
		GameObject temp = GameObject.Find("StageNum");
		// Without the carrier object, world 1 stage 1 is used.
		if(temp == null)
		{
			_WorldNum = 1;
			_StageNum = 1;
		}
		else
		{
			// The previous scene passes world and stage in the x and y scale of the StageNum
			// object, truncated to int. The object is destroyed once read.
			_WorldNum = (int)temp.transform.localScale.x;
			_StageNum = (int)temp.transform.localScale.y;
			//引数はstageNumを返す仕様になっている。9・0持ちの場合は何かバグがあるはずなので修正。
			if(_WorldNum < 0)
			{
				_WorldNum = 1;
			}
			if(_StageNum < 1)
			{
				_StageNum = 1;
			}
			Destroy(temp);
		}
		//ゲームスクリプトオブジェクトのコンポーネント取得
		_GameScript = GameObject.Find("GameScript");
		if(_GameScript != null)
		{
			_GGM = _GameScript.GetComponent<G_GUIManager>();
			_GCS = _GameScript.GetComponent<G_CreateStage>();
			_MOS = _GameScript.GetComponent<MakeObjectScript>();
		}
		
		//テストステージ番号は90以降を利用する。ここでステージ番号でステージの作成方法を分けている
		if(_WorldNum == 0){
			//チュートリアルの場合、表示すべきステージの表示をする。ポップアップを出して説明文を入れる
			_GCS._CreateStage(_WorldNum, _StageNum);
			_GGM.GUI_Buttons();
			_isTutorial = true;
		}
		else if(_WorldNum < 90)
		{
			//実際に存在するステージ
			_GCS._CreateStage(_WorldNum, _StageNum);
			//GUIのスコア周りをセット
			_GGM.GUI_ScoreString();
			_GGM.GUI_Buttons();
		}
		else
		{
			_GameScript.GetComponent<G_CreateTestStage>();
			_GGM.GUI_EditorButton();
			_isEditor = true;
			//本来不要だが、エディタの場合は一度判定を切る必要がある。
			_StageStart = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		//Escキー入力にてTitleに戻る
		if(Input.GetKey(KeyCode.Escape))
		{
			if(GameObject.Find("FadeManager") != null){
				if(!GameObject.Find("FadeManager").GetComponent<FadeManager>()._isFading){
					SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("StageSelect", 0.1f);
				}
			}else{
				Application.LoadLevel("StageSelect");
			}
		}
		// In the tutorial, the first frame after the stage starts pauses it and shows popup kind
		// 20 plus the stage number, e.g. 23 for stage 3. _alreadyDisplay stops it reappearing
		// until _GoNext clears it.
		if(_StageStart && !_alreadyDisplay && _WorldNum == 0){
			_StageStart = false;
			MakePopUp(20 + _StageNum);
		}
		// A nonzero _popupAnswer counts as an answer: the stage resumes, the popup flag drops and
		// the answer is cleared.
		if(_DisplayPopUp){
			if(_popupAnswer != 0){
				_alreadyDisplay = true;
				_StageStart = true;
				_DisplayPopUp = false;
				_popupAnswer = 0;
			}
		}
		//フラグがなくなったらステージクリア
		if(!_StageEnd && _StageStart && !_BombMake)
		{
			//ステージ開始入力にて球を生成可能に
			_BallMakable = true;
		}
		else
		{
			//ステージ終了で球の生成ストップ
			_BallMakable = false;
		}
		// Counting only happens while _FlagsNum is not negative. Finding zero CheckPoint objects
		// after the stage has started counts as a clear.
		if(_FlagsNum >= 0)
		{
			_FlagsNum = GameObject.FindGameObjectsWithTag("CheckPoint").Length;
			if(_FlagsNum == 0 && _StageStart)
			{
				//現在のワールドとステージ
				if(!_isEditor && !_isTutorial){
					StageClearCheck();
					//スコア記録処理
					_CulculateScores();
				}
				else
					_Rank = 4;
				//SE再生（ビーン）
				_PlaySE(6);
				//終了状態
				_StageEnd = true;
				//リザルト表示
				_DisplayResult();
				
				//ステージ終了によりFlag探索は終了
				_FlagsNum = -1;
			}
		}
		// After the clear, the main ball is told to end on every frame while _StageEnd holds.
		if(_FlagsNum < 0)
		{
			//ステージ終了後、ボールを落とせる状態になる
			if(_MainBall != null && _StageEnd)
			{
				_MainBall.GetComponent<BallScript>()._BallEnd();
			}
		}
		if(_BallMakable || _BombMake)
		{
			if(!_isEditor && !_isTutorial){
				//ステージ開始してからステージ終了までの時間を記録
				if(_TimerSecond < 10000)
				{
					_TimerCount += Time.deltaTime;
					_TimerSecond = (int)(_TimerCount * 10);
				}
				// Live score using the same formula as _CulculateScores: base 10000, plus counts
				// times their negative weights, plus point objects, clamped at 0. Example: 5 line
				// blocks at _BlockMinus -100 and 300 tenths at _SecondMinus -1, other terms zero,
				// gives 10000 - 500 - 300 = 9200.
				_FinalScore = 10000 + (_LineBlockNum + _StoneBlockNum) * _BlockMinus + _CircleBlockNum * _StoneMinus + _DeletedBlockNum * _DeletedBlockMinus + _FallenBlockNum * _FallenBlockMinus + _TimerSecond * _SecondMinus + _PointObjectScore;
				if(_FinalScore < 0)
				{
					_FinalScore = 0;
				}
			}
		}
	}

	public void _PlaySE(int num){
		// The SE object is found once and cached. If it is absent, the sound is skipped and the
		// lookup retried on the next call.
		if(_SE == null){
			_SE = GameObject.Find("SE");
		}
		if(_SE != null){
			_SE.GetComponent<PlaySE>().Play_SE(num);
		}
	}

	private void StageClearCheck(){
		// Stores the highest cleared stage as a running index of ten stages per world, e.g. world
		// 2 stage 3 gives 13. The stored value never goes down.
		if(PlayerPrefs.GetInt("ClearStages") < _StageNum + (_WorldNum-1) * 10){
			PlayerPrefs.SetInt("ClearStages", _StageNum + (_WorldNum-1) * 10);
		}
	}
	
	//スコア計算処理
	public void _CulculateScores(){
		//最終スコアも既出なので、スコア表示をする場合、ここでやって良しかも
		//+ブロックBonus/-ブロック数・-消したブロック数（復活品だからなぁ）-SecondPenalty/Second
		_FinalScore = 10000 + (_LineBlockNum + _StoneBlockNum) * _BlockMinus + _CircleBlockNum * _StoneMinus + _DeletedBlockNum * _DeletedBlockMinus + _FallenBlockNum * _FallenBlockMinus + _TimerSecond * _SecondMinus + _PointObjectScore;
		if(_FinalScore < 0)
		{
			_FinalScore = 0;
		}
		//スコアの記録
		_scores[0] = GetComponent<MissionScores>().MissionScoresArray[_WorldNum-1, _StageNum-1];
		_scores[1] = _scores[0]-1000;
		_scores[2] = _scores[1]-1000;
		if(_FinalScore >= _scores[0])
		{
			_Rank = 4;
		}
		else if(_FinalScore >= _scores[1])
		{
			_Rank = 3;
		}
		else if(_FinalScore >= _scores[2])
		{
			_Rank = 2;
		}
		else
		{
			_Rank = 1;
		}
		string str = "stage" + _WorldNum + "_" + _StageNum + "_0";
		string str1 = "stage" + _WorldNum + "_" + _StageNum + "_1";
		string str2 = "stage" + _WorldNum + "_" + _StageNum + "_2";
		string strRank = "stage" + _WorldNum + "_" + _StageNum + "_rank";
		string strJuwel = "stage" + _WorldNum + "_" + _StageNum + "_juwel";
		
		//初回セーブなら、保存
		if(PlayerPrefs.GetInt(strRank) <= 0){
			PlayerPrefs.SetInt(str, _scores[0]);
			PlayerPrefs.SetInt(str1, _scores[1]);
			PlayerPrefs.SetInt(str2, _scores[2]);
		}
		//上の条件分で設定がちゃんと取れるか分からないので一旦。
		_scores[0] = PlayerPrefs.GetInt(str);
		_scores[1] = PlayerPrefs.GetInt(str1);
		_scores[2] = PlayerPrefs.GetInt(str2);
		
		//どの順位での達成か。全ては4で始まり3で二位、2で三位、1で無印。
		_Junni = 0;
		if(_FinalScore >= _scores[0]){
			_Junni = 1;
		}
		else if(_FinalScore >= _scores[1]){
			_Junni = 2;
		}
		else if(_FinalScore >= _scores[2]){
			_Junni = 3;
		}
		else{
			_Junni = 4;
		}
		//再セーブ
		if(4 > _Junni && _Junni > 0){
			//記録を一つ下にズラす
			for(int i = 2; i > _Junni-1; i--){
				_scores[i] = _scores[i-1];
			}
			//記録した順位に最終スコアを代入し、保存する
			_scores[_Junni-1] = _FinalScore;
			PlayerPrefs.SetInt(str, _scores[0]);
			PlayerPrefs.SetInt(str1, _scores[1]);
			PlayerPrefs.SetInt(str2, _scores[2]);
		}
		//セーブに対し、今回の順位が上回った時のみ上位に変更を書き出す。この時、１位以外取っていなかったらロックをそのままにする。
		if(_Rank > PlayerPrefs.GetInt(strRank))
		{
			PlayerPrefs.SetInt(strRank, _Rank);
		}
		
		// The jewel flag is set when no PointObject-tagged objects remain, and this method never
		// clears it.
		int _nowPointObjects = GameObject.FindGameObjectsWithTag("PointObject").Length;
		if(_nowPointObjects <= 0)
		{
			PlayerPrefs.SetInt(strJuwel, 1);
			_Juwel = 1;
		}
		
		// Lifetime totals follow: blocks used, plays, plays with the current BallNum, and plays of
		// this stage.
		int recordBlock = PlayerPrefs.GetInt("Record_Blocks");
		recordBlock += _LineBlockNum + _StoneBlockNum + _CircleBlockNum;
		PlayerPrefs.SetInt("Record_Blocks", recordBlock);
		
		recordBlock = PlayerPrefs.GetInt("Record_Play");
		recordBlock += 1;
		PlayerPrefs.SetInt("Record_Play", recordBlock);
		
		string recordType = "Record_Ball" + PlayerPrefs.GetInt("BallNum");
		recordBlock = PlayerPrefs.GetInt(recordType);
		recordBlock += 1;
		PlayerPrefs.SetInt(recordType, recordBlock);
		
		recordType = "stage" + _WorldNum + "_" + _StageNum + "_times";
		recordBlock = PlayerPrefs.GetInt(recordType);
		recordBlock += 1;
		PlayerPrefs.SetInt(recordType, recordBlock);
		
		_eventCheck();
	}
	
	private void _eventCheck(){
		// Reaching stage 10 of a world sets that world's event flag.
		if(_StageNum == 10 && PlayerPrefs.GetInt("Event_World_"+_WorldNum) == 0){
			PlayerPrefs.SetInt("Event_World_"+_WorldNum, 1);
		}
		
		// If all ten stages of the world have rank 4 and a jewel, worlds 1 to 4 set ball events 3
		// to 6; other worlds set nothing.
		if(_SandJuwelCheck(0) && _SandJuwelCheck(1)){
			switch(_WorldNum){
				case 1:
					if(PlayerPrefs.GetInt("Event_Ball_3") == 0){
						PlayerPrefs.SetInt("Event_Ball_3", 1);
					}
					break;
				case 2:
					if(PlayerPrefs.GetInt("Event_Ball_4") == 0){
						PlayerPrefs.SetInt("Event_Ball_4", 1);
					}
					break;
				case 3:
					if(PlayerPrefs.GetInt("Event_Ball_5") == 0){
						PlayerPrefs.SetInt("Event_Ball_5", 1);
					}
					break;
				case 4:
					if(PlayerPrefs.GetInt("Event_Ball_6") == 0){
						PlayerPrefs.SetInt("Event_Ball_6", 1);
					}
					break;
				default:
					break;
			}
		}
	}
	
	/// <summary>
	/// An argument of 0 checks saved ranks and any other value checks jewels. Both read stages 1 to
	/// 10 of the current world and return false at the first stage that fails.
	/// </summary>
	private bool _SandJuwelCheck(int num){
		if(num == 0){
			string str = "stage" + _WorldNum + "_";
			for(int i = 1;i <= 10; i++){
				if(PlayerPrefs.GetInt(str+i+"_rank") != 4){
					return false;
				}
			}
			return true;
		}
		else{
			string str = "stage" + _WorldNum + "_";
			for(int i = 1;i <= 10; i++){
				if(PlayerPrefs.GetInt(str+i+"_juwel") <= 0){
					return false;
				}
			}
			return true;
		}
	}
	
	//リザルトを表示する処理
	public void _DisplayResult(){
		// temp is the screen's top-right corner in world space. The floor is placed at its
		// negative height and the board at twice its height.
		Vector3 temp = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
		
		// Any earlier board named KekkaDisplay is removed first, so at most one stays in the
		// scene.
		if(GameObject.Find("KekkaDisplay") != null){
			Destroy(GameObject.Find("KekkaDisplay"));
		}
		Transform floor = Instantiate(_ResultFloor) as Transform;
		floor.transform.position = new Vector3(0, -temp.y, 0);
		//チュートリアル
		if(_isTutorial && _StageNum != 9){
			Transform ResultDisp = Instantiate(_ResultBoard3) as Transform;
			ResultDisp.position = new Vector3(0, temp.y * 2, 0);
			ResultDisp.transform.localScale = new Vector3(0.65f,0.65f,1);
			ResultDisp.name = "KekkaDisplay";
		}else if(_isTutorial && _StageNum == 9){
			Transform ResultDisp = Instantiate(_ResultBoard4) as Transform;
			ResultDisp.position = new Vector3(0, temp.y * 2, 0);
			ResultDisp.transform.localScale = new Vector3(0.65f,0.65f,1);
			ResultDisp.name = "KekkaDisplay";
		}else if(!_isEditor){
			Transform ResultDisp = Instantiate(_ResultBoard) as Transform;
			ResultDisp.position = new Vector3(0, temp.y * 2, 0);
			ResultDisp.transform.localScale = new Vector3(0.65f,0.65f,1);
			ResultDisp.name = "KekkaDisplay";
		}else{
			Transform ResultDisp = Instantiate(_ResultBoard2) as Transform;
			ResultDisp.position = new Vector3(0, temp.y * 2, 0);
			ResultDisp.transform.localScale = new Vector3(0.65f,0.65f,1);
			ResultDisp.name = "KekkaDisplay";
		}
	}
	
	public void MakePopUp(int Kind ){
		_DisplayPopUp = true;
		// The popup prefab is loaded from Resources on each call. While _DisplayPopUp is set,
		// Update waits for _popupAnswer to become nonzero.
		Transform _PopupTrans = (Transform) Resources.Load("Popup/popup", typeof(Transform));
		_popup = Instantiate(_PopupTrans) as Transform;
		_popup.GetComponent<PopUpScript>()._Kind = Kind;
		_popup.GetComponent<PopUpScript>()._isinTutorial = true;
	}
	
	/// <summary>
	/// Returns the pending answer and clears it, so each answer is handed out once; 0 means there
	/// is none yet.
	/// </summary>
	public int GetPopUpAnswer(){
		int _Answer = 0;
		_Answer = _popupAnswer;
		if(_Answer != 0){
			_popupAnswer = 0;
		}
		return _Answer;
	}

	/// <summary>
	/// Advances within the same world. _ChangeNext tells the new StageObjectScript to slide in from
	/// off screen instead of starting in place.
	/// </summary>
	public void _GoNext(){
		_StageNum++;
		_StageEnd = false;
		_ResetStatus();
		_alreadyDisplay = false;
		_MOS._ResetMakeObjectScript();
		_ChangeNext = true;
		_GCS._CreateStage(_WorldNum, _StageNum);
	}
	
	public void _GoStageSelect(){
		if(GameObject.Find("StageNum") != null){
			Destroy(GameObject.Find("StageNum"));
		}
		if(GameObject.Find("FadeManager") != null){
			if(!GameObject.Find("FadeManager").GetComponent<FadeManager>()._isFading){
				SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("StageSelect", 0.1f);
			}
		}else{
			Application.LoadLevel("StageSelect");
		}
	}
	
	public void _TryAgain(){
		if(_MainBall != null){
			Destroy(_MainBall.gameObject);
		}
		if(GameObject.Find("StageObjects") != null){
			Destroy(GameObject.Find("StageObjects"));
		}
		// A run flagged _isFallen is added to the play totals here before the reset.
		if(_isFallen){
			culcTotal();
		}
		_ResetStatus();
		_MOS._ResetMakeObjectScript();
		if(!_isEditor){
			_GCS._CreateStage(_WorldNum, _StageNum);
			
		}else{
			// The editor stage is rebuilt by G_CreateTestStage, with _StageStart held false during
			// the build.
			_StageStart = false;
			_GameScript.GetComponent<G_CreateTestStage>()._MakeStage();
			_isEditor = true;
			_StageStart = true;
		}
	}
	
	private void culcTotal(){
		_isFallen = false;
		int recordBlock = PlayerPrefs.GetInt("Record_Blocks");
		recordBlock += _LineBlockNum + _StoneBlockNum + _CircleBlockNum;
		PlayerPrefs.SetInt("Record_Blocks", recordBlock);
		
		recordBlock = PlayerPrefs.GetInt("Record_Play");
		recordBlock += 1;
		PlayerPrefs.SetInt("Record_Play", recordBlock);
		
		recordBlock = PlayerPrefs.GetInt("Record_Fallen");
		recordBlock += 1;
		PlayerPrefs.SetInt("Record_Fallen", recordBlock);
	}
	
	/// <summary>
	/// Clears every per-run counter and flag and resets the GUI. Putting _FlagsNum back to 0 lets
	/// Update count CheckPoints again.
	/// </summary>
	public void _ResetStatus(){
		_StageStart = false;
		_StageEnd = false;
		_BallMakable = false;
		_BombMake = false;
		_ChangeNext = false;
		if(GameObject.Find("MainBall") != null){
			Destroy(GameObject.Find("MainBall"));
		}
		_Score = 0;
		_HighScore1 = 0;
		_HighScore2 = 0;
		_HighScore3 = 0;
		_FinalScore = 0;
		_Rank = 0;
		_Junni = 1;
		_Juwel = 0;
		_LineBlockNum = 0;
		_StoneBlockNum = 0;
		_CircleBlockNum = 0;
		_DeletedBlockNum = 0;
		_FallenBlockNum = 0;
		_PointObjectScore = 0;
		_FinalScore = 0;
		_TimerCount = 0;
		_TimerSecond = 0;
		_BombNum = 0;
		_FlagsNum = 0;
		
		_GGM._GUIReset();
	}
}
