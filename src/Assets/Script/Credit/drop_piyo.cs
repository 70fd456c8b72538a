/*
 * Each left mouse click spawns target at the clicked point, 20 units in front of the camera, and
 * adds one to the click count exposed through GetCount.
 */
using UnityEngine;
public class drop_piyo : MonoBehaviour {
	int count=0;

	public GameObject target;
	
	public int GetCount{get {return count;	}}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			
			Vector3 screenPosition = Input.mousePosition;

			screenPosition.z = 20;
			Vector3 worldPosition = Camera.main.ScreenToWorldPoint(screenPosition);
			
			Instantiate (target,worldPosition,Quaternion.identity);
			count++;
		}
	}
}
