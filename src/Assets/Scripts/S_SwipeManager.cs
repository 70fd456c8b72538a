/*
 * Scrolls the row of world buttons by drag and flick. Start spaces world centers from the screen
 * width, restores the last world and removes locked buttons. Each Update moves _x by drag, a
 * decaying flick, a snap toward the selected center or a 30-frame forced tween. It then maps _x to
 * a world, saves that world and tells WorldTagScript and WorldScript children to animate and
 * resize.
 */
using UnityEngine;

// Mouse操作やフリックで、ワールドセレクトを行う関数です。
public class S_SwipeManager : MonoBehaviour {



/*変数宣言 */
	private Vector3 _newPosition = Vector3.zero;
	private Vector3 _oldPosition = Vector3.zero;

	//フリック用。周りは動かさなくて良い。
	public bool _flick = false;
	public float _flickX = 0.0f;
	private float[] _flickHantei = new float[2];

	public float _xOffset = 0.0f;

	public float _x = 0.0f;
	public float _beforeX = 0.0f;

	//右から何番目のワールドを選んでいるかを格納する変数
	public int _selectWorld;
	private int _oldselectWorld;


	//許成モード(開始演出みたいな)のための変数
	public bool _Kyousei;
	public float _Kyousei_from;
	public float _Kyousei_to;
	private int _kyouseiCount;

	
	private float _Distance;
	private float _intervalX;
	
	// オブジェクトを代入するための変数
	private GameObject _WorldButtons;
	private GameObject _StageSelectScript;
	private GameObject _WorldTags;
	private S_StatusManager _SSM;

	public float[] _WorldCenter = new float[20];
	public float[] _BitweenWorld = new float[20];


	public bool _canSelect = true;

	void Start () {

		// 盤面のロード前に速度が0になっているケースがあるので速度を1に戻す

		Time.timeScale =1.0f;


		if (GameObject.Find("StageNum") != null) {
			Destroy(GameObject.Find("StageNum"));
		}
		if (GameObject.Find("BackGround") != null) {
			Destroy(GameObject.Find("BackGround"));
		}
		



		_WorldButtons = GameObject.Find("WorldButtons");
		_WorldTags = GameObject.Find("WorldTags");
		_StageSelectScript = GameObject.Find("StageSelectScript");
	
		if (_StageSelectScript != null) {
			_SSM = _StageSelectScript.GetComponent<S_StatusManager>();
		}

		Vector3 vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,Screen.height,0));
		_intervalX = vec.x * 0.9f;


		_BitweenWorld[0] = 0.0f;

		for (int i = 0;i < 20;i++){
			// World n is centered when _x = -(n-1)*_intervalX, and _BitweenWorld[i] is the
			// midpoint of centers i-1 and i. For example, with _intervalX 4, center 2 is -4 and
			// _BitweenWorld[1] is -2.
			_WorldCenter[i] = -_intervalX * i;
			if (i > 0) {
				_BitweenWorld[i] = (_WorldCenter[i-1] + _WorldCenter[i]) / 2;
			}

		}

		//ワールド選択情報の数字が間違ってる時は1にしておく 1未満、つまり0とか
		if (PlayerPrefs.GetInt ("WorldSelectedLast") <= 0) {
			PlayerPrefs.SetInt ("WorldSelectedLast", 1);	
		}
		_selectWorld = PlayerPrefs.GetInt("WorldSelectedLast");
		_oldselectWorld = PlayerPrefs.GetInt("WorldSelectedLast");
	
		// Children sit at +(n-1)*_intervalX, so this offset puts the saved world at x 0.
		_x = -(_selectWorld - 1) * _intervalX;

		// ゲームオブジェクトをこの下に格納しているので、ワールドに変換したときの位置を調整しているようです。
		foreach(Transform child in _WorldButtons.transform){
			if (child.GetComponent<WorldScript>() != null){
				int _worldNum = child.GetComponent<WorldScript>().WorldNum;
				// Destroy takes effect at frame end, so removed buttons are still positioned
				// below.
				if(_worldNum > _SSM._selectableMaxWorldNum){
					Destroy(child.gameObject);
				}
				child.position = new Vector3((_worldNum - 1) * _intervalX,- vec.y/5,90);
			}
		}

		_WorldButtons.transform.position = new Vector3(_x, 0.0f, 90);

		//オブジェクトの大きさをステージ選ばれてなさ大きさにしておく。
		foreach(Transform child in _WorldButtons.transform){
			if (child.GetComponent<WorldScript>() != null) {
				child.GetComponent<WorldScript>()._ChangeSize();
			}
		}

		_beforeX = _x;

	}

	// ドラッグしたり、フリックしたことを検知して番号を判定。 その後ステージの拡大・縮小などの演出をしている
	void Update () {
		
		if (!_Kyousei) {
			
			// ドラッグ & スワイプでワールドセレクト用のやつ。
			if (Input.GetMouseButtonDown (0)) {
				mouseDown_syori();
			}
			
			if (Input.GetMouseButton (0)) {
				mouse_syori();
			}
			
			if (Input.GetMouseButtonUp (0)) {			
				mouseUp_syori();
			}
			
			if (!Input.GetMouseButton (0)) {
				NoMouse_syori();
			}
			
		} else{
			// 許成モードのときの処理
			kyousei_syori();
		}
		
		// ワールドセレクト画面
		if (_x != _beforeX) {
			
			// スワイプしている間のワールド判定
			_WorldButtons.transform.position = new Vector3(_x, 0.0f, 90);
			
			// Turning 0 into 1 with _oldselectWorld 0 forces the save and tag animations below.
			if (_selectWorld == 0) {
				_oldselectWorld = 0;
				_selectWorld = 1;
			}else{	
				for (int i = 1; i < _SSM._selectableMaxWorldNum + 1 ; i++) {		
					// World i is chosen when _x lies in (_BitweenWorld[i], _BitweenWorld[i-1]].
					// For example, with _intervalX 4, _x = -3 lies between -6 and -2 and gives
					// world 2.
					if (_BitweenWorld[i-1] >= _x && _x > _BitweenWorld[i] ) {
						_oldselectWorld = _selectWorld;
						_selectWorld = i;
						_SSM._selectWorld = i;
					}					
				}
			}
			
			if(_oldselectWorld != _selectWorld){
				//設定ファイルにワールド選択情報をセーブするわよ。
				PlayerPrefs.SetInt ("WorldSelectedLast", _selectWorld);
				


				foreach (Transform _child in _WorldTags.transform) {
					if(_child.GetComponent<WorldTagScript>() != null){
						_child.GetComponent<WorldTagScript>()._StartAnimation(_selectWorld);
						_child.GetComponent<WorldTagScript>()._EndAnimation(_oldselectWorld);
					}
					
				}

			
			}
			
		}


		// ワールドセレクトの時にボタンと背景の大きさを変える。
		if (_beforeX != _x) {


			_beforeX = _x;
			foreach(Transform _child in _WorldButtons.transform){
				if(_child.GetComponent<WorldScript>() != null){
					_child.GetComponent<WorldScript>()._ChangeSize();
				}
			}
		}

	}

/*自作関数**********************/
private void mouseDown_syori(){

	// マウスの位置と識別用のアレを変数に代入。
	_newPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
	_flickHantei [0] = _newPosition.x;
	_flickHantei [1] = _newPosition.x;
	
}


private void mouse_syori(){
	
	// マウス位置の取得
	_oldPosition = _newPosition;
	_newPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
	
	//移動のフリック検知用
	_flickHantei [1] = _flickHantei [0];
	_flickHantei [0] = _newPosition.x;
	
	//フリックの間でマウス座標の移動を求める
	float _move = _newPosition.x - _oldPosition.x;
	
	
	//ここでworldselectprefabsをドラッグの方向に少し動かす。
	if (_x <= 0
		 && _x >= -(_SSM._selectableMaxWorldNum - 1) * _intervalX) {
		// Drag applies only while _x is within the scroll range and is then clamped to it. More
		// than 1 unit of total drag clears _canSelect.
		_x += _move;
		_Distance += Mathf.Abs(_move);
	}
	
	//これ以上行かず、返しもせず。。
	if (_x > 0) {
		_x = 0;
	}
	if (_x < -(_SSM._selectableMaxWorldNum - 1) * _intervalX){
		_x = -(_SSM._selectableMaxWorldNum - 1) * _intervalX;
	}
	
	if ( _Distance > 1.0f) {
		_canSelect = false;
	}
	
}

private void mouseUp_syori(){
	
	_Distance = 0;
	
	//1.0f以上なら何かドラッグをしようとしてる、つまりマウスを押した箇所で離してない場合はフリック判定にいれない。
	if (Mathf.Abs(_flickHantei[0] - _flickHantei[1]) > 1.0f ) {
		// Only the final per-frame step becomes a flick, and only if it exceeds 1 unit. For
		// example, samples 3.0 then 4.5 give _flickX 1.5.
		_flickX = _flickHantei[0] - _flickHantei[1];
	}
}

private void NoMouse_syori(){
	
	// 単なる移動のため、何かを選んでいるまでステージを選択できないようにする
	_canSelect = false;
	
	// フリックで飛んでるときはフリック優先
	// フリック速度0.5より上だったら
	if ( Mathf.Abs( _flickX) > 0.5f ){
		// 横にずらす
		if(_x + _flickX >= 0){
			//右に行きすぎ
			_x = 0;
			_flickX = 0;
		} 
		else if (_x + _flickX <= -(_SSM._selectableMaxWorldNum - 1) * _intervalX) {
			//左に・・・以下略
			_x = -(_SSM._selectableMaxWorldNum - 1) * _intervalX;
			_flickX = 0;
		} else {
			//それ以外
			_x += _flickX;
			// The flick decays by 0.9 each frame, so 1.5 becomes 1.35 and then 1.215, until it
			// drops to 0.5 or hits a range end.
			_flickX *= 0.9f;
			
		}// 指を離してから一定時間後に、スワイプしたワールドをセレクトするための動作
	} else if ( Mathf.Abs( _WorldCenter[_selectWorld -1] - _x ) > 0.3f ) {
		
		// 選択中のワールドの中心に向かって画面を動かす
		if ( _WorldCenter[_selectWorld - 1] < _x){
			// The view then steps 0.3 per frame toward the selected world's center.
			_x -= 0.3f;
		}else if ( _WorldCenter[_selectWorld - 1] > _x){
			_x += 0.3f;
		}
		
	} else {
		// Within 0.3 the view snaps exactly, and this is the only step here that sets _canSelect
		// back to true.
		_x = _WorldCenter[_selectWorld - 1];
		_canSelect = true;
	}
}

// ワールドセレクト関係の関数その0
private void kyousei_syori(){
	
	// Mouse input is skipped while this runs. t goes 0/30 to 29/30, so _x stops just short of
	// _Kyousei_to and NoMouse_syori finishes the move.
	_x  = Mathf.Lerp(_Kyousei_from, _Kyousei_to, _kyouseiCount / 30.0f );
	_kyouseiCount++;
	
	if (_kyouseiCount >= 30){
		_kyouseiCount = 0;		
		_Kyousei = false;
	}
}
}
