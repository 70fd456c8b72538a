using UnityEngine;
public class piyo_timer : MonoBehaviour {

	int count2 = 0;
	public int count=0;
	
	// Use this for initialization
	void Start () {
		count2 = GameObject.Find("dropPiyo").GetComponent<drop_piyo>().GetCount;

	}

	// Update is called once per frame
	void Update () {
		count = GameObject.Find("dropPiyo").GetComponent<drop_piyo>().GetCount;

		if(count-count2>=5){
			Destroy(gameObject);
		}
		if(transform.position.y<-20f){
			Destroy(gameObject);
		}
		
	}
}
