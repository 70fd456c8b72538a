/*
 * Moves one credit plate: a role plate (yakusyoukuFlag) slides left, and a name plate rises. The
 * plate runs at firstSpeed to stopPosition, holds there, then goes on at secondSpeed. A name plate
 * resumes after two seconds and then sets go_yakusyoku, which releases the waiting role plate.
 * When a plate leaves the screen (x below -24, or y above 18), it asks MakeStr for the next plate
 * of its kind and destroys itself.
 */
using UnityEngine;
using System.Collections;
public class MoveStr2 : MonoBehaviour {
	public float firstSpeed;
	public float secondSpeed;
	public bool yakusyoukuFlag;
	public float stopSecond;
	private Vector3 yakusyokuPosition;
	private Vector3 stopPosition=Vector3.zero;
	private int stopCount=0;
	
	bool GoSign;
	// Update is called once per frame
	void Update () {
		GoSign=GameObject.Find("GameObject").GetComponent<InstantiateSign>().go_yakusyoku;
		if (yakusyoukuFlag) {
			if(transform.position.x<-24){
				GameObject.Find("GameObject").GetComponent<MakeStr>().Make_Yakusyoku();
				GameObject.Find("GameObject").GetComponent<InstantiateSign>().go_yakusyoku=false;
				Destroy(gameObject);
			}
			//↓ストップする時 一度止まった後に速さをいじってもスピードは上がらない。
			if(Mathf.Abs(transform.position.x-stopPosition.x) < 0.5f&&stopCount<1){	//↑止まるオブジェクトのPositionを設定したらその位置からの誤差数字を変更。
				transform.position = new Vector3(stopPosition.x,transform.position.y,transform.position.z);
				stopCount++;
			}
			
			// For role plates x is negated, because x falls toward the stop point. With the stop
			// at 0: x = 10 gives -10, case 0; snapped to 0 gives case 1; x = -3 gives 3, case 2.
			switch (SwitchValue(transform.position.x*-1,stopPosition.x)){
			case 0://開始からストップ
				transform.rigidbody2D.velocity = new Vector3(-1,0,0)*firstSpeed;
				break;
			case 1://ちょうどストップ
				transform.rigidbody2D.velocity = new Vector3(-1,0,0)*0;	
				// Without go_yakusyoku the plate stays stopped; once it is set, the plate leaves
				// at secondSpeed.
				if(GoSign==true){
					transform.rigidbody2D.velocity = new Vector3(-1,0,0)*secondSpeed;
					stopCount++;
				}
				break;
			case 2://ストップからゴール
				transform.rigidbody2D.velocity = new Vector3(-1,0,0)*secondSpeed;
				break;
			}
			
		} else {
			if(transform.position.y>18){
				GameObject.Find("GameObject").GetComponent<MakeStr>().Make_Human();
				Destroy(gameObject);
			}
			//↓ストップゴール
			if(Mathf.Abs(transform.position.y-stopPosition.y) < 0.5f&&stopCount<2)
			{
				transform.position = new Vector3(transform.position.x,stopPosition.y,transform.position.z);
				transform.rigidbody2D.velocity = new Vector3(0,1,0)*0;
			}
			switch (SwitchValue(transform.position.y,stopPosition.y)){
			case 0:
				transform.rigidbody2D.velocity = new Vector3(0,1,0)*firstSpeed;
				break;
			case 1:
				transform.rigidbody2D.velocity = new Vector3(0,1,0)*0;
				// Only the first stopped frame starts the two-second resume. Later frames keep
				// counting, so the snap above (stopCount < 2) no longer holds the plate in place.
				if(stopCount<1) StartCoroutine(StopAndGo(2f));
				stopCount++;
				break;
			case 2:
				transform.rigidbody2D.velocity = new Vector3(0,1,0)*secondSpeed;
				break;
			}
			
		}
	}
	
	/// <summary>
	/// Returns 0 before the stop point, 1 exactly at it and 2 past it.
	/// </summary>
	private int SwitchValue(double position_value,double StopPosition_value){
		if (position_value < StopPosition_value) {
			return 0;
		}else if (position_value == StopPosition_value) {
			return 1;
		}else if (position_value > StopPosition_value) {
			return 2;
		}
		return 3;
	}
	
	IEnumerator StopAndGo(float waitTime){
		if(yakusyoukuFlag){
			yield return new WaitForSeconds(waitTime);
			transform.rigidbody2D.velocity = new Vector3(-1,0,0)*secondSpeed;
		}else{
			yield return new WaitForSeconds(waitTime);
			transform.rigidbody2D.velocity = new Vector3(0,1,0)*secondSpeed;
			GameObject.Find("GameObject").GetComponent<InstantiateSign>().go_yakusyoku=true;
		}
	}

}
