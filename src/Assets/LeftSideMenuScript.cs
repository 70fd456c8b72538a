using UnityEngine;

public class LeftSideMenuScript : MonoBehaviour {

	// ゲームスクリプト
	private GameObject _GameScript;
	
	// ゲームスクリプト補助
	private G_GUIManager _GGM;
	
	// Use this for initialization
	void Start () {
		// ゲームスクリプト補助の取得
		_GameScript = GameObject.Find ("GameScript");
		if (_GameScript != null) {
			_GGM = _GameScript.GetComponent <G_GUIManager> ();
		}
		
		// ゲームスクリプトがない場合自身を消去する
		if (_GGM == null) {
			// Removed when G_GUIManager is missing, since taps use _GGM unchecked.
			Destroy (this.gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	// タップ・クリックしたとき
	void OnMouseUpAsButton () {
		// A tap only raises _animeF; this script never clears it.
		if (_GGM._animeF == false) {
			_GGM._animeF = true;
		}
	}
}
