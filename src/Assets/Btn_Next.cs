/*
 * Finds G_StatusManager at start, removes this button if it is missing or on certain stages, and
 * on click plays sound 7 and calls _GoNext.
 */
using UnityEngine;

public class Btn_Next : MonoBehaviour {
	
	private GameObject _GameScript;
	private G_StatusManager _GSM; 
	
	// Use this for initialization
	void Start () {
		_GameScript = GameObject.Find("GameScript");
		if(_GameScript!=null) _GSM = _GameScript.GetComponent<G_StatusManager>();
		
		if(_GSM==null){
			Debug.Log("ERROR!!");
			Destroy(gameObject);
			return;
		}
		// For example, stage 10, stage 20 or world 0 stage 9 removes the button.
		if(_GSM._StageNum%10==0 || (_GSM._WorldNum==0 && _GSM._StageNum==9)){
			Destroy(gameObject);
		}
	}
	
	void OnMouseUpAsButton(){
		// StageObjects, if present, is kept across scene loads before _GoNext runs.
		if(GameObject.Find ("StageObjects")!=null)DontDestroyOnLoad(GameObject.Find ("StageObjects").gameObject);
		_GSM._PlaySE(7);
		_GSM._GoNext();
	}
}
