/*
 * Opens an external web page in the browser when this object is tapped.
 */
using UnityEngine;

public class TestBanner : MonoBehaviour {

	void OnMouseUpAsButton() {
		Application.OpenURL ("http://studio.example");
	}
}
