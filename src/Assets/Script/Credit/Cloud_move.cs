/*
 * Drifts a cloud left by a random amount each frame. Until the "BackGround" object's
 * BackGroundScript reports _ChileSign, the cloud waits; if that object or script is missing, it
 * destroys itself. Leaving the view sends it back to its last start point at a higher speed.
 */
using UnityEngine;
public class Cloud_move : MonoBehaviour {
	Vector3 _vec;
	float _speedx;
	bool _syokika=false;
	private GameObject _BackGround;
	private BackGroundScript _BGS;
	// Use this for initialization
	void Start () {
		_vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,Screen.height,0));
		_vec.z=99;
		_speedx =	Random.Range(0.005f,0.015f);
		transform.position = _vec;
	}
	
	// Update is called once per frame
	void Update () {
		if (_syokika == false) {
			_BackGround=GameObject.Find("BackGround");
			
			if(_BackGround!=null){
				_BGS=_BackGround.GetComponent<BackGroundScript>();
			}
			if(_BGS==null){
				Destroy (gameObject);
			}else if(_BGS._ChileSign==true){
				syokika();
			}
		} else{
			this.transform.Translate(new Vector3(-_speedx,0,0));
		}
	}
	
	private void syokika(){
		_speedx = Random.Range(2,3);
		float hight = Random.Range(0.7f,1f);
		float width = Random.Range (1.2f, 1.5f);
		// A width factor of 1.2 to 1.5 and a height factor of 0.7 to 1.0 place the spawn just past
		// the right edge, in the upper part of the screen.
		_vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*width,Screen.height*hight,0));
		_vec.z=99;
		_speedx =	Random.Range(0.005f,0.015f);
		transform.position = _vec;
		_syokika=true;
	}
	
	void OnBecameInvisible() {
		_vec.z=99;
		_speedx =	Random.Range(0.02f,0.05f);
		transform.position = _vec;
	}
}
