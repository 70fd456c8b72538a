using UnityEngine;

public class Btn_fromCredit : MonoBehaviour {

	// クレジットスクリプト
	private GameObject _GameObject;
	
	// クレジットスクリプトの補助ハンドラ
	private C_StatusManager _CSM;

	// Use this for initialization
	void Start () {

		// GameObject という名前のオブジェクトを探す
		_GameObject = GameObject.Find ("GameObject");

		// もし見つかったならば
		// 補助ハンドラに番付する
		if (_GameObject != null) {
			// 補助ハンドラに番付
			_CSM = _GameObject.GetComponent <C_StatusManager> ();
		}

		// もし、補助ハンドラが null ならば エラー！
		if (_CSM == null) {
			// This only logs; the object is kept.
			Debug.Log ("ERROR!!");
		}
	}
	
	// クリック時の処理
	void OnMouseUpAsButton () {
		// The null check makes clicks do nothing without the manager.
		if (_CSM != null) {
			// タイトル画面へ
			_CSM._GoTitle();
		}
	}
}
