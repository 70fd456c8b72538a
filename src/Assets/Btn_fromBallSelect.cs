using UnityEngine;

public class Btn_fromBallSelect : MonoBehaviour {

	// ステージ選択シーンへ戻るボタンを押したかどうか
	public bool _isBack = false;
	
	// BallSelectScript
	private GameObject _BallSelectScript;
	
	// BallSelectScriptの補助ハンドラ
	private B_StatusManager _BSM;

	// Use this for initialization
	void Start () {

		// GameObjectをハンドラに番付する
		_BallSelectScript = GameObject.Find ("BallSelectScript");
		// 正常であることを確認した上で GetComponent<>() によって補助ハンドラを番付する
		if (_BallSelectScript != null) {
			_BSM = _BallSelectScript.GetComponent <B_StatusManager> ();
		}

		// もし、補助ハンドラが null ならば このオブジェクトを破壊
		if (_BSM == null) {
			// Removed when B_StatusManager is missing; the click handler uses _BSM unchecked.
			Destroy (this.gameObject);
		}
	}

	// クリック時の処理
	void OnMouseUpAsButton () {
		// A click does nothing unless _isBack is set.
		if (_isBack) {
			// SE
			_BSM._PlaySE (2);

			// ステージセレクト画面へ戻る
			_BSM._GoStageSelect ();
		}
	}
}
