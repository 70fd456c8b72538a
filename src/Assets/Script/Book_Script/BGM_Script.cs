using UnityEngine;
public class BGM_Script : MonoBehaviour {
	public int Status;
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		// A BGM pref of 1 mutes the music; any other value plays at full volume.
		if(PlayerPrefs.GetInt("BGM")==1){
			this.GetComponent<AudioSource>().volume=0;
		}else{
			this.GetComponent<AudioSource>().volume=1.0f;
		}
	}
}
