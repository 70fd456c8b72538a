/*
 * Arrow-button click handler. Unless a popup is open, it plays sound 1 and steps either the
 * background or the bottom menu page: left by -1, right by +1.
 */
using UnityEngine;

public class EditorBackgroundAllow : MonoBehaviour {

	public bool _isBackGround;
	public bool _isUnderMenu;
	public bool _isLeft;
	
	private EditorBackground _EB;
	
	private GameObject _EditorScript;
	private E_StatusManager _ESM;
	
	// Use this for initialization
	void Start () {
		_EditorScript = GameObject.Find ("EditorScript");
		
		if (_EditorScript != null) {
			_ESM = _EditorScript.GetComponent <E_StatusManager>();						
		}
		
		if(_ESM == null){
			Debug.Log("ERROR!!");
			Destroy(gameObject);
		}
		
		if(_isBackGround){
			// Requires the grandparent to hold EditorBackground.
			_EB = transform.parent.transform.parent.GetComponent<EditorBackground>();
			if(_EB == null){
				Debug.Log("ERROR!!");
				Destroy(gameObject);
			}
		}
	}
	
	void OnMouseUpAsButton() {
		if(!_ESM._DisplayPopUp){
			_ESM._PlaySE (1);
			
			if(_isBackGround){
				if(_isLeft){
					_EB._ChangeBackground(-1);
				}else{
					_EB._ChangeBackground(1);
				}
			}else if(_isUnderMenu){
				if(_isLeft){
					_ESM._ChangePage(-1);
				}else{
					_ESM._ChangePage(1);
				}
			}
		}
	}
}
