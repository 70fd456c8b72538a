/*
 * Builds a world-hyphen-stage label from G_StatusManager on GameScript. The world digit goes at
 * local x 0, the hyphen at 1 and the stage digit at 2, all at y 0.1. If GameScript or its status
 * manager is missing, the object removes itself.
 */
using UnityEngine;

public class WorldNum : MonoBehaviour {
	
	public Transform num_0;
	public Transform num_1;
	public Transform num_2;
	public Transform num_3;
	public Transform num_4;
	public Transform num_5;
	public Transform num_6;
	public Transform num_7;
	public Transform num_8;
	public Transform num_9;
	public Transform num_10;
	
	public Transform num_hyphen;
	private int setStageNum;
	
	private GameObject _GameScript;
	private G_StatusManager _GSM;
	
	
	// Use this for initialization
	void Start () {
		_GameScript = GameObject.Find ("GameScript");
		
		if (_GameScript != null) {
			_GSM = _GameScript.GetComponent <G_StatusManager>();						
		}
		
		if(_GSM == null){
			// Destroy takes effect later, so return stops the layout code running this frame.
			Destroy(gameObject);
			return;
		}
		
		Vector3 _vec = new Vector3(0,0.1f,0);
		putNumStage(_GSM._WorldNum, _vec);
		
		Transform tran_hyphen =Instantiate(num_hyphen) as Transform;
		tran_hyphen.parent = this.transform; //エディタ上に子要素を入れたい場合、親を継承してからローカルで配置
		tran_hyphen.localPosition = new Vector3(1,0.1f,0);
		
		_vec = new Vector3(2,0.1f,0);
		putNumStage(_GSM._StageNum, _vec);
	}
	
	void putNumStage(int num, Vector3 vec){
		
		Transform tran_number;
		
		// Values 0 to 9 map to num_0 through num_9; any other value, including negatives and 10 or
		// more, uses num_10.
		if(num == 0){
			tran_number =Instantiate(num_0) as Transform;
		}else if(num ==1){
			tran_number =Instantiate(num_1) as Transform;
		}else if(num ==2){
			tran_number =Instantiate(num_2) as Transform;
		}else if(num ==3){
			tran_number =Instantiate(num_3) as Transform;
		}else if(num ==4){
			tran_number =Instantiate(num_4) as Transform;
		}else if(num ==5){
			tran_number =Instantiate(num_5) as Transform;
		}else if(num ==6){
			tran_number =Instantiate(num_6) as Transform;
		}else if(num ==7){
			tran_number =Instantiate(num_7) as Transform;
		}else if(num ==8){
			tran_number =Instantiate(num_8) as Transform;
		}else if(num ==9){
			tran_number =Instantiate(num_9) as Transform;
		}else {
			tran_number =Instantiate(num_10) as Transform;
		}
		
		tran_number.transform.parent = this.transform;
		tran_number.transform.localPosition = vec;
		// Each digit is placed as a child at the given local offset, scaled to 0.9.
		tran_number.transform.localScale = Vector3.one*0.9f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
