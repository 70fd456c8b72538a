/*
 * Spawns the ball chosen by the saved BallNum at this object's position once G_StatusManager
 * reports _StageStart, names it "MainBall", and then disables this script so the spawn happens
 * only once.
 */
using UnityEngine;

public class StartPositionScript : MonoBehaviour {

	private GameObject _GameScript;
	private G_StatusManager _GSM;

	public Transform[] _Ball = new Transform[10];
	private Transform MainBall;
	
	// Use this for initialization
	void Start () {
		
		_GameScript = GameObject.Find("GameScript");
		if (_GameScript != null) {
			_GSM = _GameScript.GetComponent<G_StatusManager>();
		}
		if (_GSM == null) {
			Debug.Log("ERROR!!");
			Destroy(this.gameObject);
		}
		// A BallNum of 0 or less becomes 1, so the ball index BallNum - 1 is never negative.
		if (PlayerPrefs.GetInt ("BallNum") <= 0) {
						PlayerPrefs.SetInt ("BallNum", 1);
				}
	}
	
	// Update is called once per frame
	void Update () {
		if (_GSM._StageStart == true) {
						MainBall = Instantiate (_Ball [PlayerPrefs.GetInt ("BallNum") - 1]) as Transform;
						MainBall.position = this.transform.position;
						MainBall.name = "MainBall";
						GetComponent<StartPositionScript> ().enabled = false;
				}
	}
}
