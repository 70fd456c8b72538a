/*
 * Stage-select button that returns to the title: it fetches S_StatusManager from
 * StageSelectScript, destroys itself if that is missing, and forwards each tap to _GoTitle.
 */
using UnityEngine;

public class Btn_TitleFromStageSelect : MonoBehaviour {

	// ステージ選択スクリプト
	private GameObject _StageSelectScript;
	
	// ステージ選択スクリプト補助
	private S_StatusManager _SSM;
	
	// Use this for initialization
	void Start () {
		
		// ステージ選択スクリプト補助
		_StageSelectScript = GameObject.Find ("StageSelectScript");
		if (_StageSelectScript != null) {
			_SSM = _StageSelectScript.GetComponent <S_StatusManager> ();
		}
		
		// ステージ選択スクリプトがない場合自身を消去する
		if (_SSM == null) {
			Destroy (this.gameObject);
		}
	}
	
	// タップ・クリックしたとき
	void OnMouseUpAsButton () {
		_SSM._GoTitle ();
	}
}
