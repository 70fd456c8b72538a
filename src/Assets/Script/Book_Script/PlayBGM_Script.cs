/*
 * Keeps one object named "BGM" and one named "SE" in the scene, cloning the prefabs when they are
 * missing. Music is spawned only while the "BGM" preference is 0. An existing BGM whose Status
 * differs from Status1 is replaced by a fresh clone.
 */
using UnityEngine;
public class PlayBGM_Script : MonoBehaviour {
	public Transform BGM;
	public Transform SE;
	public int Status1;
	private int Status2;
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("BGM")==0){
			PlayBGM ();
		}
		
		if(GameObject.Find("SE")==null){
			Transform SE_Clone=Instantiate (SE)as Transform;
			SE_Clone.name = "SE";
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(GameObject.Find("BGM")==null&&PlayerPrefs.GetInt("BGM")==0){
			PlayBGM ();
		}
		
	}
	
	private void PlayBGM(){
		
		if(GameObject.Find("BGM")==null){
			Transform BGM_Clone=Instantiate (BGM)as Transform;
			BGM_Clone.name = "BGM";
		}else{
			Status2=GameObject.Find("BGM").GetComponent<BGM_Script>().Status;
			if(Status1!=Status2){
				Destroy (GameObject.Find("BGM"));
				Transform BGM_Clone=Instantiate (BGM)as Transform;
				BGM_Clone.name = "BGM";
			}
		}
		// The spawner removes itself once the music is set up, so Update stops polling.
		Destroy (gameObject);
	}
}
