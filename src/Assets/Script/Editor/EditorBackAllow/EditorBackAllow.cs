/*
 * Handles leaving the stage editor. Escape or a click on this object asks E_StatusManager for
 * popup kind 2, and Update then polls for the answer every frame. Answer 1 saves the layout to
 * PlayerPrefs and loads EditorSelect, and answer 2 loads it without saving. Saving gathers each
 * part's _IssuePrefs string from the container objects, main ball first, into one string stored
 * under the editor number.
 */
using UnityEngine;

public class EditorBackAllow : MonoBehaviour {

	private bool _displayPopup = false;

	private GameObject _EditorScript;

	private E_StatusManager _ESM;
	
	
	/// <summary>
	/// Looks up the status manager once. Without it the object destroys itself, because every later
	/// step reads _ESM.
	/// </summary>
	void Start () {
		_EditorScript = GameObject.Find("EditorScript");
		
		if(_EditorScript != null) {
			_ESM =  _EditorScript.GetComponent<E_StatusManager>();
		}
		
		
		if(_ESM == null) {
			
			Debug.Log("ERROR!!");
			
			Destroy(gameObject);
		}

	}
	
	void Update () {

		
		
		// GetKey is true on every frame the key is held, so this can fire repeatedly. _EndEdit
		// acts only while the manager's _DisplayPopUp flag is false, and PopUpScript clears that
		// flag once its closing slide ends.
		if(Input.GetKey(KeyCode.Escape)) {
			_EndEdit();
		}
		if(_displayPopup) {

			
			
			int _answer = _ESM.GetPopUpAnswer();
			
			Debug.Log(_answer);
			
			// Zero means no answer yet. 1 saves then leaves, 2 leaves without saving, and any
			// other positive value only stops the polling.
			if(_answer > 0) {
					
					if(_answer == 1) {
						
						_DoSaving();
						_GoEditorSelect();
					}
					
					if(_answer == 2) {
					
						_GoEditorSelect();
					}

					_displayPopup = false;
			}
		
		}
	}
	
	private void _GoEditorSelect() {
		
		// Fades through FadeManager over 0.1 when its object is in the scene; otherwise it loads
		// the scene directly.
		if (GameObject.Find("FadeManager") != null) { 
			FadeManager.Instance.LoadLevel ("EditorSelect", 0.1f);
		}
		else Application.LoadLevel("EditorSelect");
	}
	
	private void _DoSaving() {
		
		GameObject _FC = GameObject.Find("FloorContener");
		
		GameObject _FLC = GameObject.Find("FlagContener");
		
		GameObject _OC = GameObject.Find("ObjectContener");
		
		GameObject _MBC = GameObject.Find("MainBallContener");
		
		
		int _Col = 1;
		
		// Slot 0 is kept for the main ball and the other slots for parts. Children without
		// EditorPartsScript leave null slots, which string.Join writes as nothing.
		string[] _Array = new string[_FC.transform.childCount + _FLC.transform.childCount + _OC.transform.childCount + 1];
		
		_Col = 1;
		foreach(Transform _child in _FC.transform) {

			if(_child.GetComponent<EditorPartsScript>() != null)
			{
				_Array[_Col] = _child.GetComponent<EditorPartsScript>()._IssuePrefs(1, _Col);
				_Col ++;
			}
		}
		
		foreach(Transform _child in _FLC.transform) {

			if(_child.GetComponent<EditorPartsScript>() != null)
			{
				_Array[_Col] = _child.GetComponent<EditorPartsScript>()._IssuePrefs(1, _Col);
				_Col ++;
			}
		}
		
		foreach(Transform _child in _OC.transform) {

			if(_child.GetComponent<EditorPartsScript>() != null)
			{
				_Array[_Col] = _child.GetComponent<EditorPartsScript>()._IssuePrefs(1, _Col);
				_Col ++;
			}
		}
		
		foreach(Transform _child in _MBC.transform) {

			if(_child.GetComponent<EditorPartsScript>() != null)
			{
				// The ball gets the number of parts saved. _Col starts at 1 and ends one past the
				// last part, so with 3 floors, 1 flag and 2 objects _Col is 7 and the ball
				// receives 6. Only the last matching child of MainBallContener is kept.
				_Array[0] = _child.GetComponent<EditorPartsScript>()._IssuePrefs(1, _Col - 1);
			}
		}
		
		
		// No separator is inserted, so the stored value is the ball string followed by each part's
		// string in container order.
		string _StringOfArray = string.Join(string.Empty, _Array);
		
		string _KeyName = "Editor" + _ESM._EditorNum + "_StageDate";

		PlayerPrefs.SetString(_KeyName, _StringOfArray);
		
	}
	
	public void _EndEdit() {
		
		
		if(_ESM._DisplayPopUp == false) {
			
			_ESM._PlaySE(2);
			_ESM.MakePopUp(2);
			_displayPopup = true;
		}
		
	}
	
	
	
	
	void OnMouseUpAsButton() {
		
		_EndEdit();
		
	}

}
