/*
 * Places and sizes one button of the left editor column from the screen resolution. Object buttons
 * also switch the editor's current selection when clicked while no popup is open.
 */
using UnityEngine;

public class EditorLeftMenu : MonoBehaviour {

	public bool _isBack;
	
	public bool _isUndo;
	
	public bool _isRedo;
	
	public bool _isObjects;
	
	public int _positionNum;
	
	public int _selectionNum;
	
	public int _TotalBtnNum;
	
	Vector3 vec;
	Vector3 vec2;
	
	Vector3 _position;
	Vector3 _scale;
	
	
	
	GameObject _EditorScript;
	
	E_StatusManager _ESM;
	
	void Start () {
		
		//	まずはエディター本体から
		
		_EditorScript = GameObject.Find("EditorScript");
		
		if(_EditorScript != null) {
			_ESM =  _EditorScript.GetComponent<E_StatusManager>();
		}
		
		
		
		
		//	実行画面の解像度から、場所と大きさを決めるよ
		
		vec = Camera.main.ScreenToWorldPoint(new Vector3(0f, Screen.height, 0f));
		
		
		// Stacks _TotalBtnNum slots between the top screen edge and y = -6.25, centred between the
		// left edge and x = -8.4. The formula reduces to top − (2p−1)(top+6.25)/(2T), so with top
		// 5, T 3 and p 1 the centre is 5 − 11.25/6 = 3.125.
		_position = new Vector3((-8.4f+ vec.x)/2, (vec.y*(1+2*_TotalBtnNum-2*_positionNum) + -6.25f*(-1+2*_positionNum))/(2*_TotalBtnNum), 0f);
		
		
		float _scaleY = (2 * (vec.y - (vec.y*(_TotalBtnNum*2-1) + (-6.25f))/(_TotalBtnNum*2)))*0.9f;
		
		float _scaleX = (-8.4f - vec.x) * 0.9f;
		
		// Takes the smaller of 90% of the slot height and 90% of the column width, so the button
		// stays square and fits both.
		if(_scaleX >= _scaleY ) {
			
			_scale = new Vector3(_scaleY, _scaleY, 1);
		}
		else {
			
			_scale = new Vector3(_scaleX, _scaleX, 1);
		}
		
		transform.localPosition = _position;
		transform.localScale = _scale;
		
	}
	
	
	
	void OnMouseUpAsButton() {
		
		if(_isObjects) {
			
			if(_ESM != null) {
				
				if(!_ESM._DisplayPopUp) {
				
					_ESM._PlaySE(1);
				
					_ESM._ChangeSelection(_selectionNum);
				}
			}
		}

		
	}
	
	
}
