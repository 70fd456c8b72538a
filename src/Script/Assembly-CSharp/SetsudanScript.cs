/*
 * After a delay of (ChildNum-1)*2+2 fixed steps, shrinks by 0.03 each step, in both axes if Circle
 * and otherwise in y only. It destroys itself at zero height, and also its parent if it is the
 * last child. For example, ChildNum 3 starts shrinking at step 7.
 */
using UnityEngine;

public class SetsudanScript : MonoBehaviour {
	public bool isLastChild;
	int count=0;
	public int ChildNum;
	public bool Circle;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void FixedUpdate(){
		count++;
		float shrinkStep=0.03f;
		
		if(count>(ChildNum-1)*2+2){
			Vector3 vec = transform.localScale;
			if(Circle){
				vec-=new Vector3(shrinkStep,shrinkStep,0);
			}else{
				vec.y-=shrinkStep;
			}
			
			
			
			transform.localScale=vec;
				if(vec.y<=0){
					if(isLastChild){
						Destroy (transform.parent.gameObject);
					}
					Destroy(this.gameObject);
					
				}
			
		}
		
	}
	void OnDestroy(){
		// Destroys the per-instance material copy that reading renderer.material creates.
		Destroy(renderer.material);
	}
}
