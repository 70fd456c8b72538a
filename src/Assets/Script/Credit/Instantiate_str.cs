/*
 * Spawns a sequence of credit prefabs at a point off the right side of the screen. The first
 * appears after a two-second delay, and each later one when instantiate is called with its index.
 */
using UnityEngine;
using System.Collections;

public class Instantiate_str : MonoBehaviour {
	Vector3 vec;
	float stopPosition;
	public Transform[] obj;
	
	// Use this for initialization
	IEnumerator Start () {
		yield return StartCoroutine("Wait",2);
		vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*1.25f,Screen.height*0.75f,20));	//生成位置を任意で変更できるよ。
		Instantiate(obj[0],vec,Quaternion.identity);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void instantiate(int count){
		if (count < obj.Length) {
			Instantiate(obj[count],vec,Quaternion.identity);
		}else{
			// Past the last prefab, the shared InstantiateSign flags mark the sequence as ended.
			GameObject.Find("GameObject").GetComponent<InstantiateSign>().endflag=true;
			GameObject.Find("GameObject").GetComponent<InstantiateSign>().Startflag=false;
		}
	}
	
	IEnumerator Wait(float waitTime){
		yield return new WaitForSeconds(waitTime);
	}
}
