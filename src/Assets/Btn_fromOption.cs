using UnityEngine;

public class Btn_fromOption : MonoBehaviour {

	// 親のオプションスクリプト
	private GameObject _OptionScript;

	// 親のオプションスクリプト補助ハンドラ
	private O_GUIManager _OGM;

	// Cancel SE
	public AudioClip _Cancel;

	// Use this for initialization
	void Start () {

		// オプションスクリプトを探し..、見つかったならば補助ハンドラに番付
		_OptionScript = GameObject.Find ("OptionScript");
		// No fallback here: if the object or component is missing, _OGM stays null and the button
		// is kept.
		if (_OptionScript != null) {
			_OGM = _OptionScript.GetComponent <O_GUIManager> ();
		}
	}

	// クリック時
	void OnMouseUpAsButton () {
		// 関数 _GoTitle() でタイトル画面へ遷移
		_OGM._GoTitle ();
	}
}
