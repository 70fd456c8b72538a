using UnityEngine;

public class BallSelectAllow : MonoBehaviour {

	// 左から来るか
	public bool _isLeft  = true;

	// SCREEN の WORLD 変換の LeftTop 位置
	private Vector3 vec;

	// BallSelectScript のハンドラ
	private GameObject _BallSelectScript;

	// BallSelectScript の 補助ハンドラ -- Buttonの表示情報のため
	private B_StatusManager _BSM;
	private B_GUIManager _BGM;

	// Use this for initialization
	void Start () {

		// GameObject をハンドラに番付する
		_BallSelectScript = GameObject.Find ("BallSelectScript");
		// 正常であることを確認した上で関数 GetComponent<>() によって 補助ハンドラ に番付する
		if (_BallSelectScript != null) {
			_BSM = _BallSelectScript.GetComponent <B_StatusManager> ();
			_BGM = _BallSelectScript.GetComponent <B_GUIManager> ();
		}

		// ハンドラが null なら このオブジェクトを破壊する
		if ((_BSM == null) || (_BGM == null)) {
			// Destroy takes effect at the end of the frame, so the rest of Start still runs.
			Destroy (this.gameObject);
		}

		// Camera からScreen座標 を World座標 へ 変換
		vec = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, Screen.height, 0));

		// 左から来るかどうかによって 初期位置 を変える
		if (_isLeft == true) {
			// Two units in from the edge, e.g. vec.x = 5 gives x = -3.
			transform.position = new Vector3 (-vec.x + 2, -1, -2);
		} else {
			transform.position = new Vector3 (vec.x - 2, -1, -2);
		}
	}
	
	// Update is called once per frame
	void Update () {

		// 現在の状態が... そのシーンでは left, right が 表示されるかどうかを確認する
		if (_isLeft) {
			// Alpha 0 hides the arrow and also makes OnMouseUpAsButton ignore it.
			if (_BGM._Mode == 1) {
				this.renderer.material.color = new Color (1, 1, 1, 1);
			} else {
				this.renderer.material.color = new Color (1, 1, 1, 0);
			}
		} else {
			if (_BGM._Mode == 0) {
				this.renderer.material.color = new Color (1, 1, 1, 1);
			} else {
				this.renderer.material.color = new Color (1, 1, 1, 0);
			}
		}
	}

	// クリック時の処理
	void OnMouseUpAsButton () {
		// alphaが透明でない時のみ反応する
		// left, right が動いている時は反応しない
		if ((this.renderer.material.color.a != 0) && (_BGM._Kyousei == false)) {
			// clickSE
			_BSM._PlaySE (1);

			// _BallSelect = left, _StageSelect = right
			if (_isLeft == false) {
				// The slide spans 2 * vec.x, e.g. vec.x = 5 slides between 0 and -10.
				_BGM._Kyousei_from = 0;
				_BGM._Kyousei_to = -2 * vec.x;
				_BGM._Kyousei = true;
			} else {
				_BGM._Kyousei_from = -2 * vec.x;
				_BGM._Kyousei_to = 0;
				_BGM._Kyousei = true;
			}
		}
	}
}
