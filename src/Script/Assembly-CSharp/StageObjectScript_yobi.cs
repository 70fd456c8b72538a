/*
 * Slides a stage in or out along the chosen direction flags, using the StageNum object's scale to
 * share state. x holds the stage number, and a z above 10 asks for a slide-in. Speed is the
 * distance moved each frame.
 */
using UnityEngine;

public class StageObjectScript_yobi : MonoBehaviour {

	bool idou_e=false;
	bool idou_s=false;
	public int StageNum=1;
	// Use this for initialization
	void Start () {

		if(GameObject.Find ("StageNum")!=null){
			StageNum=(int)GameObject.Find ("StageNum").transform.localScale.x;
			if((int)GameObject.Find ("StageNum").transform.localScale.z>10){
				// The start point is the screen centre moved one screen against the travel
				// direction, so the stage enters from off-screen.
				Vector3 vec=new Vector3(Screen.width/2,Screen.height/2);
				if(up){
					vec+=new Vector3(0,-Screen.height);
				}
				if(down){
					vec+=new Vector3(0,Screen.height);
				}
				if(right){
					vec+=new Vector3(-Screen.width,0);
				}
				if(left){
					vec+=new Vector3(Screen.width,0);
				}
				
				vec = Camera.main.ScreenToWorldPoint(vec);
				vec.z=0;
				transform.position=vec;
				idou_s=true;
			}
		}

	}
	
	// Update is called once per frame
	void Update () {
		// Once StageNum's x differs from the value read in Start, the stage begins leaving for
		// good.
		if(!idou_e&&GameObject.Find ("StageNum")!=null){
			if(StageNum!=(int)GameObject.Find ("StageNum").transform.localScale.x){
				idou_e=true;
			}
		}
		if(idou_e||idou_s){
			Vector3 vec=Vector3.zero;
			if(up){
				vec+=Vector3.up*Speed;
			}
			if(down){
				vec+=Vector3.down*Speed;
			}
			if(left){
				vec+=Vector3.left*Speed;
			}
			if(right){
				vec+=Vector3.right*Speed;
			}
			transform.Translate(vec);
			if(idou_e&&!gamennai()){
				Destroy (gameObject);
			}
			if(idou_s){
				// On arrival within one step of the origin, the stage snaps to it and sets z to 1,
				// which stops later stages from sliding in.
				if(Vector3.Distance(Vector3.zero,transform.position)<=Speed){
					transform.position=Vector3.zero;
					Vector3 stage_v=GameObject.Find ("StageNum").transform.localScale;
					stage_v.z=1;
					GameObject.Find ("StageNum").transform.localScale=stage_v;
					idou_s=false;
				}
			}
		}

		
	}
	/// <summary>
	/// Returns false once either coordinate is more than twice the corner's world extent, which
	/// lets a leaving stage be destroyed.
	/// </summary>
	bool gamennai(){
		
		Vector3 vec=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,Screen.height,0));
		float x =Mathf.Abs(vec.x);
		float y=Mathf.Abs(vec.y);
		
		if(Mathf.Abs(transform.position.x)>2*x||Mathf.Abs(transform.position.y)>2*y){
			return false;
		}
		
		return true;
	}
	public bool left=true;
	public bool right=false;
	public bool up=false;
	public bool down=false;
	public float Speed=0.5f;
}
