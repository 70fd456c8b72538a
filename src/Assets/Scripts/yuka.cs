/*
 * Counts HyperResult-tagged trigger entries. The first two reverse a ball at half speed, and from
 * the third on the ball is frozen as kinematic and _DisplayBalls is set. Destroys itself once the
 * stage-end flag clears.
 */
using UnityEngine;

public class yuka : MonoBehaviour {
	private int count = 0;
	
	//0:笑顔、1:泣き、2:通常
	public Transform _Piyo_smile;
	public Transform _Piyo_crying;
	public Transform _Piyo_normal;
	
	public bool _DisplayBalls;
	
	private GameObject _GameScript;
	private G_StatusManager _GSM;
	
	// Use this for initialization
	void Start () {
		_GameScript = GameObject.Find ("GameScript");
		
		if (_GameScript != null) {
			_GSM = _GameScript.GetComponent <G_StatusManager>();						
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
		if(!(_GSM._StageEnd)){
			Destroy(gameObject);
		}
	}
	
	 void OnTriggerEnter2D (Collider2D other) {
		if(other.CompareTag("HyperResult")){
			count++;
			if(count >= 3){
				other.rigidbody2D.isKinematic = true;
				_DisplayBalls = true;
			}else{
				other.rigidbody2D.velocity *= -0.5f;
			}
		}
	}
}
