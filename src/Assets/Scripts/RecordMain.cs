/*
 * Slides the record board up from below the screen and back down. _StartF runs a 30-frame ease-in
 * that ends with _Display set. A tap while displayed plays a sound and sets _EndF, which runs the
 * 30-frame reverse. Each animation resets _Count to 0 when it finishes, so the next one starts
 * fresh.
 */
using UnityEngine;

public class RecordMain : MonoBehaviour {

	private Vector3 vec;
	private float[] _ys = new float[30];
	private float _StartY;
	private float _EndY;
	private int _Count = 0;
	
	public bool _StartF = false;
	public bool _EndF = false;
	public bool _Display = false;
	
	private GameObject _StageSelectScript;
	private S_StatusManager _SSM;
	private S_GUIManager _SGM;

	void Start () {

		_StageSelectScript = GameObject.Find("StageSelectScript");
		if (_StageSelectScript != null) {
			_SSM = _StageSelectScript.GetComponent<S_StatusManager>();
		}
		if (_SSM == null) {
			Destroy(gameObject);
		}
		
		vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,Screen.height,0));
		transform.localScale *= vec.x*5/3;
		transform.position = new Vector3(0,-vec.y*2.3f,0);

		_StartY = -vec.y*2.3f;
		_EndY = -vec.y/5;

		//配列 _ys
		float ratio = 1.0f;
		_ys[0] = 1.0f;
		// _ys runs 1, 1/1.15 and so on down to 1/1.15^29, about 0.017. The lerp factor 1 - _ys
		// therefore moves fast at first and slows near the end.
		for(int i = 1 ; i < 30 ; i++){
			ratio /= 1.15f;
			_ys[i] = ratio;
		}

	}
	
	void Update () {

		//開始アニメーション
		if(_StartF) StartAnimation();

		//表示中(ここでタップしたら看板が降りる)
		if (!_StartF && !_EndF && _Display){
			if (Input.GetMouseButtonDown(0)){
				_SSM._PlaySE(2);
				_EndF = true;
			}
		}

		//表示を終わる場合
		if (_EndF)  EndAnimation();

	}

	private void StartAnimation(){
		
		_Count++;
		
		float _y = Mathf.Lerp(_StartY,_EndY,1 - _ys[_Count -1]);
		transform.position = new Vector3(0,_y,0);
		
		if(_Count >= 30) {
			_Count = 0;
			_Display = true;
			_StartF = false;
		}
		
	}

	private void EndAnimation(){

			_Count++;
		
			float _y = Mathf.Lerp(_EndY,_StartY,_ys[30-_Count]);
			transform.position = new Vector3(0,_y,0);
			
			if(_Count >= 30) {
				_Count = 0;
				_Display = false;
				_EndF = false;
			}

	}

}
