/*
 * Plays an on-screen drag tutorial. Once the status manager reports that the stage has started,
 * Update spawns two finger sprites, a guide line, a language-specific text and an arrow as
 * children of this object. It then steps _Mode through pattern0 to pattern8, making one call per
 * frame. Each pattern advances _Count, moves the shared _HandX/_HandY along _Positions or fades
 * sprites, and at its frame limit resets _Count and selects the next mode. pattern8 destroys this
 * object, and the spawned children go with it.
 */
using UnityEngine;

public class guide1 : MonoBehaviour {
	public Transform _pGuideLine;
	public Transform _pAllow;

	public Transform[] _pFinger = new Transform[2];
	public Transform[] _pString = new Transform[11];
	/// <summary>
	/// Waypoints of the hand path: index 0 is where the finger fades in and index 1 is where the
	/// drag starts. Indices 2, 3 and 4 are visited in turn before the hand returns to 1; indices 1
	/// and 2 also place the text and the arrow.
	/// </summary>
	public Vector2[] _Positions = new Vector2[5];
	private Transform _GuideLine;
	private Transform _String;
	private Transform _Allow;
	private Transform[] _Finger = new Transform[2];
	private int _Count;
	/// <summary>
	/// 99 is the waiting state; no switch case matches it, so nothing animates until the setup
	/// block sets it to 0.
	/// </summary>
	private int _Mode = 99;
	/// <summary>
	/// Hand position written by the patterns and copied to both fingers at the end of Update.
	/// </summary>
	private float _HandX;
	private float _HandY;
	private GameObject _GameScript;
	private GameObject _StageObject;
	private G_StatusManager _GSM;
	private StageObjectScript _SOS;

	void Start () {
		_GameScript = GameObject.Find ("GameScript");
		if (_GameScript != null) {
			_GSM = _GameScript.GetComponent<G_StatusManager>();
		}
		// Without the status manager Update could not read _StageStart, so the guide removes
		// itself.
		if (_GSM == null) {
			Destroy(gameObject);
		}

		// The guide must be a child of an object carrying StageObjectScript, whose flags decide
		// whether the fingers follow the hand.
		_StageObject = gameObject.transform.parent.gameObject;
		_SOS = _StageObject.GetComponent<StageObjectScript>();

		// Values outside 0–10 fall back to 0, keeping the _pString index within the 11 entries the
		// array is created with.
		if (PlayerPrefs.GetInt ("Setting_Language") >= 11 || PlayerPrefs.GetInt ("Setting_Language") < 0) { //言語設定不正時処理
			PlayerPrefs.SetInt ("Setting_Language",0);
		}

	}

	void Update () {
		// Runs once, because setting _Mode to 0 stops this block from running on later frames.
		if (_Mode == 99 && _GSM._StageStart) {
			_Mode = 0;
			_Finger[0] = Instantiate(_pFinger[0]) as Transform;
			_Finger[0].position = new Vector3(_Positions[0].x,_Positions[0].y,0);
			// Both fingers start fully transparent; pattern0 fades the first one in.
			_Finger[0].renderer.material.color = new Color (1, 1, 1, 0);
			_Finger [0].parent = transform;

			_Finger[1] = Instantiate(_pFinger[1]) as Transform;
			_Finger[1].position = new Vector3(_Positions[0].x,_Positions[0].y,0);
			_Finger[1].renderer.material.color = new Color (1, 1, 1, 0);
			_Finger [1].parent = transform;

			_GuideLine = Instantiate(_pGuideLine) as Transform;
			_GuideLine.position = new Vector3(_Positions[1].x,_Positions[1].y,0);
			_GuideLine.parent = transform;
			_String = Instantiate(_pString[PlayerPrefs.GetInt("Setting_Language")]) as Transform;
			// The text is centred between points 1 and 2, one unit above the line; the arrow sits
			// half a unit above the line.
			_String.position = new Vector3((_Positions[1].x + _Positions[2].x)/2,_Positions[1].y + 1, 0);
			_String.parent = transform;

			_Allow = Instantiate(_pAllow) as Transform;
			_Allow.position = new Vector3((_Positions[1].x + _Positions[2].x)/2, _Positions[1].y + 0.5f, 0);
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
			case 4:
				pattern4();
				break;
			case 5:
				pattern5();
				break;
			case 6:
				pattern6();
				break;
			case 7:
				pattern7();
				break;
			case 8:
				pattern8();
				break;
			}
		}

		// Fingers follow the hand only while neither StageObjectScript flag is set. After pattern7
		// destroys them, Unity's overloaded null comparison makes this check skip them.
		if(!_SOS._idou_e && !_SOS._idou_s && _Finger[0] != null){
			_Finger [0].position = new Vector3(_HandX,_HandY,0);
			_Finger [1].position = new Vector3(_HandX,_HandY,0);
		}
	}

	/// <summary>
	/// Fades the first finger in while sliding it from point 0 to point 1 over 60 frames. At _Count
	/// 30, timing is 0.5, so the hand is halfway along and the alpha is 0.5.
	/// </summary>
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
	/// Holds the hand on point 1 for 30 frames with only the second finger shown. _Count starts at
	/// 0 and rises by one per frame, so the exact equality test is reached.
	/// </summary>
	void pattern1 () {
		_Count++;
		_HandX = _Positions[1].x;
		_HandY = _Positions[1].y;
		_Finger[0].renderer.material.color = new Color (1, 1, 1, 0);
		_Finger[1].renderer.material.color = new Color (1, 1, 1, 1);
		if (_Count == 30) {
			_Mode = 2;
			_Count = 0;
		}
	}

	/// <summary>
	/// Patterns 2 to 5 each drag the hand one leg in 60 frames: from 1 to 2, 2 to 3, 3 to 4, then 4
	/// back to 1.
	/// </summary>
	void pattern2 () {
		_Count++;
		_HandX = Mathf.Lerp(_Positions[1].x , _Positions[2].x , _Count / 60f);
		_HandY = Mathf.Lerp(_Positions[1].y , _Positions[2].y , _Count / 60f);
		_Finger[0].renderer.material.color = new Color (1, 1, 1, 0);
		_Finger[1].renderer.material.color = new Color (1, 1, 1, 1);
		if (_Count >= 60) {
			_Mode = 3;
			_Count = 0;
		}
	}

	void pattern3 () {
		_Count++;
		_HandX = Mathf.Lerp(_Positions[2].x , _Positions[3].x , _Count / 60f);
		_HandY = Mathf.Lerp(_Positions[2].y , _Positions[3].y , _Count / 60f);
		_Finger[0].renderer.material.color = new Color (1, 1, 1, 0);
		_Finger[1].renderer.material.color = new Color (1, 1, 1, 1);
		if (_Count >= 60) {
			_Mode = 4;
			_Count = 0;
		}
	}
	
	void pattern4 () {
		_Count++;
		_HandX = Mathf.Lerp(_Positions[3].x , _Positions[4].x , _Count / 60f);
		_HandY = Mathf.Lerp(_Positions[3].y , _Positions[4].y , _Count / 60f);
		_Finger[0].renderer.material.color = new Color (1, 1, 1, 0);
		_Finger[1].renderer.material.color = new Color (1, 1, 1, 1);
		if (_Count >= 60) {
			_Mode = 5;
			_Count = 0;
		}
	}

	void pattern5 () {
		_Count++;
		_HandX = Mathf.Lerp(_Positions[4].x , _Positions[1].x , _Count / 60f);
		_HandY = Mathf.Lerp(_Positions[4].y , _Positions[1].y , _Count / 60f);
		_Finger[0].renderer.material.color = new Color (1, 1, 1, 0);
		_Finger[1].renderer.material.color = new Color (1, 1, 1, 1);
		if (_Count >= 60) {
			_Mode = 6;
			_Count = 0;
		}
	}

	/// <summary>
	/// Pauses for 30 frames; the hand stays still because nothing here changes it.
	/// </summary>
	void pattern6 () {
		_Count++;
		if (_Count >= 30) {
			_Mode = 7;
			_Count = 0;
		}
	}

	/// <summary>
	/// Fades the first finger out over 60 frames, then destroys both fingers.
	/// </summary>
	void pattern7 () {
		_Count++;
		float timing = _Count / 60f;
		_Finger[0].renderer.material.color = new Color (1, 1, 1, 1 - timing);
		_Finger[1].renderer.material.color = new Color (1, 1, 1, 0);
		if (_Count >= 60) {
			Destroy(_Finger [0].gameObject);
			Destroy(_Finger [1].gameObject);
			_Mode = 8;
			_Count = 0;
		}
	}

	/// <summary>
	/// Fades the guide line, text and arrow together over 60 frames, then destroys this object and
	/// its children.
	/// </summary>
	void pattern8 () {
		_Count++;
		float timing = _Count / 60f;
		_GuideLine.renderer.material.color = new Color (1, 1, 1, 1 - timing);
		_String.renderer.material.color = new Color (1, 1, 1, 1 - timing);
		_Allow.renderer.material.color = new Color (1, 1, 1, 1 - timing);

		if (_Count >= 60) {
			Destroy(gameObject);
		}
	}
}
