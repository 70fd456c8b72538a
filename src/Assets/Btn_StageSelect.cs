/*
 * Game-scene button that leaves for either the StageSelect or the stageEditor scene, chosen by two
 * inspector flags, with _isStageSelect checked first. Each exit plays a tap sound and fades
 * through FadeManager when one exists, or loads the scene directly otherwise.
 */
using UnityEngine;

public class Btn_StageSelect : MonoBehaviour {

	// isStageSelect が ゲームシーンで使われているか
	public bool _isStageSelect = false;

	// isEditor か？
	public bool _isEditor = false;

	// ゲームスクリプト
	private GameObject _GameScript;
	
	// ゲームスクリプト補助
	private G_StatusManager _GSM;
	
	// Use this for initialization
	void Start () {
		_GameScript = GameObject.Find ("GameScript");
		if (_GameScript != null) {
			_GSM = _GameScript.GetComponent <G_StatusManager> ();
		}
		
		if (_GSM == null) {
			Debug.Log ("ERROR!!");
			// Without G_StatusManager the button cannot work, so it removes itself.
			Destroy (this.gameObject);
		}
	}
	// タップしたとき
	void OnMouseUpAsButton () {
		// isStageSelect が true の時実行
		if (_isStageSelect == true) {
			// Taps are ignored while a pop-up is displayed, and a tap during an ongoing fade is
			// also dropped.
			if(_GSM._DisplayPopUp == false){

				// フェードマネージャースクリプトが付いているなら
				if(GameObject.Find ("FadeManager") != null){
					// フェードしていないのなら
					if(GameObject.Find ("FadeManager").GetComponent <FadeManager>()._isFading == false){
						// タップ音
						_GSM._PlaySE (2);
						// フェードしての遷移
						SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("StageSelect", 0.1f);
					}
				} else {
					// Without a FadeManager the scene switches at once, with no tap sound.
					Application.LoadLevel ("StageSelect");
				}
			}


			// isEditor が true の時実行
		} else if (_isEditor == true) {
			if(GameObject.Find ("EditorNum") != null){
				Destroy (GameObject.Find ("EditorNum"));
			}

			// フェードマネージャースクリプトが付いているなら
			if(GameObject.Find ("FadeManager") != null){
				// フェードしていないのなら
				if(GameObject.Find ("FadeManager").GetComponent <FadeManager>()._isFading == false){
					// タップ音
					_GSM._PlaySE (2);
					// フェードしての遷移
					SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("stageEditor", 0.1f);
				}
			} else {
				Application.LoadLevel ("stageEditor");
			}
		}
	}
}
