/*
 * Fades a translucent white backdrop at the world origin in and out. Alpha rises by 0.05 per frame
 * up to a cap of 0.7. After _EndDisplay it falls by 0.05 per frame until it reaches zero and the
 * object destroys itself.
 */
using UnityEngine;

public class PopUpHantoumei : MonoBehaviour {
	
	private bool _isStart = true;
	
	private bool _isEnd = false;
	
	
	float _alpha = 0;

	// Use this for initialization
	void Start () {
		
		transform.position = Vector3.zero;
		
		_StartAnimation();
	}
	
	// Update is called once per frame
	void Update () {
		

		
		if(_isStart) {
			
			_StartAnimation();
		}
		
		if(_isEnd) {
			
			_EndAnimation();
		}
	
	}
	
	private void _StartAnimation() {
		
		_alpha += 0.05f;

		
		if(_alpha > 0.7f) {
			
			_alpha = 0.7f;
			
			_isStart = false;
		}
		
		transform.renderer.material.color = new Color(1,1,1,_alpha);
		
	}
	
	
	private void _EndAnimation() {
		
		
		_alpha -= 0.05f;

		
		
		if(_alpha <= 0) {
		
			Destroy(gameObject);
		}
		
		transform.renderer.material.color = new Color(1,1,1,_alpha);
		
		
		
		
	}
	
	
	public void _StartAppear() {
		
		_isStart = true;
	}
	
	/// <summary>
	/// Cancels any fade-in still running so that only the fade-out changes alpha.
	/// </summary>
	public void _EndDisplay() {

		if(_isStart) {
			_isStart = false;
		}
		
		_isEnd = true;
	}
	
	
}
