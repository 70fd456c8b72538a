/*
 * Spins the object slowly about its y axis while InstantiateSign.Startflag is true and holds it
 * still otherwise. Escape returns to the title scene through C_StatusManager.
 */
using UnityEngine;
public class haikei_move : MonoBehaviour {
	private GameObject _CreditScript;
	private C_StatusManager _CSM; //CreditSceneでしか使わない
	// Use this for initialization
	void Start () {
		_CreditScript=GameObject.Find("GameObject");
		if(_CreditScript!=null){
			_CSM=_CreditScript.GetComponent<C_StatusManager>();
		}
		if(_CSM==null){
			Debug.Log ("ERROR!!");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey(KeyCode.Escape)) {
			_CSM._GoTitle();
		}
		if (GameObject.Find ("GameObject").GetComponent<InstantiateSign> ().Startflag == false) {
			transform.rigidbody.angularVelocity = new Vector3(0,0,0);
		} else{
			transform.rigidbody.angularVelocity = new Vector3(0,0.2f,0);
		}
	}

}
