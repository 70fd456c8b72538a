/*
 * Makes an object appear now and then. It slides from _Positions[0] to _Positions[1], stays for
 * _taizaiTime * 60 frames, and slides back. It then waits a random _minTime to _maxTime - 1 frames
 * before repeating. _Stage 1, 2 and 3 are the phases, and 99 means idle.
 */
using UnityEngine;

public class CharactorWatchScript : MonoBehaviour {
	public float _z;
	public Vector2[] _Positions = new Vector2[2];
	public float _speed;
	public int _taizaiTime;
	public int _minTime;
	public int _maxTime;

	private bool _occurFlag;
	public int _Stage = 99;
	public int _Count;
	public int _NextTime;
	private float _tempLerp;

	// Use this for initialization
	void Start () {
		transform.localPosition = new Vector3(_Positions[0].x, _Positions[0].y, _z);
		_NextTime = Random.Range(_minTime, _maxTime);
	}
	
	// Update is called once per frame
	void Update () {
		_Count++;

		if (_Count >= _NextTime && !_occurFlag) {
			_occurFlag = true;
			_Stage = 1;
			_Count = 0;
			_tempLerp = 1;
		}

		if (_occurFlag) {
			switch(_Stage){
			case 1:
				doStage1();
				break;
			case 2:
				doStage2();
				break;
			case 3:
				doStage3();
				break;
			}
		}

	}

	void doStage1(){
		Vector2 temp = Vector2.Lerp(_Positions[1], _Positions[0],_tempLerp);
		transform.localPosition = new Vector3(temp.x, temp.y, _z);

		// Dividing by _speed each frame gives an easing slide that ends once the factor drops to
		// 0.02. With _speed 1.1 that takes 42 frames, and _speed must exceed 1 for the slide to
		// finish.
		_tempLerp /= _speed;

		if (_tempLerp <= 0.02f) {
			_Stage = 2;
			_tempLerp = 1;
			_Count = 0;
		} 
	}
	void doStage2(){
		if (_Count >= _taizaiTime * 60) {
			_Count=0;
			_Stage = 3;
			_tempLerp = 1;
		}
	}
	void doStage3(){
		// Using 1 - _tempLerp runs the same easing in reverse, from _Positions[1] back to
		// _Positions[0].
		Vector2 temp = Vector2.Lerp(_Positions[1], _Positions[0],1-_tempLerp);
		transform.localPosition = new Vector3(temp.x, temp.y, _z);
		
		_tempLerp /= _speed;
		
		if (_tempLerp <= 0.02f) {
			_NextTime = Random.Range(_minTime, _maxTime);
			_occurFlag = false;
			_Count = 0;
			_Stage = 99;
		} 
	}
}
