using UnityEngine;

public class BombButtonScript : MonoBehaviour {

	// ゲームスクリプト
	private GameObject _GameScript;

	// ゲームスクリプト補助
	private G_StatusManager _GSM;

	// Use this for initialization
	void Start () {
		// ゲームスクリプト補助
		_GameScript = GameObject.Find ("GameScript");
		if (_GameScript != null) {
			_GSM = _GameScript.GetComponent <G_StatusManager> ();
		}
		
		// ゲームスクリプトがない場合自身を消去する
		if (_GSM == null) {
			// Without G_StatusManager the button removes itself, because OnMouseDown uses _GSM
			// unchecked.
			Destroy (this.gameObject);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

	// マウスが触れた時の処理
	void OnMouseDown () {
		// ゲームプレイ状態の場合
		if (_GSM._BombMake == false) {
			// There is no lower bound here, so repeated taps can take _BombNum below zero.
			_GSM._BombNum -= 1;
		}
	}
}
