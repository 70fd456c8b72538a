/*
 * Clears the editor stage after confirmation. A click opens popup kind 1 through E_StatusManager
 * while no popup is shown, and Update then polls for the answer. Answer 1 destroys every part in
 * the floor, flag, object and dust-box containers, moves MainBall back to (-3, 3, 0) and resets
 * the undo history; any other positive answer just ends the wait.
 */
using UnityEngine;

public class EditorBombScript : MonoBehaviour {
	
	private Transform _popup;

	private GameObject _EditorScript;
	
	private E_StatusManager _ESM;
	
	public bool _displayPopup = false;
	
	
	
	
	
	
	void Start () {
		
		_EditorScript = GameObject.Find("EditorScript");
		
		if(_EditorScript != null) {
			_ESM =  _EditorScript.GetComponent<E_StatusManager>();
		}
	
	}
	
	void Update () {
		
		if(_displayPopup) {

			
			
			int _answer = _ESM.GetPopUpAnswer();
			
			// Zero means still waiting. The flag is cleared on any answer, so one reply triggers
			// at most one delete.
			if(_answer > 0) {

				
					if(_answer == 1) {
						
						DoDelete();
					}

					_displayPopup = false;
			}

		}
	
	}
	
	private void DoDelete() {
		
		GameObject _FC = GameObject.Find("FloorContener");
		
		GameObject _FLC = GameObject.Find("FlagContener");
		
		GameObject _OC = GameObject.Find("ObjectContener");
		
		GameObject _DBC= GameObject.Find("DustBoxContener");
		
		GameObject _MB = GameObject.Find("MainBall");
		
		
		
		// Missing containers are skipped. Destroy takes effect after the current frame, so the
		// loop still visits every child.
		if(_FLC != null) 
		{
			foreach(Transform _obj in _FLC.transform)
			{
				if(_obj.GetComponent<EditorPartsScript>() != null)
				{
					Destroy(_obj.gameObject);
				}
			}
		}
		
		if(_FC != null) 
		{
			foreach(Transform _obj in _FC.transform)
			{
				if(_obj.GetComponent<EditorPartsScript>() != null)
				{
					Destroy(_obj.gameObject);
				}
			}
		}
		
		if(_OC != null) 
		{
			foreach(Transform _obj in _OC.transform)
			{
				if(_obj.GetComponent<EditorPartsScript>() != null)
				{
					Destroy(_obj.gameObject);
				}
			}
		}
		
		if(_DBC != null) 
		{
			foreach(Transform _obj in _DBC.transform)
			{
				if(_obj.GetComponent<EditorPartsScript>() != null)
				{
					Destroy(_obj.gameObject);
				}
			}
		}
		
		if(_MB != null) 
		{
			_MB.transform.position = new Vector3(-3, 3, 0);
		}
		
		_ESM._ResetUndo();
		
	}
	

	
	
	void OnMouseUpAsButton() {
		
		
		if(_ESM._DisplayPopUp == false) {
			
			_ESM.MakePopUp(1);
			
			_displayPopup = true;
		}
		
	}
	
	
	
	
	
}
