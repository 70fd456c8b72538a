using UnityEngine;
public class piyo_timer : MonoBehaviour {

	int startCount = 0;
	public int count=0;
	
	// Use this for initialization
	void Start () {
		startCount = GameObject.Find("dropPiyo").GetComponent<drop_piyo>().GetCount;

	}

	// Update is called once per frame
	void Update () {
		count = GameObject.Find("dropPiyo").GetComponent<drop_piyo>().GetCount;

		if(count-startCount>=5){
			Destroy(gameObject);
		}
		if(transform.position.y<-20f){
			Destroy(gameObject);
		}
		
	}
}
