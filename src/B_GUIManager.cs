/*
 * Sets up the ball-select screen by showing a title chosen by the saved language and a back panel
 * scaled to the camera view. It also keeps a horizontal offset _x with a mode: 0 at x = 0, 1 at -2
 * * vec.x, and 2 while _Kyousei moves it.
 */
using UnityEngine;

public class B_GUIManager : MonoBehaviour {

	public Transform _GUIBack;

	public int _Mode;
	public bool _Kyousei;
	public float _Kyousei_from;
	public float _Kyousei_to;
	private int _kyouseiCount;
	public float _x;
	public bool _beforeDecide = true;
	public Transform[] _StringBallSelect = new Transform[11];
	
	private Vector3 vec;
	
	// Use this for initialization
	void Start () {
		
		vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));

		// An out-of-range saved language falls back to 0, so the index into the 11-entry
		// _StringBallSelect stays within 0..10.
		if(PlayerPrefs.GetInt("Setting_Language") >= 11 || PlayerPrefs.GetInt("Setting_Language") < 0)
			PlayerPrefs.SetInt("Setting_Language",0);
		//文字の管理
		Transform TypeBall = Instantiate(_StringBallSelect[PlayerPrefs.GetInt("Setting_Language")]) as Transform;
		TypeBall.position = new Vector3(0, vec.y*3/4,0);

		//阻止の管理
		Transform GUIBack = Instantiate(_GUIBack) as Transform;
		GUIBack.localScale *= Mathf.Abs(vec.y/3);
		GUIBack.position = new Vector3(-vec.x+Mathf.Abs(vec.y/6) ,Mathf.Abs(vec.y*5/6) ,-5);

		if (PlayerPrefs.GetInt("BallNum") <= 3) {
			_x = 0;
			_Mode = 0;
		} else {
			_x = -vec.x*2;
			_Mode = 1;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (_Kyousei == true) {
			kyousei_syori();
		}
	}

	void kyousei_syori(){
		_Mode = 2;
		_kyouseiCount++;
		// The division uses 30.0f so it stays fractional; for example, frame 15 gives t = 0.5, the
		// midpoint. After frame 30 the mode becomes 1 for a leftward move and 0 otherwise.
		_x = Mathf.Lerp (_Kyousei_from, _Kyousei_to, _kyouseiCount / 30.0f);
		if (_kyouseiCount >= 30) {
			_kyouseiCount = 0;
			_Kyousei = false;

			if(_Kyousei_from > _Kyousei_to){
				_Mode = 1;
			}
			else{
				_Mode = 0;
			}
		}
	}
}
