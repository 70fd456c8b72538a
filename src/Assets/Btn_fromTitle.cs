using UnityEngine;

public class Btn_fromTitle : MonoBehaviour {

	// StartBottun へ のボタン
	public bool _isStartButton = false;
	// Option へ のボタン
	public bool _isOption = false;
	// Credit へ のボタン
	public bool _isCredit = false;
	// HowTo へ のボタン
	public bool _isHowTo = false;
	// Editor へ のボタン
	public bool _isEditor = false;
	
	// 親オブジェクトである TitleScriptのハンドラ
	private GameObject _TitleScript;

	// 親オブジェクトである TitleScriptの補助ハンドラ
	private T_StatusManager _TSM;

	// Use this for initialization
	void Start () {

		// TitleScript という名前の GameObject を親ハンドラにする
		_TitleScript = GameObject.Find ("TitleScript");

		// ハンドラが null でない場合に コンポーネント を参照して スクリプト情報を取得、補助ハンドラ に 番付
		if (_TitleScript != null) {
			_TSM = _TitleScript.GetComponent <T_StatusManager> ();
		}

		// 補助ハンドラが null の時、自身を破壊する
		if (_TSM == null) {
			// Removed when T_StatusManager is missing; the tap handler uses _TSM unchecked.
			Destroy (this.gameObject);
		} 
	}
	
	// タップ・クリックの時	
	void OnMouseUpAsButton () {
		// TitleScriptの補助ハンドラの関数にジャンプする
		// clickSE
		_TSM._PlaySE (7);

		// The click sound plays on every tap. The flags are separate ifs, so several set would
		// fire each transition in this order.
		if (_isStartButton) {
			_TSM._GoStageSelect ();	// ステージ選択へ
		}

		if (_isHowTo) {
			_TSM._GoHowTo ();	// チュートリアルへ
		}

		if (_isOption) {
			_TSM._GoOption ();	// オプションへ
		}

		if (_isCredit) {
			_TSM._GoCredit ();	// クレジットへ
		}

		if (_isEditor) {
			_TSM._GoEditor ();	// エディタへ
		}
	}
}
