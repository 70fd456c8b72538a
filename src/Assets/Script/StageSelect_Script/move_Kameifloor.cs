/*
 * Moves a floor back and forth at Speed along y (Tate) or x, between its start position and limit
 * beyond it. Movement pauses while StageObjectScript's _idou_e or _idou_s is set; otherwise the
 * other axis is pinned to its start value each frame. Direction flips at either bound, or when the
 * position history shows the floor moving against its set direction, such as when it is pushed
 * back.
 */
using UnityEngine;
public class move_Kameifloor : MonoBehaviour {

	public float Speed=2;
	Vector2 velo;
	float x;

	Vector3[] moveJudge=new Vector3[10];
	public bool Tate=true;
	public float limit=5;

	bool up=true;
	private Vector3 Positions;
	int frameCount;
	int stopCount;

	bool moving;

	private GameObject _StageObjects;
	private StageObjectScript _SOS;
	
	// Use this for initialization
	void Start () {
		_StageObjects=GameObject.Find("StageObjects");
		
		if(_StageObjects!=null){
			_SOS=_StageObjects.GetComponent<StageObjectScript>();
		}
		Positions = transform.localPosition;
		if (Tate) {
			velo = Vector2.up;
		} else {
			velo = Vector2.right;
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(GameObject.Find("StageObjects").GetComponent<StageObjectScript>()._idou_e||GameObject.Find("StageObjects").GetComponent<StageObjectScript>()._idou_s){
			moving=false;
		}else{
			moving=true;
		}
		
		if(moving){
			if(Tate){
				transform.localPosition = new Vector3(Positions.x,transform.localPosition.y,transform.localPosition.z);
			}else{
				transform.localPosition = new Vector3(transform.localPosition.x,Positions.y,transform.localPosition.z);
			}
		}

		if(moving){
			
			// Shifts the last ten world positions along one slot; slot 0 is the newest and slot 9
			// is nine frames old.
			for (int i=9;i>0;i--) {
				moveJudge[i]=moveJudge[i-1];
			}
			moveJudge[0]=transform.position;
	
			if (Tate) {
				// The history is compared only once every 11 frames, because frameCount restarts
				// at 0 after each check.
				if (frameCount>10) {
					if(up){
						if(moveJudge[0].y<moveJudge[9].y){
							up=false;
							stopCount++;
						}
					}else {
						if(moveJudge[0].y>moveJudge[9].y){
							up=true;
							stopCount++;
						}
					}
					frameCount=0;
				}
			

				if(transform.position.y>Positions.y+limit){
					up=false;
					frameCount=0;
				}
				if(transform.position.y<Positions.y){
					up=true;
					frameCount=0;
				}
			}else{
				if (frameCount>10) {
					if(up){
						if(moveJudge[0].x<moveJudge[9].x){
							up=false;
							stopCount++;
						}
					}else {
						if(moveJudge[0].x>moveJudge[9].x){
							up=true;
							stopCount++;
						}
					}
					frameCount=0;
				}
			
				
				if(transform.position.x>Positions.x+limit){
					up=false;
					frameCount=0;
				}
				if(transform.position.x<Positions.x){
					up=true;
					frameCount=0;
				}
			}
			
			// Velocity is set from up on every frame, so a flip takes effect at once.
			if(up){
				rigidbody2D.velocity = velo*Speed;
			}else{
				rigidbody2D.velocity =-velo*Speed;
			}
			
			frameCount++;
		}
	}
}
