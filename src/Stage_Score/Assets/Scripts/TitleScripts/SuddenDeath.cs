using UnityEngine;

public class SuddenDeath : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Removes its object on its first Start, so whatever carries it never outlives that frame.
		Destroy (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
