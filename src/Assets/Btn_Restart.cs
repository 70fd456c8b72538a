/*
 * Restart button for the game scene: it looks up G_StatusManager on GameScript and, on tap, calls
 * _TryAgain unless a pop-up is being shown.
 */
using UnityEngine;

public class Btn_Restart : MonoBehaviour {
	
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
		}
	}
	
	// タップしたとき
	void OnMouseUpAsButton () {
		if(_GSM._DisplayPopUp == false){
			_GSM._TryAgain ();
		}
	}
}
