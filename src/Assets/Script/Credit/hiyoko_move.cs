/*
 * Starts the object above the top of the screen at a quarter of its width, spinning. While it
 * touches a collider and endflag is unset, it is pushed right and slightly up until it passes
 * three quarters of the width; then it stops and sets Startflag. After endflag, it rolls right at
 * speed 4.
 */
using UnityEngine;
public class hiyoko_move : MonoBehaviour {
	Vector3 vec;
	float stopPosition;

	// Use this for initialization
	void Start () {
		vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.25f,Screen.height*1.15f,30));
		transform.position = vec;
		stopPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.75f,0,0)).x ;//0には何が入ってもよきかな
		rigidbody2D.angularVelocity=-181.2482f;	//待機状態で回転少し回転させる。
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnCollisionStay2D(Collision2D coll){
		if (GameObject.Find ("GameObject").GetComponent<InstantiateSign> ().endflag == false) {
			
			if (transform.position.x > stopPosition) {
				rigidbody2D.velocity	=	new Vector3(0,0,0);
				rigidbody2D.angularVelocity=-181.2482f;	//回転力　増やしたら回り方増す。　回転させるならば仮初期化
				GameObject.Find ("GameObject").GetComponent<InstantiateSign> ().Startflag = true;
			}else{
				rigidbody2D.velocity = new Vector3(4,1,0);
			}
		}else{
			rigidbody2D.velocity = new Vector3(4,0,0);
		}
	}
}
