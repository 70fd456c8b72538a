using UnityEngine;

public class Btn_fromHowTo : MonoBehaviour {

	// HowToScript
	private GameObject _HowToScript;
	
	// HowToScript補助ハンドラ
	private TutorialScript _TS;

	// Use this for initialization
	void Start () {

		// HowToScriptを探し..、見つかったならば補助ハンドラに番付
		_HowToScript = GameObject.Find ("HowToScript");
		if (_HowToScript != null) {
			_TS = _HowToScript.GetComponent <TutorialScript> ();
		}

		// もし、補助ハンドラが見つからず、null ならば このオブジェクトを破壊
		if (_TS == null) {
			// Removed without TutorialScript, since the click handler calls _TS unchecked.
			Destroy (this.gameObject);
		}
	}

	// クリック時
	void OnMouseUpAsButton () {
		// 関数 _GoTitle() でタイトル画面へ遷移
		_TS._GoTitle ();
	}
}
