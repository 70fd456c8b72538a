using UnityEngine;

public class rollingFloor : MonoBehaviour {
	Vector3 Positions;
	public float rad=1f;
	bool kaiten;

	// Use this for initialization
	void Start () {
		Positions=transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Rotates rad degrees per frame only while the stage is not sliding, resetting to its
		// starting position each frame.
		if(GameObject.Find("StageObjects").GetComponent<StageObjectScript>()._idou_e||GameObject.Find("StageObjects").GetComponent<StageObjectScript>()._idou_s){
			kaiten=false;
		}else{
			kaiten=true;
		}
		if(kaiten){
			transform.Rotate(0, 0, rad);
			transform.position=Positions;
		}
	}
}
