/*
 * Shows a bomb-drag tutorial placed from the screen size. Start computes the approach and pick-up
 * points from the camera. Update then waits until the stage has started and the status manager
 * reports at least one bomb before it spawns the fingers, the text and a rotated arrow. pattern0
 * to pattern4 then run one per frame: the hand moves to the pick-up point and a bomb appears. The
 * bomb is dragged to _Positions[2] and released to fall under gravity while it fades; finally the
 * finger and labels fade before the object destroys itself.
 */
using UnityEngine;

public class guide3 : MonoBehaviour {
	public Transform _pBomb;
	public Transform _pAllow;
	
	public Transform[] _pFinger = new Transform[2];
	public Transform[] _pString = new Transform[11];
	/// <summary>
	/// Indices 0 and 1 are overwritten in Start from the screen size; only index 2, the drop point,
	/// keeps its assigned value.
	/// </summary>
	public Vector2[] _Positions = new Vector2[3];
	private Transform _Bomb;
	private Transform _String;
	private Transform _Allow;
	private Transform[] _Finger = new Transform[2];
	private int _Count;
	private int _Mode = 99;
	private float _HandX;
	private float _HandY;
	private Vector3 vec;
	private GameObject _GameScript;
	private G_StatusManager _GSM;
	private GameObject _StageObject;
	private StageObjectScript _SOS;

	void Start () {
		_GameScript = GameObject.Find ("GameScript");
		if (_GameScript != null) {
			_GSM = _GameScript.GetComponent<G_StatusManager>();
		}
		if (_GSM == null) {
			Destroy(gameObject);
		}
		_StageObject = gameObject.transform.parent.gameObject;
		_SOS = _StageObject.GetComponent<StageObjectScript>();

		// World position of the screen's top-right corner. For example, if that is (5, 8), point 1
		// becomes (-5 + 1.6, 8 - 1.6) = (-3.4, 6.4) and point 0 becomes (0, 6.4).
		vec = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, Screen.height, 0));
		_Positions [1] = new Vector2 (-vec.x + (Mathf.Abs (vec.y * 2 / 10)), Mathf.Abs (vec.y) - (vec.y/5));
		_Positions [0] = new Vector2 (0, Mathf.Abs (vec.y) - (vec.y / 5));

		if (PlayerPrefs.GetInt ("Setting_Language") >= 11 || PlayerPrefs.GetInt ("Setting_Language") < 0) { //言語設定不正時処理
			PlayerPrefs.SetInt ("Setting_Language",0);
		}
	}

	void Update () {
		// With no bombs the guide stays in mode 99 and never appears.
		if (_Mode == 99 && _GSM._StageStart && _GSM._BombNum > 0) {
			_Mode = 0;
			_Finger[0] = Instantiate(_pFinger[0]) as Transform;
			_Finger[0].position = new Vector3(_Positions[0].x,_Positions[0].y,0);
			_Finger[0].renderer.material.color = new Color (1, 1, 1, 0);
			_Finger [0].parent = transform;
			
			_Finger[1] = Instantiate(_pFinger[1]) as Transform;
			_Finger[1].position = new Vector3(_Positions[0].x,_Positions[0].y,0);
			_Finger[1].renderer.material.color = new Color (1, 1, 1, 0);
			_Finger [1].parent = transform;

			_String = Instantiate(_pString[PlayerPrefs.GetInt("Setting_Language")]) as Transform;
			_String.position = new Vector3(_Positions[1].x + 2.3f, _Positions[1].y - 2.2f, 0);
			_String.parent = transform;

			_Allow = Instantiate(_pAllow) as Transform;
			_Allow.position = new Vector3(_Positions[1].x + 1, _Positions[1].y - 1.4f, 0);
			_Allow.parent = transform;
			// A 225-degree turn about z orients the arrow away from the text placed below and to
			// the right of point 1.
			_Allow.eulerAngles = new Vector3(0,0,225);

		}

		// This switch is not gated on _StageStart; modes leave 99 only through the setup block
		// above.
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
		}
		
		if(!_SOS._idou_e && !_SOS._idou_s && _Finger[0] != null){
			_Finger [0].position = new Vector3(_HandX,_HandY,0);
			_Finger [1].position = new Vector3(_HandX,_HandY,0);
		}
	}

	/// <summary>
	/// Fades the finger in while moving it from point 0 to point 1 over 90 frames; at _Count 45 it
	/// is halfway along with alpha 0.5.
	/// </summary>
	void pattern0 () {
		_Count++;
		float timing = _Count / 90f;
		_HandX = Mathf.Lerp(_Positions[0].x , _Positions[1].x , timing);
		_HandY = Mathf.Lerp(_Positions[0].y , _Positions[1].y , timing);
		_Finger[0].renderer.material.color = new Color (1, 1, 1, timing);
		_Finger[1].renderer.material.color = new Color (1, 1, 1, 0);
		if (_Count >= 90) {
			_Mode = 1;
			_Count = 0;
		}
	}
	
	/// <summary>
	/// Frame 1 spawns the bomb at the pick-up point; after 60 frames of holding, the drag begins.
	/// </summary>
	void pattern1 () {
		_Count++;
		_HandX = _Positions[1].x;
		_HandY = _Positions[1].y;
		_Finger[0].renderer.material.color = new Color (1, 1, 1, 0);
		_Finger[1].renderer.material.color = new Color (1, 1, 1, 1);
		if (_Count == 1) {
			_Bomb = Instantiate(_pBomb) as Transform;
			_Bomb.transform.position = new Vector3(_Positions[1].x,_Positions[1].y,0);
			_Bomb.transform.parent = transform;
		}
		if (_Count == 60) {
			_Mode = 2;
			_Count = 0;
		}
	}
	
	/// <summary>
	/// The bomb is set to the hand position each frame, so it travels with the finger from point 1
	/// to point 2 in 90 frames.
	/// </summary>
	void pattern2 () {
		_Count++;
		float timing = _Count / 90f;
		_HandX = Mathf.Lerp(_Positions[1].x , _Positions[2].x , timing);
		_HandY = Mathf.Lerp(_Positions[1].y , _Positions[2].y , timing);
		_Bomb.position = new Vector3(_HandX, _HandY, 0);
		_Finger[0].renderer.material.color = new Color (1, 1, 1, 0);
		_Finger[1].renderer.material.color = new Color (1, 1, 1, 1);
		if (_Count >= 90) {
			_Mode = 3;
			_Count = 0;
		}
	}
	
	/// <summary>
	/// Frames 1–59 hold the bomb at the drop point. At frame 60 gravityScale is set to 1 so gravity
	/// acts on its Rigidbody2D, and the first finger shows. Frames 61–119 fade the bomb as (120 -
	/// _Count)/60, giving 0.5 at frame 90. At frame 120 the bomb is destroyed.
	/// </summary>
	void pattern3 () {
		_Count++;
		_HandX = _Positions[2].x;
		_HandY = _Positions[2].y;
		if (_Count < 60) {
			_Bomb.position = new Vector3(_HandX, _HandY, 0);
			_Finger[0].renderer.material.color = new Color (1, 1, 1, 0);
			_Finger[1].renderer.material.color = new Color (1, 1, 1, 1);
		} else if (_Count == 60) {
			_Bomb.rigidbody2D.gravityScale = 1f;
			_Finger[0].renderer.material.color = new Color (1, 1, 1, 1);
			_Finger[1].renderer.material.color = new Color (1, 1, 1, 0);
		} else if (_Count > 60 && _Count < 120) {
			_Bomb.renderer.material.color = new Color (1, 1, 1, (120-_Count) / 60f);
		} else if (_Count == 120){
			Destroy(_Bomb.gameObject);
			_Mode = 4;
			_Count = 0;
		}
	}

	/// <summary>
	/// Fades the finger over 60 frames, then the text and arrow over the next 60, and destroys the
	/// object at frame 120 along with its children.
	/// </summary>
	void pattern4 () {
		_Count++;
		if (_Count <= 60) {
			_Finger[0].renderer.material.color = new Color (1, 1, 1, 1-(_Count / 60f));
			_Finger[1].renderer.material.color = new Color (1, 1, 1, 0);
		}
		if (_Count > 60) {
			_String.renderer.material.color = new Color (1, 1, 1, 1-((_Count - 60) / 60f));
			_Allow.renderer.material.color = new Color (1, 1, 1, 1-((_Count - 60) / 60f));
		}
		
		if (_Count >= 120) {
			Destroy(gameObject);
		}
	}
}
