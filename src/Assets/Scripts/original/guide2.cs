/*
 * Shows a press-and-hold tutorial at a single point. After the stage starts, Update spawns the
 * fingers, guide line, text and arrow, then runs pattern0 to pattern3, one per frame, through
 * _Mode. The hand fades in while moving from _Positions[0] to _Positions[1] and holds there with
 * the pressing finger while a first charge effect appears. It then switches to the other finger as
 * a second effect and a stone ball appear and fade. Last, the finger fades, then the labels, and
 * the object destroys itself along with its children.
 */
using UnityEngine;

public class guide2 : MonoBehaviour {
	public Transform _pGuideLine;
	public Transform _pAllow;
	public Transform _pStoneBall;
	
	public Transform[] _pFinger = new Transform[2];
	public Transform[] _pString = new Transform[11];
	/// <summary>
	/// Index 0 is the approach start. Index 1 is the held spot, where the effects, ball and line
	/// are placed, with the text 1.6 above it and the arrow 0.8 above it.
	/// </summary>
	public Vector2[] _Positions = new Vector2[2];
	public ParticleSystem[] _pCircleCharge = new ParticleSystem[2];
	private Transform _GuideLine;
	private Transform _StoneBall;
	private Transform _String;
	private Transform _Allow;
	private Transform[] _Finger = new Transform[2];
	private ParticleSystem[] _CircleCharge = new ParticleSystem[2];
	private int _Count;
	/// <summary>
	/// 99 means waiting for the stage to start; the switch has no case for it.
	/// </summary>
	private int _Mode = 99;
	private float _HandX;
	private float _HandY;
	private GameObject _GameScript;
	private GameObject _StageObject;
	private StageObjectScript _SOS;
	private G_StatusManager _GSM;
	
	void Start () {
		_GameScript = GameObject.Find ("GameScript");
		if (_GameScript != null) {
			_GSM = _GameScript.GetComponent<G_StatusManager>();
		}
		// Without the status manager _StageStart cannot be read, so the guide removes itself.
		if (_GSM == null) {
			Destroy(gameObject);
		}

		_StageObject = gameObject.transform.parent.gameObject;
		_SOS = _StageObject.GetComponent<StageObjectScript>();

		// Out-of-range values reset to 0 so the _pString index stays within the 11 entries the
		// array is created with.
		if (PlayerPrefs.GetInt ("Setting_Language") >= 11 || PlayerPrefs.GetInt ("Setting_Language") < 0) { //言語設定不正時処理
			PlayerPrefs.SetInt ("Setting_Language",0);
		}
	}
	
	void Update () {
		if (_Mode == 99 && _GSM._StageStart) {
			_Mode = 0;
			_Finger[0] = Instantiate(_pFinger[0]) as Transform;
			_Finger[0].position = new Vector3(_Positions[0].x,_Positions[0].y,0);
			_Finger[0].renderer.material.color = new Color (1, 1, 1, 0);
			_Finger [0].parent = transform;
			
			_Finger[1] = Instantiate(_pFinger[1]) as Transform;
			_Finger[1].position = new Vector3(_Positions[0].x,_Positions[0].y,0);
			_Finger[1].renderer.material.color = new Color (1, 1, 1, 0);
			_Finger [1].parent = transform;
			
			_GuideLine = Instantiate(_pGuideLine) as Transform;
			_GuideLine.position = new Vector3(_Positions[1].x,_Positions[1].y);
			_GuideLine.parent = transform;
			_String = Instantiate(_pString[PlayerPrefs.GetInt("Setting_Language")]) as Transform;
			_String.position = new Vector3(_Positions[1].x, _Positions[1].y + 1.6f, 0);
			_String.parent = transform;
			_Allow = Instantiate(_pAllow) as Transform;
			_Allow.position = new Vector3(_Positions[1].x, _Positions[1].y + 0.8f, 0);
			_Allow.parent = transform;
		}
		
		if (_GSM._StageStart) {
			switch (_Mode){
			case 0:
				pattern0();
				break;
			case 1:
				pattern1();
				break;
			case 2:
				pattern2();
				break;
			case 3:
				pattern3();
				break;
			}

			// Finger movement here waits for _StageStart as well as for both StageObjectScript
			// flags being clear.
			if(!_SOS._idou_e && !_SOS._idou_s && _Finger[0] != null){
				_Finger [0].position = new Vector3(_HandX,_HandY,0);
				_Finger [1].position = new Vector3(_HandX,_HandY,0);
			}
		}
	}
	
	void pattern0 () {
		_Count++;
		float timing = _Count / 60f;
		_HandX = Mathf.Lerp(_Positions[0].x , _Positions[1].x , timing);
		_HandY = Mathf.Lerp(_Positions[0].y , _Positions[1].y , timing);
		_Finger[0].renderer.material.color = new Color (1, 1, 1, timing);
		_Finger[1].renderer.material.color = new Color (1, 1, 1, 0);
		if (_Count >= 60) {
			_Mode = 1;
			_Count = 0;
		}
	}
	
	/// <summary>
	/// Holds for 120 frames; the first charge effect appears halfway through, at frame 60, and
	/// stays until pattern2 starts.
	/// </summary>
	void pattern1 () {
		_Count++;
		_HandX = _Positions[1].x;
		_HandY = _Positions[1].y;
		_Finger[0].renderer.material.color = new Color (1, 1, 1, 0);
		_Finger[1].renderer.material.color = new Color (1, 1, 1, 1);
		if (_Count == 60) {
			_CircleCharge[0] = Instantiate(_pCircleCharge[0]) as ParticleSystem;
			_CircleCharge[0].transform.position = new Vector3(_Positions[1].x,_Positions[1].y,0);
			_CircleCharge[0].transform.parent = transform;
		}
		if (_Count >= 120) {
			_Mode = 2;
			_Count = 0;
		}
	}

	/// <summary>
	/// Runs after the hold: the first finger shows again. On frame 1 the first effect is swapped
	/// for the second one and the ball is added.
	/// </summary>
	void pattern2 () {
		_Count++;
		_HandX = _Positions[1].x;
		_HandY = _Positions[1].y;
		_Finger[0].renderer.material.color = new Color (1, 1, 1, 1);
		_Finger[1].renderer.material.color = new Color (1, 1, 1, 0);
		if (_Count == 1) {
			Destroy(_CircleCharge[0].gameObject);
			_CircleCharge[1] = Instantiate(_pCircleCharge[1]) as ParticleSystem;
			_CircleCharge[1].transform.position = new Vector3(_Positions[1].x,_Positions[1].y,0);
			_CircleCharge[1].transform.parent = transform;
			_StoneBall = Instantiate(_pStoneBall) as Transform;
			_StoneBall.position = new Vector3(_Positions[1].x,_Positions[1].y,0);
			_StoneBall.parent = transform;
		}
		// From frame 2 the ball fades as 1 - _Count/60, giving 0.5 at frame 30 and 0 at frame 60,
		// when the ball and the effect are destroyed.
		if (_Count > 1) {
			_StoneBall.renderer.material.color = new Color(1, 1, 1, 1-(_Count / 60f));
		}
		if (_Count >= 60) {
			Destroy(_CircleCharge[1].gameObject);
			Destroy(_StoneBall.gameObject);
			_Mode = 3;
			_Count = 0;
		}
	}

	/// <summary>
	/// The first 60 frames fade the finger. Frames 61–120 fade the line, text and arrow, for
	/// example to alpha 0.5 at _Count 90. At 120 the object is destroyed, and the child fingers go
	/// with it.
	/// </summary>
	void pattern3 () {
		_Count++;
		if (_Count <= 60) {
			_Finger[0].renderer.material.color = new Color (1, 1, 1, 1-(_Count / 60f));
			_Finger[1].renderer.material.color = new Color (1, 1, 1, 0);
		}
		if (_Count > 60) {
			_GuideLine.renderer.material.color = new Color (1, 1, 1, 1-((_Count - 60) / 60f));
			_String.renderer.material.color = new Color (1, 1, 1, 1-((_Count - 60) / 60f));
			_Allow.renderer.material.color = new Color (1, 1, 1, 1-((_Count - 60) / 60f));
		}

		if (_Count >= 120) {
			Destroy(gameObject);
		}
	}
}
