/*
 * Every _OccurSecond seconds of play, freezes time, attaches MainBall to StageObjects and turns
 * that stage about the z axis until it reaches 180 or 360 degrees, then restores time and releases
 * the ball. Rotations alternate between stopping at 180 and at 360.
 */
using UnityEngine;

public class KaitenScript : MonoBehaviour {

	GameObject _StageObjects;
	GameObject _MainBall;
	int _euler;
	bool _kaiten=false;
	float _Count=0;
	public float _OccurSecond=3f;
	// Use this for initialization
	void Start () {
		_StageObjects=GameObject.Find("StageObjects");
		_MainBall=GameObject.Find("MainBall");
		
	}
	
	// Update is called once per frame
	void Update () {
		// Both objects are looked up again here while missing, because they may not exist yet when
		// Start runs.
		if(_StageObjects==null){
			_StageObjects=GameObject.Find("StageObjects");
		}
		if(_MainBall==null){
			_MainBall=GameObject.Find("MainBall");
		}
		if(!_kaiten){
			_Count+=Time.deltaTime;
			if(_Count>=_OccurSecond){
				_Count=0;
				_kaiten=true;
				Time.timeScale=0;
				_MainBall.transform.parent=_StageObjects.transform;
				
			}
		}else if(_kaiten){
			// Advances per frame, not by deltaTime, which is zero while timeScale is 0; 90 frames
			// reach 180. The equality checks below need 2 to divide 180 exactly.
			_euler+=2;
			_StageObjects.transform.eulerAngles=new Vector3(0,0,_euler);
			if(_euler==180){
				_kaiten=false;
				Time.timeScale=1;
				_MainBall.transform.parent=null;
			}else if(_euler==360||_euler==0){
				_kaiten=false;
				Time.timeScale=1;
				_euler=0;
				_MainBall.transform.parent=null;
				
			}
		}
	
	}
}
