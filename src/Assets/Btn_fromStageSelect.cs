using UnityEngine;

public class Btn_fromStageSelect : MonoBehaviour {

	// StageSelect へ のボタン
	public bool _isBack = false;

	// BallSelect へ のボタン
	public bool _isBallSelect = false;

	// ランキング へ のボタン
	public bool _isRecord = false;

	// チュートリアルへ のボタン
	public bool _isTutorial = false;
	
	// StageSelectScript
	private GameObject _StageSelectScript;

	// StageSelectScript 補助ハンドラ
	private S_StatusManager _SSM;
	/// <summary>
	/// Only the tutorial branch reads _SSwM, and Start does not check it for null.
	/// </summary>
	private S_SwipeManager _SSwM;

	// Use this for initialization
	void Start () {
	
		// GameObjectをハンドラに番付
		_StageSelectScript = GameObject.Find ("StageSelectScript");
		// ハンドラが null でない場合に コンポーネント を参照して スクリプト情報を取得、補助ハンドラ に 番付	
		if (_StageSelectScript != null) {
			_SSM = _StageSelectScript.GetComponent <S_StatusManager> ();
			_SSwM = _StageSelectScript.GetComponent <S_SwipeManager> ();
		}

		// もしスクリプト情報を含んでいなかったら 自身 を 破壊
		if (_SSM == null) {
			Destroy (this.gameObject);
		}
	}

	// タップ・クリックの時
	void OnMouseUpAsButton () {
		// S_StatusManager のハンドラ _SSM 関数 _GoTitle() で Title へ飛ばす
		if (_isBack) {
			// The flags are separate ifs, so a button with several set runs each action in this
			// order.
			_SSM._GoTitle ();
		}

		// BallSelect へ
		if (_isBallSelect) {
			_SSM._GoBallSelect ();
		}

		// ランキング へ
		if (_isRecord) {
			_SSM._ShowRecord ();
		}

		// チュートリアルへ
		if(_isTutorial){
			// The tutorial opens only when no stage bar is shown, selecting and tapping are
			// allowed, and no forced slide runs.
			if(_SSM._displayBar == false && _SSwM._canSelect == true && _SSM._canTap == true && _SSwM._Kyousei == false){
				// チュートリアルへ行く直前のstagebarは何番か を知らせる
				_SSM._showTutorialBar = _SSM._selectWorld;
				// The previous world is kept in _showTutorialBar before world 0 is selected and
				// saved.
				_SSM._selectWorld = 0;
				PlayerPrefs.SetInt ("WorldSelectedLast", 0);

				// stageBarを出現させる
				_SSM._DisplayStageBar();
			}
		}
	}
}
