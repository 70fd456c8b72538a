/*
 * Moves a balloon that drifts up and to the left from a random point along the bottom of the
 * screen. It waits until the persistent "BackGround" object reports _ChileSign, then syokika picks
 * the start point and speed. Each time the balloon leaves every camera's view, it returns to that
 * start point with a slower random speed.
 */
using UnityEngine;

public class Fusen_move : MonoBehaviour {

	Vector3 vec;
	float speedx;
	float speedy;
	bool _syokika;
	private GameObject _BackGround;
	private BackGroundScript _BGS;

//ランダムで動かす/*クリア画面の風船を横に

	// Use this for initialization
	void Start () {
		// The start point has an x between 0.3 and 1.2 screen widths at the bottom edge, placed at
		// depth 98.
		vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*Random.Range(0.3f,1.2f), 0, 0)); 
		vec.z = 98;
		this.transform.position=vec;
	}
	
	// Update is called once per frame
	void Update () {

		if(_syokika == false){
			_BackGround = GameObject.Find("BackGround");
			if (_BackGround != null) {
				_BGS = _BackGround.GetComponent<BackGroundScript>();
			}
			if (_BGS == null) {
				Destroy(this.gameObject);
			}else if(_BGS._ChileSign == true)
				syokika();
		}else{
			this.transform.Translate (new Vector3(speedx,speedy,0));
		}
	}

	void syokika(){
		vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*Random.Range(0.3f,1.2f), 0, 0)); 
		speedx = Random.Range(-0.02f,-0.01f);
		speedy = Random.Range(0.02f,0.03f);
		vec.z = 98;
		this.transform.position=vec;
		_syokika = true;
	}

	void OnBecameInvisible(){
		speedx = Random.Range(-0.01f,-0.005f);
		speedy = Random.Range(0.01f,0.02f);
		this.transform.position=vec;
	}
}
