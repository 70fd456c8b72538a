using UnityEngine;
public class fallFloor : MonoBehaviour {
	GameObject[] floor;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter2D(Collider2D coll){
		// Touching a floor or wall turns this collider into a trigger so it passes through.
		if(coll.gameObject.tag=="FloorsAndWalls"){
			gameObject.collider2D.isTrigger = true;
			Debug.Log("AA");
		}
	}
}
