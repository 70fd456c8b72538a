/*
 * Draws and updates the in-game overlay: score digits, the bomb button with its remaining count,
 * the retry, stage-select and side-toggle buttons, and warning labels. Everything is placed as a
 * fraction of the world point under the screen's top-right corner. Update polls the shared
 * G_StatusManager every frame. It redraws the score when the score changes, and when the bomb
 * count changes it spawns a bomb at the pointer, refreshes the count, or adds or removes the bomb
 * button. A spawned bomb follows the held pointer, and on release BombCheck either arms it or
 * destroys it and returns it to the count. _GUIReset rebuilds the containers and adds the buttons
 * for editor, tutorial or normal play, and at stage end the overlay fades out and is destroyed.
 */
using UnityEngine;

public class G_GUIManager : MonoBehaviour {

	/// <summary>
	/// The 11-entry arrays here and the _GUIKeikoku arrays are indexed by the Setting_Language
	/// preference, which Start clamps to 0..10.
	/// </summary>
	public Transform[] _GUIStageSelect = new Transform[11];
	public Transform[] _GUIStageEditor = new Transform[11];
	public Transform[] _GUIRetry = new Transform[11];
	public Transform _GUIScore;
	public Transform _GUILeft;
	public Transform _GUIRight;
	public Transform _GUIBomb;
	public Transform _GUIBombButton;
	public Transform _GUIAllow;

	// Each keikoku string
	public Transform[] _GUINumG = new Transform[10];
	public Transform[] _GUINumR = new Transform[10];
	/// <summary>
	/// DisplayScore and GUI_MakeBombNum pick digit prefabs from _GUINumB by value, and
	/// GUI_MakeBombNum also always draws entry 10 in front of the count.
	/// </summary>
	public Transform[] _GUINumB = new Transform[11];
	public Transform[] _GUIKeikoku1 = new Transform[11];
	public Transform[] _GUIKeikoku2 = new Transform[11];
	public Transform[] _GUIKeikoku3 = new Transform[11];

	public Transform _CountTimer;
	public Transform _Explosion;

	int[] _BombsNum = new int[2];		// 爆弾の数の推移 [0] 操作前 [1] 操作後
	public float _KeikokuAlphaInterval;

	// GUI
	GameObject _GUIContener;
	GameObject _NumContener;
	GameObject _BombNumContener;
	Transform _Bomb;
	Transform _BombButton;
	Transform _BombNum1;
	Transform _BombNum2;
	Vector3 vec;				// Transform -> World座標
	Vector3[] _buttonPositionB = new Vector3[3];
	Vector3[] _buttonPositionA = new Vector3[3];

	// Animation
	int _count = 0;
	/// <summary>
	/// _count advances once per Update while _animeF is set, so a slide lasts 30 frames rather than
	/// a fixed time.
	/// </summary>
	int _MaxCount = 30;
	/// <summary>
	/// Set from outside to start a slide; LeftSideMenuAnimation clears it after the last frame.
	/// </summary>
	public bool _animeF = false;

	// Sinkline
	float _alpha = 1.0f;

	Transform _ButtonRetry;
	Transform _ButtonStageSelect;
	Transform _ButtonRight;
	public int _FinalScore;

	// GameScript
	private GameObject _GameScript;
	G_StatusManager _GSM;

	// Use this for initialization
	void Start () {
		// GameScriptオブジェクトの取得
		_GameScript = GameObject.Find ("GameScript");
		if (_GameScript != null) {
			_GSM = _GameScript.GetComponent<G_StatusManager> ();
		}
		if (_GSM == null) {
			Debug.Log ("ERROR!!(G_GUIManager)");
			Object.Destroy (gameObject);
		}

		// Contener
		_GUIContener = new GameObject ();
		_GUIContener.name = "GUI";
		_NumContener = new GameObject ();
		_NumContener.name = "NUM";
		_NumContener.transform.parent = _GUIContener.transform;
		_BombNumContener = new GameObject ();
		_BombNumContener.name = "BOMGUI";
		_BombNumContener.transform.parent = _GUIContener.transform;

		// Languageの確認
		if (PlayerPrefs.GetInt ("Setting_Language") >= 11 || PlayerPrefs.GetInt ("Setting_Language") < 0) {
			// Every language-indexed array has 11 entries, so any stored value outside 0..10 is
			// reset to 0 before it is used as an index.
			PlayerPrefs.SetInt ("Setting_Language", 0);
		}

		_FinalScore = _GSM._FinalScore;
		// vec is the world position of the screen's top-right corner. Every layout below is a
		// fraction of vec.x or vec.y, so the overlay follows the camera's view size.
		vec = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, Screen.height, 0));
		Transform buf0 = Instantiate (_GUIAllow) as Transform;
		buf0.position = Vector3.zero;
		buf0.name = "yajirushi";
		buf0.parent = _GUIContener.transform;
	}

	// Update is called once per frame
	void Update () {
		// 残りの爆弾表示
		if (_FinalScore != _GSM._FinalScore)
			DisplayScore ();
		// _BombsNum[0] is the manager's current count and _BombsNum[1] is the count last shown;
		// the branches below act on the difference. For example, 3 to 2 spawns a bomb and
		// refreshes the number, 0 to 1 adds the bomb button, and 1 to 0 spawns a bomb and removes
		// the button.
		_BombsNum [0] = _GSM._BombNum;
		if (_BombsNum [0] != _BombsNum [1]) {
			// 爆弾生成時
			if(_BombsNum[0] < _BombsNum[1]){
				GUI_MakeBomb();
				GUI_MakeBombNum();
				// Hands control to GUI_Bomb on the following frames until the pointer is released.
				_GSM._BombMake = true;
			}
			// 爆弾操作後の表示
			if(_BombsNum[0] > 0 && _BombsNum[1] == 0){
				GUI_MakeBombButton();
				GUI_MakeBombNum();
				_BombsNum[1] = _BombsNum[0];
			}
			else if(_BombsNum[0] == 0){
				Destroy(_BombButton.gameObject);
				_BombsNum[1] = _BombsNum[0];
			}
			else{
				GUI_MakeBombNum();
				_BombsNum[1] = _BombsNum[0];
			}
		}

		// 爆弾が生成中なら
		if (_GSM._BombMake)
			GUI_Bomb ();

		// アニメーション
		if (_animeF) {
			LeftSideMenuAnimation ();
		}
		// 終了
		if (_GSM._StageEnd) {
			// アルファ値変更
			_alpha -= 0.05f;
			// _alpha drops 0.05 per frame from 1.0, so the fade lasts about twenty frames. Only
			// direct children of GUI and NUM are recoloured, and their tint is replaced with white
			// at that alpha.
			if (_alpha > 0.05f) {
				foreach (Transform tr in _GUIContener.transform){
					if(tr.renderer != null){
						tr .transform.renderer.material.color = new Color(1.0f, 1.0f, 1.0f, _alpha);
					}
				}
				foreach (Transform tr in _NumContener.transform){
					if(tr.renderer != null){
						tr .transform.renderer.material.color = new Color(1.0f, 1.0f, 1.0f, _alpha);
					}
				}
			}
			// 消去
			if (_alpha <= 0.05f){
				// Destroying GUI also removes NUM and BOMGUI, which are its children. Later calls
				// that check _GUIContener for null then skip their work.
				Destroy(_GUIContener);
			}
		}
	}

	/// <summary>
	/// Gui_s the score string.
	/// </summary>
	public void GUI_ScoreString(){
		Transform buf0 = Instantiate (_GUIScore) as Transform;
		buf0.localScale *= vec.x / 3.0f;
		// Placed at five sixths of vec.x across and a little below the top edge, scaled by vec.x /
		// 3.
		buf0.position = new Vector3 (vec.x * 5.0f / 6.0f, Mathf.Abs (vec.y) - vec.x / 18.0f, 0);
		buf0.parent = _GUIContener.transform;
	}
	/// <summary>
	/// Gui_s the buttons.
	/// </summary>
	public void GUI_Buttons(){
		Debug.Log ("notEditorbutton");
		// B holds the collapsed layout: Retry and StageSelect both sit one sixth of |vec.y| left
		// of -vec.x, and only Right is inside. A spreads the three buttons at 1/6, 3/6 and 5/6 of
		// |vec.y|. With vec.y = 6, A puts them 1, 3 and 5 units right of -vec.x, all at y = -5.
		_buttonPositionB [0] = new Vector3 (-vec.x- Mathf.Abs(vec.y/6.0f), -Mathf.Abs(vec.y*5.0f/6.0f), 0);
		_buttonPositionB [1] = new Vector3 (-vec.x- Mathf.Abs(vec.y/6.0f), -Mathf.Abs(vec.y*5.0f/6.0f), 0);
		_buttonPositionB [2] = new Vector3 (-vec.x+ Mathf.Abs(vec.y/6.0f), -Mathf.Abs(vec.y*5.0f/6.0f), 0);
		_buttonPositionA [0] = new Vector3 (-vec.x+ Mathf.Abs(vec.y/6.0f), -Mathf.Abs(vec.y*5.0f/6.0f), 0);
		_buttonPositionA [1] = new Vector3 (-vec.x+ Mathf.Abs(vec.y*3.0f/6.0f), -Mathf.Abs(vec.y*5.0f/6.0f), 0);
		_buttonPositionA [2] = new Vector3 (-vec.x+ Mathf.Abs(vec.y*5.0f/6.0f), -Mathf.Abs(vec.y*5.0f/6.0f), 0);
		// Retry
		_ButtonRetry = Instantiate (_GUIRetry [PlayerPrefs.GetInt ("Setting_Language")]) as Transform;
		_ButtonRetry.localScale *= Mathf.Abs(vec.y / 3.0f);
		_ButtonRetry.parent = _GUIContener.transform;

		// StageSelect
		_ButtonStageSelect = Instantiate (_GUIStageSelect [PlayerPrefs.GetInt ("Setting_Language")]) as Transform;
		_ButtonStageSelect.localScale *= Mathf.Abs(vec.y / 3.0f);
		_ButtonStageSelect.parent = _GUIContener.transform;

		// Right (GameObject)
		_ButtonRight = Instantiate (_GUIRight) as Transform;
		_ButtonRight.localScale *= Mathf.Abs(vec.y / 3.0f);
		_ButtonRight.parent = _GUIContener.transform;
		// Setting_LeftSideMenu 0 means the collapsed layout B. Any other value shows the open
		// layout A with Right turned 180 degrees, the same end state LeftSideMenuAnimation
		// reaches.
		if (PlayerPrefs.GetInt ("Setting_LeftSideMenu") == 0) {
			_ButtonRetry.position = _buttonPositionB [0];
			_ButtonStageSelect.position = _buttonPositionB [1];
			_ButtonRight.position = _buttonPositionB [2];
		} else {
			_ButtonRetry.position = _buttonPositionA [0];
			_ButtonStageSelect.position = _buttonPositionA [1];
			_ButtonRight.position = _buttonPositionA [2];
			_ButtonRight.eulerAngles = new Vector3 (0, 0, 180);
		}
}
	/// <summary>
	/// Gui_s the editor button.
	/// </summary>
	public void GUI_EditorButton(){
		// Same layout as GUI_Buttons, except the middle slot uses the _GUIStageEditor prefab for
		// the current language.
		_buttonPositionB [0] = new Vector3 (-vec.x- Mathf.Abs(vec.y/6.0f), -Mathf.Abs(vec.y*5.0f/6.0f), 0);
		_buttonPositionB [1] = new Vector3 (-vec.x- Mathf.Abs(vec.y/6.0f), -Mathf.Abs(vec.y*5.0f/6.0f), 0);
		_buttonPositionB [2] = new Vector3 (-vec.x+ Mathf.Abs(vec.y/6.0f), -Mathf.Abs(vec.y*5.0f/6.0f), 0);
		_buttonPositionA [0] = new Vector3 (-vec.x+ Mathf.Abs(vec.y/6.0f), -Mathf.Abs(vec.y*5.0f/6.0f), 0);
		_buttonPositionA [1] = new Vector3 (-vec.x+ Mathf.Abs(vec.y*3.0f/6.0f), -Mathf.Abs(vec.y*5.0f/6.0f), 0);
		_buttonPositionA [2] = new Vector3 (-vec.x+ Mathf.Abs(vec.y*5.0f/6.0f), -Mathf.Abs(vec.y*5.0f/6.0f), 0);
		// Retry
		_ButtonRetry = Instantiate (_GUIRetry [PlayerPrefs.GetInt ("Setting_Language")]) as Transform;
		_ButtonRetry.localScale *= Mathf.Abs(vec.y / 3.0f);
		_ButtonRetry.parent = _GUIContener.transform;
		
		// StageSelect
		_ButtonStageSelect = Instantiate (_GUIStageEditor [PlayerPrefs.GetInt ("Setting_Language")]) as Transform;
		_ButtonStageSelect.localScale *= Mathf.Abs(vec.y / 3.0f);
		_ButtonStageSelect.parent = _GUIContener.transform;
		
		// Right (GameObject)
		_ButtonRight = Instantiate (_GUIRight) as Transform;
		_ButtonRight.localScale *= Mathf.Abs(vec.y / 3.0f);
		_ButtonRight.parent = _GUIContener.transform;
		if (PlayerPrefs.GetInt ("Setting_LeftSideMenu") == 0) {
			_ButtonRetry.position = _buttonPositionB [0];
			_ButtonStageSelect.position = _buttonPositionB [1];
			_ButtonRight.position = _buttonPositionB [2];
		} else {
			_ButtonRetry.position = _buttonPositionA [0];
			_ButtonStageSelect.position = _buttonPositionA [1];
			_ButtonRight.position = _buttonPositionA [2];
			_ButtonRight.eulerAngles = new Vector3 (0, 0, 180);
		}
	}

	// UI Animation (Right to Left / Left to Right)
	void LeftSideMenuAnimation(){
		// Needs the three buttons made by GUI_Buttons or GUI_EditorButton. Each call moves x 1/30
		// of the way between the layouts, while y stays on the shared row of _buttonPositionB[0].
		// At the end the preference is flipped, so the next slide runs the other way and a
		// reloaded scene starts in the new layout.
		if ((PlayerPrefs.GetInt ("Setting_LeftSideMenu") == 0)) {
			// Right to Left
			_count++;
			_ButtonRetry.position = new Vector3 (Mathf.Lerp (_buttonPositionB [0].x, _buttonPositionA [0].x, (float)_count / _MaxCount), _buttonPositionB [0].y, 0);
			_ButtonStageSelect.position = new Vector3 (Mathf.Lerp (_buttonPositionB [1].x, _buttonPositionA [1].x, (float)_count / _MaxCount), _buttonPositionB [0].y, 0);
			_ButtonRight.position = new Vector3 (Mathf.Lerp (_buttonPositionB [2].x, _buttonPositionA [2].x, (float)_count / _MaxCount), _buttonPositionB [0].y, 0);
			_ButtonRight.eulerAngles = new Vector3 (0, 0, Mathf.Lerp (0, 180, (float)_count / _MaxCount));
			if (_count >= _MaxCount) {
				_count = 0;
				PlayerPrefs.SetInt ("Setting_LeftSideMenu", 1);
				_animeF = false;
			}
		} else {
			_count++;
			_ButtonRetry.position = new Vector3 (Mathf.Lerp (_buttonPositionA [0].x, _buttonPositionB [0].x, (float)_count / _MaxCount), _buttonPositionB [0].y, 0);
			_ButtonStageSelect.position = new Vector3 (Mathf.Lerp (_buttonPositionA [1].x, _buttonPositionB [1].x, (float)_count / _MaxCount), _buttonPositionB [0].y, 0);
			_ButtonRight.position = new Vector3 (Mathf.Lerp (_buttonPositionA [2].x, _buttonPositionB [2].x, (float)_count / _MaxCount), _buttonPositionB [0].y, 0);
			_ButtonRight.eulerAngles = new Vector3 (0, 0, Mathf.Lerp (180, 0, (float)_count / _MaxCount));
			if (_count >= _MaxCount) {
				_count = 0;
				PlayerPrefs.SetInt ("Setting_LeftSideMenu", 0);
				_animeF = false;
			}
		}
	}

	// 爆弾生成
	void GUI_MakeBomb(){
		// The bomb appears under the pointer with z forced to 0. It is parented to the scene
		// object named StageObjects, not to the GUI container, so the stage-end fade leaves it
		// alone.
		Vector3 buf0 = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		buf0.z = 0;
		_Bomb = Instantiate (_GUIBomb) as Transform;
		_Bomb.parent = GameObject.Find("StageObjects").transform;
		_Bomb.position = buf0;
	}
	
	// 爆弾を生成、置く or 置かない を決定するボタンを生成
	void GUI_MakeBombButton(){
		if (_GUIContener != null) {
			_BombButton = Instantiate (_GUIBombButton) as Transform;
			_BombButton.localScale *= Mathf.Abs (vec.y * 2.0f / 5.0f);
			_BombButton.parent = _GUIContener.transform;
			// Top-left corner: the button sits one fifth of |vec.y| right of -vec.x, and the count
			// digits from GUI_MakeBombNum share its row.
			_BombButton.position = new Vector3 (-vec.x + Mathf.Abs(vec.y*2.0f/10.0f), Mathf.Abs (vec.y) - vec.y / 5.0f, 0);
		}
	}

	// ボタン右上に生成可能数をGUIで表示
	void GUI_MakeBombNum(){
		// Old digits are always cleared first, and a count below 1 leaves nothing shown. The count
		// is used directly as an index into _GUINumB, so it must stay within 0..10.
		if (_BombsNum [0] < 1) {
			foreach(Transform tr in _BombNumContener.transform){
				Destroy(tr.gameObject);
			}
		} else {
			foreach(Transform tr in _BombNumContener.transform){
				Destroy(tr.gameObject);
			}
			_BombNum1 = Instantiate (_GUINumB [10]) as Transform;
			_BombNum2 = Instantiate (_GUINumB [_BombsNum [0]]) as Transform;
			_BombNum1.localScale *= Mathf.Abs (vec.y * 1.0f / 10.0f);
			_BombNum2.localScale *= Mathf.Abs (vec.y * 1.0f / 10.0f);
			_BombNum1.parent = _BombNumContener.transform;
			_BombNum2.parent = _BombNumContener.transform;
			_BombNum1.position = new Vector3 (-vec.x + Mathf.Abs (vec.y * 3.0f / 10.0f), Mathf.Abs(vec.y) - vec.y / 5.0f, 0);
			_BombNum2.position = new Vector3 (-vec.x + Mathf.Abs (vec.y * 4.0f / 10.0f), Mathf.Abs(vec.y) - vec.y / 5.0f, 0);
		}
	}

	// 爆弾の配置可能判定
	void GUI_Bomb(){
		// Called every frame while _BombMake is set; while the left button is held, the bomb
		// tracks the pointer.
		if (Input.GetMouseButton(0))
		{
			Vector3 mousePos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			mousePos.z = 0;
			_Bomb.position = mousePos;
		}
		
		if (!Input.GetMouseButton(0))
		{
			_GSM._BombMake = false;
			if(BombCheck()){
				// Placement accepted: bombScript is added and given the timer and explosion
				// prefabs, the bomb moves to layer 10, and its body is made solid and subject to
				// gravity.
				_Bomb.gameObject.AddComponent<bombScript>();
				_Bomb.gameObject.layer = 10;
				_Bomb.GetComponent<bombScript>().Timer = _CountTimer;
				_Bomb.GetComponent<bombScript>().Explosion = _Explosion;
				_Bomb.GetComponent<Rigidbody2D>().gravityScale = 2;
				_Bomb.GetComponent<CircleCollider2D>().isTrigger = false;
			}
			else{
				// Rejected: BombCheck has already destroyed the bomb, and the count is given back.
				// Update sees the rise next frame and refreshes the number or restores the button.
				_GSM._BombNum ++;
			}
			_GSM._BombMake = false;
		}
	}

	// 爆弾の配置可能判定 条件：壁・運び屋・飛ぶジャマの上には置けない
	bool BombCheck(){
		// Casts 72 rays, one every 5 degrees, each _bombRadius / 2 = 1 unit long from the bomb's
		// centre. In each direction the layers are tested in the order OjamaBlock, FloorAndWalls,
		// MainBalls, CreatedBlocks. The first hit chooses the warning (2, 0, 1 or 2) and ends the
		// search.
		float _bombRadius = 2;		// 爆発範囲の大きさ
		Vector2 pos = new Vector2 (_Bomb.transform.position.x, _Bomb.transform.position.y);
		bool hit = false;
		for (int i = 0; i < 360; i += 5) {
			Vector2 dir = new Vector2(Mathf.Cos(i*Mathf.PI/180.0f), Mathf.Sin(i*Mathf.PI/180.0f));
			Vector2 edge = pos + (_bombRadius / 2.0f) * dir;
			// 飛行ジャマ
			hit = Physics2D.Linecast(pos, edge, 1<<LayerMask.NameToLayer("OjamaBlock"));
			if(hit){
				_MakeKeikoku(2);
				break;
			}
			// 壁 & 地面
			if(!hit) hit = Physics2D.Linecast(pos, edge, 1<<LayerMask.NameToLayer("FloorAndWalls"));
			if(hit){
				_MakeKeikoku(0);
				break;
			}
			// 運び屋
			if(!hit) hit = Physics2D.Linecast(pos, edge, 1<<LayerMask.NameToLayer("MainBalls"));
			if(hit){
				_MakeKeikoku(1);
				break;
			}
			// エディタで置いたブロック
			if(!hit) hit = Physics2D.Linecast(pos, edge, 1<<LayerMask.NameToLayer("CreatedBlocks"));
			if(hit){
				_MakeKeikoku(2);
				break;
			}
		}
		// Any hit destroys the bomb here, so callers must not use _Bomb after a false result.
		if(hit){
			Destroy(_Bomb.gameObject);
			return false;
		}
		return true;
	}

	// 現在の得点を表示
	void DisplayScore(){
		// Runs only when the manager's score differs from the copy kept here, so the starting
		// score is not drawn until it first changes.
		_FinalScore = _GSM._FinalScore;

		if (_NumContener != null) {
			foreach (Transform tr in _NumContener.transform) {
				Destroy (tr.gameObject);
			}

			if(!_GSM._isEditor){
				int _score = _GSM._FinalScore;
				// Draws up to six digits from right to left, the lowest first at 29/30 of vec.x
				// and each next one 2/30 further left. Digits stop once the remaining value is 0,
				// except that i == 0 always draws one. So 305 gives 5, 0, 3, and 0 gives a single
				// 0; digits above the sixth are not drawn.
				for (int i = 0; i <= 5; i++) {
					if (_score != 0 || i == 0){
						Transform buf = Instantiate (_GUINumB [_score % 10]) as Transform;
						buf.parent = _NumContener.transform;
						buf.localScale *= vec.x / 15.0f;
						buf.position = new Vector3 (vec.x * (29 - 2 * i) / 30.0f, vec.y - (vec.x / 9.0f + vec.x * 1.3f / 30.0f), 0);
						_score/=10;
					}
				}
			}
		}
	}

	// 注意喚起の文字列を生成
	public void _MakeKeikoku(int num){
		// Values 0, 1 and 2 choose the first, second and third warning prefab for the current
		// language. 3 passes the range check but matches no case, so nothing is made. Each warning
		// receives _KeikokuAlphaInterval and is skipped once the GUI container has been destroyed.
		if (num >= 0 && num <= 3) {
			switch(num){
				case 0:
					if (_GUIContener != null) {
						Transform buf = Instantiate (_GUIKeikoku1[PlayerPrefs.GetInt("Setting_Language")]) as Transform;
						buf.parent = _GUIContener.transform;
						buf.GetComponent<keikokuScript>()._alphaInterval = _KeikokuAlphaInterval;
					}
					break;
				case 1:
					if (_GUIContener != null) {
						Transform buf = Instantiate (_GUIKeikoku2[PlayerPrefs.GetInt("Setting_Language")]) as Transform;
						buf.parent = _GUIContener.transform;
						buf.GetComponent<keikokuScript>()._alphaInterval = _KeikokuAlphaInterval;
					}
					break;
				case 2:
					if (_GUIContener != null) {
						Transform buf = Instantiate (_GUIKeikoku3[PlayerPrefs.GetInt("Setting_Language")]) as Transform;
						buf.parent = _GUIContener.transform;
						buf.GetComponent<keikokuScript>()._alphaInterval = _KeikokuAlphaInterval;
					}
					break;
			}
		}
	}



	/// <summary>
	/// Rebuilds the overlay for a new run: new containers, a fresh screen-corner measurement, both
	/// bomb counts at 0 and full alpha. Editor runs get the editor buttons, tutorials get the
	/// buttons without the score label, and other runs get both.
	/// </summary>
	public void _GUIReset(){
		Destroy (_GUIContener.gameObject);
		Destroy (_NumContener.gameObject);
		
		// Contener
		_GUIContener = new GameObject ();
		_GUIContener.name = "GUI";
		_NumContener = new GameObject ();
		_NumContener.name = "NUM";
		_NumContener.transform.parent = _GUIContener.transform;
		_BombNumContener = new GameObject ();
		_BombNumContener.name = "BOMGUI";
		_BombNumContener.transform.parent = _GUIContener.transform;
		
		_FinalScore = _GSM._FinalScore;
		vec = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, Screen.height, 0));
		Transform buf0 = Instantiate (_GUIAllow) as Transform;
		buf0.position = Vector3.zero;
		buf0.name = "yajirushi";
		buf0.parent = _GUIContener.transform;
		
		// 爆弾用スクリプトファイル
		_BombsNum [0] = 0;
		_BombsNum [1] = 0;

		// Button
		if (_GSM._isEditor) {
			GUI_EditorButton ();
		} else if(_GSM._isTutorial){
			GUI_Buttons ();
		}else{
			GUI_ScoreString ();
			GUI_Buttons ();
		}

		_alpha = 1.0f;
	}
}
