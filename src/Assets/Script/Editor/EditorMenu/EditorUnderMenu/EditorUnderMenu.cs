/*
 * Lays out the editor's bottom bar, between the left screen edge and x = 8.4 and below y = -6.25,
 * as eight columns. Button cells get a square scale, mirrored for right-facing ones, while window
 * cells fill themselves with a prefab chosen by selection and page.
 */
using UnityEngine;

public class EditorUnderMenu : MonoBehaviour {

	public int _position;

	public bool _isBtn;
	
	public bool _isRight;
	
	Vector3 vec;
	Vector3 _scale;
	
	void Start () {
		
		vec = Camera.main.ScreenToWorldPoint(new Vector3(0f, 0f, 0f));
		
		float _totalWidth = 8.4f - vec.x;
		float _localPosY = (-6.25f + vec.y)/2;
		
		// Positions are column edges counted from the left edge: with a 16-unit width, _position 3
		// sits 6 units in.
		float _localPosX = vec.x + _totalWidth*_position/8;
		
		float _localScaleX = _totalWidth/8 * 0.9f;
		float _localScaleY = Mathf.Abs(-6.25f - vec.y)* 0.9f;
		
		transform.position = new Vector3(_localPosX, _localPosY, 0f);
		
		float _scaleY;
		
		if(_localScaleX >= _localScaleY) {
			_scaleY = _localScaleY;
		}
		else { 
			_scaleY = _localScaleX;
		}
		
		
		_scale = new Vector3(_scaleY, _scaleY, 1f);
		
		
		
		if(_isBtn) {
			
			if(_isRight) {
				transform.localScale = new Vector3(-_scaleY, _scaleY, 1f);
			}
			else {
				transform.localScale = _scale;
			}
			
			
		}
		
		// Non-button cells start on selection 1, page 1.
		_ChangeButton(1, 1);
		
	}
	
	
	
	public void _ChangeButton(int _selection, int _page) {
		
		if(!_isBtn) {

			
			
			// Old contents go first. Destroy is deferred, but this loop runs before the new child
			// is added, so the new child is not removed.
			foreach(Transform _child in transform)
			{
				Destroy(_child.gameObject);
			}
			
			
			Transform _windowPrefab;
		
			// _position is 1-based here, so cell 3 on selection 1, page 1 loads
			// Editor/Menu/Under/1_1_2. With no such resource the cell stays empty.
			string _prefabName = "Editor/Menu/Under/" + _selection + "_" + _page + "_" + (_position - 1);
		
			_windowPrefab = (Transform)Resources.Load(_prefabName, typeof(Transform));
		
		
			if(_windowPrefab != null) {
			
				Transform _window = Instantiate(_windowPrefab) as Transform;
				
				_window.parent = transform;
			
				_window.localPosition = new Vector3(0f, 0f, 0f);
				
				// Relies on _scale computed in Start, so calls must come after Start.
				_window.localScale = _scale;
			
			}
		
		
		}
	}
	
}
