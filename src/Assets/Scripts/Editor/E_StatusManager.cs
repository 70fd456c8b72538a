/*
 * Runs the level editor scene. Start picks the active editor slot from PlayerPrefs and creates
 * empty containers for floors, flags, objects, the dust box and the main ball. It then rebuilds a
 * stage from a saved string or puts the ball at a default start. The class also plays sound
 * effects by number, pages the bottom menu buttons, and keeps a 30-entry undo history for dragged
 * objects. It spawns popups too, and other scripts read their answer back through GetPopUpAnswer.
 */
using UnityEngine;

public class E_StatusManager : MonoBehaviour {
	
	public int _EditorNum;
	
	/// <summary>
	/// Set by MakePopUp; EditorBackgroundAllow ignores clicks while this is true.
	/// </summary>
	public bool _DisplayPopUp;
	private Transform _popup;
	/// <summary>
	/// Written from outside; GetPopUpAnswer reads it and clears it.
	/// </summary>
	[HideInInspector]
	public int _popupAnswer;
	
	private GameObject _FloorContener;
	private GameObject _FlagContener;
	private GameObject _ObjectContener;
	private GameObject _DustBoxContener;
	private GameObject _MainBallContener;
	
	
	
	private GameObject _SE;
	
	private GameObject _Menu_Under;
	/// <summary>
	/// Indexes _MaxPages as _Selection-1, so with a two-element array it must be 1 or 2.
	/// </summary>
	private int _Selection = 1;//1=place 2=sentaku
	private int _page = 1;
	[HideInInspector]
	public GameObject _Undo;
	[HideInInspector]
	public GameObject _Redo;
	
	/// <summary>
	/// Parallel undo arrays with index 0 as the newest entry; an X of 99 marks an empty slot, and X
	/// above 90 is treated as empty.
	/// </summary>
	private float[] _undoX = new float[30];
	private float[] _undoY = new float[30];
	private float[] _undoZ = new float[30];
	private float[] _undoA = new float[30];
	private Transform[] _undoP = new Transform[30];
	private GameObject[] _undoG = new GameObject[30];
	
	private int _undoNum = 30;
	private float _startX;
	private float _startY;
	private int _ObjectsNum;
	/// <summary>
	/// Filled by _GetStageDate: element 0 holds the count and start point, and elements
	/// 1.._ObjectsNum hold one placed item each.
	/// </summary>
	private string[] _StageObjectsDate = new string[100];
	
	public int[] _MaxPages = new int[2];
	
	// Use this for initialization
	void Start () {
		
		/*エディタの番号*/
		if(PlayerPrefs.GetInt("Editor_NowEditNum")<=0 || PlayerPrefs.GetInt("Editor_NowEditNum")>3){
			// Any stored slot outside 1..3, including 0 from an unset key, is reset to 1.
			PlayerPrefs.SetInt("Editor_NowEditNum", 1);
		}
		
		_EditorNum = PlayerPrefs.GetInt("Editor_NowEditNum");
		Debug.Log ("Editor : " + _EditorNum);

		
		/*　タグ付けのため、親要素生成　*/	
		//床
		_FloorContener = new GameObject();
		_FloorContener.name = "FloorContener";
		_FloorContener.transform.position = Vector3.zero;
		//旗
		_FlagContener = new GameObject();
		_FlagContener.name = "FlagContener";
		_FlagContener.transform.position = Vector3.zero;
		//オブジェクト
		_ObjectContener = new GameObject();
		_ObjectContener.name = "ObjectContener";
		_ObjectContener.transform.position = Vector3.zero;
		//ボール
		_MainBallContener = new GameObject();
		_MainBallContener.name = "MainBallContener";
		_MainBallContener.transform.position = Vector3.zero;
		//ゴミ箱
		_DustBoxContener = new GameObject();
		_DustBoxContener.name = "DustBoxContener";
		_DustBoxContener.transform.position = Vector3.zero + Vector3.left * 100;
		
		// Requires an object named MainBall in the scene when Start runs.
		GameObject.Find ("MainBall").transform.parent = _MainBallContener.transform;
		
		_Menu_Under = GameObject.Find("Menu_Under");
		
		/*　ステージデータ取得して、配置する	　*/	
		if(PlayerPrefs.GetString("Editor_TempStageDate").Length <= 1){//データがなかったら
			_startX = -3;
			_startY = 3;
			_ObjectsNum = 0;
			_MakeStartPosition();
		}else{
			PlayerPrefs.SetString("Editor_PlayStage", PlayerPrefs.GetString("Editor_TempStageDate"));//今プレイするステージに、テンポラリーの内容を移す
			_MakeStage();
		}
			
		// Marks every undo slot empty with the 99 sentinel.
		for(int i=0; i<_undoNum; i++){
			_undoX[i] = 99;
			_undoY[i] = 99;
			_undoZ[i] = 99;
		}
	}
	
	/// <summary>
	/// The SE object is looked up lazily and cached; if it is not found, no sound plays and the
	/// next call searches again.
	/// </summary>
	public void _PlaySE(int num){//0:何もない　1：大きい警告　2：小さい注意　3：決定　4：キャンセル　5：Uターン　6:削除
		if(_SE == null){
			_SE = GameObject.Find("SE");
		}
		
		if(_SE != null){
			_SE.GetComponent<PlaySE>().Play_SE(num);
		}
	}
	
	public void _MakeStage(){
		_GetStageDate();
		_MakeFloors();
		_MakeStartPosition();
	}
	
	/// <summary>
	/// Entries are separated by '-' and fields by '_'; entry 0 is count_startX_startY, and both
	/// coordinates are encoded integers decoded by culcZahyou.
	/// </summary>
	void _GetStageDate(){//どこにどの障害物・床を配置するか
		_StageObjectsDate = PlayerPrefs.GetString("Editor_PlayStage").Split(new char[]{'-'});//-の区切りで配列要素に格納
		string[] temp = _StageObjectsDate[0].Split(new char[]{'_'});//数値のみ
		_ObjectsNum = int.Parse(temp[0]);
		_startX = int.Parse(temp[1]);
		_startY = int.Parse(temp[2]);
		_startX = culcZahyou((int)_startX);
		_startY = culcZahyou((int)_startY);
	}
	
	/// <summary>
	/// Values over 200000 become negative; the last five digits are kept and divided by 1000.
	/// Examples: 203500 gives 3500 and then -3.5, and 103500 gives 3.5.
	/// </summary>
	float culcZahyou(int num){
		float _culcNum = 0;
		
		if(num > 200000){
			_culcNum = num % 100000;
			_culcNum *= (-1);
		}else{
			_culcNum = num % 100000;
		}
		
		_culcNum /= 1000;
		
		return _culcNum;
	}
	
	public void _MakeFloors(){//指定の場所に、障害物・床を配置する
		// Each entry reads kind_x_y_z_angle; x, y and z go through culcZahyou, but the angle is
		// only divided by 1000.
		for(int i=1; i<=_ObjectsNum; i++){
			string[] temp = new string[5];
			temp = _StageObjectsDate[i].Split(new char[]{'_'});
			int _setKind = int.Parse(temp[0]);
			float _setX = int.Parse(temp[1]);
			float _setY = int.Parse(temp[2]);
			float _setZ = int.Parse(temp[3]);
			float _setAgl = int.Parse(temp[4]);
			_setAgl /=1000;
			
			Transform target = _FloorContener.transform;
			
			_setX = culcZahyou((int)_setX);
			_setY = culcZahyou((int)_setY);
			_setZ = culcZahyou((int)_setZ);
			
			string path;
			
			// Kind 23 gives tens digit 2 plus 1 and variant 3, so it loads
			// "Editor/Floor/Floor3_3". Kinds of 100 and up load Object{kind}, and 101 goes under
			// the flag container.
			if(_setKind < 100){//床
				int _SetMore = _setKind%10;
				_setKind = _setKind/10 + 1;//1＝赤床　
				path = "Editor/Floor/Floor" + _setKind + "_" + _SetMore;
				target = _FloorContener.transform;
			}else{
				path = "Editor/Objects/Object" + _setKind;
				if (_setKind == 101){					
					target = _FlagContener.transform;
				}else{
					target = _ObjectContener.transform;
				}
			}
			
			Transform kindTran = (Transform)Resources.Load(path, typeof(Transform));
			
			Transform setTran = Instantiate(kindTran) as Transform;
			setTran.parent = target;
			
			setTran.position = new Vector3(_setX, _setY, _setZ);
			setTran.eulerAngles = new Vector3(0,0,_setAgl);
		}
	}
	
	void _MakeStartPosition(){
		Transform startTran = GameObject.Find("MainBall").transform;
		
		if(startTran != null){
			// The ball's z is always set to 1.
			startTran.position = new Vector3(_startX, _startY, 1);
		}
		
	}
	
	/// <summary>
	/// Switching selection goes back to page 1 and refreshes the buttons.
	/// </summary>
	public void _ChangeSelection(int num){
		_Selection = num;
		_page = 1;
		_MakeUnderMenuButton();
	}
	
	public void _ChangePage(int num){
		
		// Pages wrap: with a maximum of 3, page 3 plus 1 goes to 1, and page 1 minus 1 goes to 3.
		_page +=num;
		
		if(_page>_MaxPages[_Selection-1]){
			_page = 1;
		}else if(_page<=0){
			_page = _MaxPages[_Selection-1];
		}
		
		_MakeUnderMenuButton();
	}
	
	void _MakeUnderMenuButton(){
		// Only children carrying EditorUnderMenu receive the current selection and page.
		foreach(Transform child in _Menu_Under.transform){//子要素を検索
			if(child.GetComponent<EditorUnderMenu>() != null){
				child.GetComponent<EditorUnderMenu>()._ChangeButton(_Selection, _page);
			}
		}
	}
	
	//元に戻る関連
	public void _ResetUndo(){
		// Only positions are reset here; _Undo must be assigned before this call.
		for(int i=0; i<_undoNum; i++){
			_undoX[i] = 99;
			_undoY[i] = 99;
			_undoZ[i] = 99;
		}
		if(_Undo.GetComponent<EditorUndoRedo>() != null){
			_Undo.GetComponent<EditorUndoRedo>()._ChangeColor(-1);//Undoボタン使えません「灰色」にする
		}
	}
	
	
	public void _MakeUndo(Vector3 fPosition, float fAngle, GameObject fGO, Transform fParent){//ドラッグ終了で、元の場所へ戻るボタンを生成
		// Shifts every entry one slot older, dropping the one at index 29, then stores the new
		// entry at 0.
		for(int i=_undoNum-1; i>0; i--){			
			_undoX[i] = _undoX[i-1];
			_undoY[i] = _undoY[i-1];
			_undoZ[i] = _undoZ[i-1];
			_undoA[i] = _undoA[i-1];
			_undoG[i] = _undoG[i-1];
			_undoP[i] = _undoP[i-1];
		}
		
		_undoX[0] = fPosition.x;
		_undoY[0] = fPosition.y;
		_undoZ[0] = fPosition.z;
		_undoA[0] = fAngle;
		_undoG[0] = fGO;
		_undoP[0] = fParent;
		// The button turns white only when the stored X is below 90.
		if(_undoX[0] < 90 && _Undo != null && _Undo.GetComponent<EditorUndoRedo>() != null){
			_Undo.GetComponent<EditorUndoRedo>()._ChangeColor(1);//Undoボタン使えます「白色」にする
		}
	}
	
	public void _doUndo(){//ドラッグ終了で、元の場所へ戻る
		GameObject fGO = _undoG[0];
		Vector3 fPosition = new Vector3(_undoX[0], _undoY[0], _undoZ[0]);
		float fAngle = _undoA[0];
		Transform fParent = _undoP[0];
		
		// Pops entry 0 and fills the last slot with the 99 sentinel and nulls.
		for(int i=0; i<_undoNum-1; i++){//初期化
			_undoX[i] = _undoX[i+1];
			_undoY[i] = _undoY[i+1];
			_undoZ[i] = _undoZ[i+1];
			_undoA[i] = _undoA[i+1];
			_undoG[i] = _undoG[i+1];
			_undoP[i] = _undoP[i+1];
		}
		
		_undoX[_undoNum-1] = 99;
		_undoY[_undoNum-1] = 99;
		_undoZ[_undoNum-1] = 99;
		_undoA[_undoNum-1] = 99;
		_undoG[_undoNum-1] = null;
		_undoP[_undoNum-1] = null;
		
		// Restores position and z rotation, then re-parents to the recorded parent when one
		// exists.
		if(fGO != null){//戻る処理
			fGO.transform.position = fPosition;
			fGO.transform.eulerAngles = new Vector3(0, 0, fAngle);
		}
		
		if(fGO != null && fGO.transform.parent.transform != null && fParent != null){//親要素を入れ替える」
			fGO.transform.parent = fParent;
		}
		
		// Greys the button once the new top entry is a sentinel or has no object.
		if(_undoX[0] >90 || _undoG[0] == null){
			if(_Undo != null && _Undo.GetComponent<EditorUndoRedo>() != null){
				_Undo.GetComponent<EditorUndoRedo>()._ChangeColor(-1);//Undoボタン使えませんn「灰色」にする
			}
		}
	}
		
	//ポップアップ関連
	public void MakePopUp(int Kind){//-1：全てリセットするか？　-2：ステージテンポラリーデータのリセット　問　いずれかをポップアップさせる
		// Loads "Popup/popup" from Resources, spawns it, and tells it its kind and that it is
		// inside the editor.
		_DisplayPopUp = true;
		Transform fpopup = (Transform)Resources.Load("Popup/popup", typeof(Transform));
		_popup = Instantiate(fpopup) as Transform;
		_popup.GetComponent<PopUpScript>()._Kind = Kind;
		_popup.GetComponent<PopUpScript>()._isinEditor = true;
	}
	
	public int GetPopUpAnswer(){//外で尋ね、自己消滅 0:なし1:　はい 2:いいえ -1:キャンセル
		int _pu = 0;
		_pu = _popupAnswer;
		
		// A nonzero answer is cleared on read, so a caller polling every frame sees it on one call
		// only.
		if(_pu !=0){
			_popupAnswer = 0;
		}
		return _pu;
	}
}
