/*
 * Spawns two lists of credit plates once InstantiateSign.Startflag turns true: role plates from
 * the right of the screen and name plates from below it. The first pair spawns together, and each
 * later plate spawns when Make_Yakusyoku or Make_Human is called. When both lists are used up,
 * endflag is set after five seconds.
 */
using UnityEngine;
using System.Collections;
public class MakeStr : MonoBehaviour {
	public GameObject[] yakusyoku;
	public GameObject[] human;
	bool start=false;
	Vector3 yakusyokuVec;
	Vector3 humanVec;
	int yakusyokuCount=0;
	int humanCount=0;
	int firstMake=0;
	// Use this for initialization
	void Start () {
		// Screen point (1.25 w, 0.75 h) lies right of the view and (0.5 w, -0.25 h) below it, both
		// at depth 20.
		yakusyokuVec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*1.25f,Screen.height*0.75f,20));
		humanVec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width/2f,Screen.height*-0.25f,20));
	}
	
	// Update is called once per frame
	void Update () {
		start=GameObject.Find("GameObject").GetComponent<InstantiateSign>().Startflag;
		//生成タイミング調整場所
		if (start==true&&firstMake==0) {
			Instantiate(yakusyoku[yakusyokuCount],yakusyokuVec,Quaternion.identity);
			yakusyokuCount++;
			Instantiate(human[humanCount],humanVec,Quaternion.identity);
			humanCount++;
			firstMake++;
		}
		
		if(yakusyokuCount>=yakusyoku.Length && humanCount>=human.Length){
			StartCoroutine(StopAndGo(5f));	//どの位置で生成を止めるかやつ
		}
	}
	public void Make_Yakusyoku(){
		//↓制限以内なら生成
		if(yakusyokuCount<yakusyoku.Length){
			Instantiate(yakusyoku[yakusyokuCount],yakusyokuVec,Quaternion.identity);
			yakusyokuCount++;
		}
	}
	public void Make_Human(){
		if(humanCount<human.Length){
			Instantiate(human[humanCount],humanVec,Quaternion.identity);
			humanCount++;
		}
	}

	IEnumerator StopAndGo(float time){
		
		yield return new WaitForSeconds(time);	//↓ここをいじることで目的の位置で生成された文字プレートが止まるかも。
		GameObject.Find("GameObject").GetComponent<InstantiateSign>().endflag=true;
	}
	

}
