/*
 * Arrows for the stage-select bar that become visible only when the button row rests at one of its
 * two end positions. A tap on a visible arrow makes BarScript slide the row back or forward.
 */
using UnityEngine;

public class BarAllows : MonoBehaviour {
	public bool _isLeft;
	private Vector3 vec;
	private GameObject _Bar, _StageSelectScript;
	private BarScript _BS;
	private S_StatusManager _SSM;

	// Use this for initialization
	void Start () {
		_Bar = GameObject.Find("StageSelectBar");
		if(_Bar!=null){
			_BS = _Bar.GetComponent<BarScript>();
		}
		_StageSelectScript = GameObject.Find("StageSelectScript");
		if(_StageSelectScript!=null){
			_SSM = _StageSelectScript.GetComponent<S_StatusManager>();
		}
		// vec is the screen's top-right corner in world space; -vec.x*2 is the same value
		// BarScript uses as _endX.
		vec = Camera.main.ScreenToWorldPoint( new Vector3( Screen.width, Screen.height, 0));

	}
	
	// Update is called once per frame
	void Update () {
		if(_isLeft){
			if(_BS._x == -vec.x*2f){
				transform.renderer.material.color = new Color(1f,1f,1f,1f);
			}else{
				transform.renderer.material.color = new Color(1f,1f,1f,0f);
			}
		}
		if(!_isLeft){
			if(_BS._x == 0f){
				transform.renderer.material.color = new Color(1f,1f,1f,1f);
			}else{
				transform.renderer.material.color = new Color(1f,1f,1f,0f);
			}
		}
	}

	void OnMouseUpAsButton () {
		// Alpha is exactly 1 only when Update found the row at this arrow's end position.
		if(transform.renderer.material.color.a==1f)
		{
			_SSM._PlaySE(1);
			if(_isLeft)
			{
				_BS._numberEndAnimation = true;
			}
			else
			{
				_BS._numberStartAnimation = true;
			}
		}
	}
}
