/*
 * Places and sizes one element of the right editor column, which lies between x = 8.4 and the
 * right screen edge, using the world positions of the top-right and bottom-right screen corners.
 */
using UnityEngine;

public class EditorRightMenu : MonoBehaviour {
	
	public int _positionNum;
	
	public int _TotalBtnNum;
	
	Vector3 vec;
	
	Vector3 _position;
	Vector3 _scale;
	
	
	
	
	void Start () {
		
		
		vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0f));

		Vector3 _backMenuVec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0f));
		
		
		// Numbers below 10 are square buttons stacked in _TotalBtnNum slots from the top edge to
		// the bottom edge, as in the left column. Numbers of 10 and above mark one panel stretched
		// non-uniformly to the column width and to -6.25 minus the bottom edge y.
		if(_positionNum < 10) {
			
			_position = new Vector3((vec.x + 8.4f)/2, (vec.y*(_TotalBtnNum*2+1-2*_positionNum) + _backMenuVec.y*(-1+2*_positionNum))/(_TotalBtnNum*2), 10);
		
		
		
			float _scaleY = (2 * (vec.y - (vec.y*(_TotalBtnNum*2-1) + _backMenuVec.y)/(_TotalBtnNum*2)))*0.9f;
		
			float _scaleX = (vec.x - 8.4f) * 0.9f;
		
			if(_scaleX >= _scaleY ) {
			
				_scale = new Vector3(_scaleY, _scaleY, 1);
			}
			else {
			
				_scale = new Vector3(_scaleX, _scaleX, 1);
			}
		
			transform.localPosition = _position;
			transform.localScale = _scale;
		}
		
		else {
			
			_position = new Vector3((vec.x + 8.4f)/2, (-_backMenuVec.y-6.25f)/2, 10);
			
			transform.localPosition = _position;
			
			transform.localScale = new Vector3(vec.x-8.4f, -6.25f-_backMenuVec.y, 1);
			
		}
		
		
	}
	

}
