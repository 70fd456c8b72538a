/*
 * Runs exits from the ball-select scene to the StageSelect scene and a popup for it. Start clamps
 * the saved BallNum to 1..6. Pressing Escape leaves at once. When _beforeDecide on the
 * B_GUIManager of "BallSelectScript" turns false, an 80-frame countdown starts and then leaves.
 * Leaving goes through FadeManager when one exists and skips the load while it is fading;
 * otherwise the scene loads directly.
 */
using UnityEngine;

public class B_StatusManager : MonoBehaviour {

	private GameObject _BallSelectScript;
	private B_GUIManager _BGM;

	private Transform _popup;
	public bool _DisplayPopUp;
	public int _popupAnswer;
	private GameObject _SE;

	public int _EndCount;

	// Use this for initialization
	void Start () {
	
		_BallSelectScript = GameObject.Find("BallSelectScript");
		if (_BallSelectScript != null) {
						_BGM = _BallSelectScript.GetComponent<B_GUIManager> ();
				}

		if (PlayerPrefs.GetInt ("BallNum") <= 0) {
						PlayerPrefs.SetInt ("BallNum", 1);
				} else if(PlayerPrefs.GetInt("BallNum") > 6) {
						PlayerPrefs.SetInt ("BallNum", 6);
				}
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKey (KeyCode.Escape)) {

			if(GameObject.Find("FadeManager") != null){
				if(GameObject.Find("FadeManager").GetComponent<FadeManager>()._isFading != true){
					_PlaySE(2);
					_GoStageSelect();
				}
			}else{
				_GoStageSelect(); 
			}
		}

		//プレイヤーの意思に応じてシーンから離れる
		if (_BGM._beforeDecide == false && _EndCount == 0) {
			// The countdown is armed only when _EndCount is 0, so it is not restarted every frame
			// while _beforeDecide stays false.
			_EndCount = 80;
		}

		// Starting from 80, the scene change happens on the 80th decrement, counting the frame
		// that armed it.
		if (_EndCount != 0) {
			_EndCount--;

			if(_EndCount == 0)
				_GoStageSelect();
		}

	}
	public void _PlaySE(int num){
		// The "SE" object is looked up once and cached; if none exists, no sound plays.
		if(_SE == null){
			_SE = GameObject.Find ("SE");
		}
		if (_SE != null) {
			_SE.GetComponent<PlaySE>().Play_SE(num);
		}

	}
	public void _GoStageSelect(){
		if(GameObject.Find("FadeManager")!= null){
			if(GameObject.Find("FadeManager").GetComponent<FadeManager>()._isFading != true){
				SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("StageSelect",0.1f);
			}
		}else{
			Application.LoadLevel("StageSelect");
		}
	}


		/// <summary>
		/// Spawns the popup prefab from Resources, then tells it what kind it is and that it was
		/// opened from ball select.
		/// </summary>
		public void MakePopUp(int Kind){
				_DisplayPopUp = true;
		Transform obj = (Transform)Resources.Load ("Popup/popup", typeof(Transform));
				_popup = Instantiate (obj) as Transform;
				_popup.GetComponent<PopUpScript> ()._Kind = Kind;
		_popup.GetComponent<PopUpScript> ()._isinBallSelect = true;
		}

		/// <summary>
		/// Each answer is handed out once: a nonzero value is cleared as it is returned, so calling
		/// again gives 0 until the popup sets a new one.
		/// </summary>
		public int GetPopUpAnswer(){
				int result = 0;
				result = _popupAnswer;
				if (result != 0) {
						_popupAnswer = 0;
				}
				return result;
		}
}
