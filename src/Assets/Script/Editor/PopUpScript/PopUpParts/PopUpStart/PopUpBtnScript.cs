/*
 * Forwards a click to the PopUpScript on its parent as the answer _BtnNum, and removes itself when
 * the parent has none.
 */
using UnityEngine;

public class PopUpBtnScript : MonoBehaviour {

	public int _BtnNum;
	
	
	private PopUpScript _PUS;

	
	
	// Use this for initialization
	void Start () {
		
		if(transform.parent.transform != null)
		{
			_PUS = transform.parent.GetComponent<PopUpScript>();
		}
		
		if(_PUS == null)
		{
			Destroy(gameObject);
		}
	
	}
	

	
	void OnMouseUpAsButton () {

			
		_PUS._PopupAnswer(_BtnNum);
		
	}
	
	

}
