/*
 * Result-screen controller. Start replaces any existing ResultHantoumei overlay and copies the
 * final score and rank into child SuuchiSetting displays. It also sets the firework timing from
 * the rank. While the stage-end flag holds, Update counts frames and launches fireworks of random
 * colour at random points. Once the flag clears, it removes the overlay, slides down and destroys
 * itself off screen.
 */
using UnityEngine;

public class kekkaGamen : MonoBehaviour {
	
	private int _FinalScore;
	private int _rank;
	private int range1 = 5;
	private int range2 = 10;
	public Transform _hantoumei;
	private Transform Hant;
	public Transform[] ranks = new Transform[4];
	
	private int count = 0;
	private int nextFire;
	private int nextKind;
	private Vector3 vec;
	
	private GameObject _GameScript;
	private G_StatusManager _GSM;
	
	// Use this for initialization
	void Start () {
		_GameScript = GameObject.Find ("GameScript");
		
		if (_GameScript != null) {
			_GSM = _GameScript.GetComponent <G_StatusManager>();						
		}
		
		if(_GSM == null){
			Debug.Log("ERROR!!");
			Destroy(gameObject);
		}
		
		if(GameObject.Find("ResultHantoumei") != null){
			Destroy (GameObject.Find("ResultHantoumei"));
		}
		
		Hant = Instantiate(_hantoumei) as Transform;
		Hant.position = new Vector3(0,0,0);
		Hant.name = "ResultHantoumei";
		if(Hant.GetComponent<ResultHantoumei>() != null){
			Hant.GetComponent<ResultHantoumei>()._StartFlag = true;
		}
		
		_FinalScore = _GSM._FinalScore;
		_rank = _GSM._Rank;
		
		// Rank 1 gives gaps of 20 to 39 frames, and rank 4 gives 5 to 9, since the maximum of
		// Random.Range on integers is exclusive.
		range1 = 5 * (5 - _rank);
		range2 = 10 * (5 - _rank);
		
		nextFire = Random.Range (range1, range2);
		nextKind = Random.Range(0, 3);
		
		// Kind 7 children get the score and kinds 15 and up get the rank; every SuuchiSetting
		// child gets jikkougo set.
		foreach(Transform child in transform){
			if(child.GetComponent<SuuchiSetting>() != null){
				int kind = child.GetComponent<SuuchiSetting>().kindOfBlock;
				if(kind == 7){//獲得数値：オブジェクトの7が数値オブジェクト
					child.GetComponent<SuuchiSetting>().num = _FinalScore;
				}
				if(kind >= 15){//獲得ランク：ここから先がランク
					child.GetComponent<SuuchiSetting>().num = _rank;
				}
				child.GetComponent<SuuchiSetting>().jikkougo = true;
			}
		}
		
		// The camera's top-right world corner, later used as the slide-off limit.
		vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
	}
	
	// Update is called once per frame
	void Update () {
		if(_GSM._StageEnd){
			count++;
			
			// count must exceed nextFire, so launches are nextFire+1 frames apart, at random
			// points within the camera corners and at z -3.
			if(count > nextFire){
				Vector3 vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));//カメラの角から計算
				
				SpecialEffectsHelper.Instance.FireworksPellanex(new Vector3( Random.Range(-vec.x, vec.x), Random.Range(-vec.y, vec.y), -3), nextKind);
				nextFire = Random.Range (range1, range2);
				nextKind = Random.Range(0, 3);
				count = 0;
			}
		}else{
			if(Hant != null){
				Hant.GetComponent<ResultHantoumei>()._ResultHantoumeiDestroy();//リザルト透明を消えさせる
			}
			
			transform.Translate (new Vector3(0, -0.3f, 0));//下に押し出される
			// Moving 0.3 units per frame, it is destroyed once y reaches three times the negative
			// top edge.
			if(transform.position.y <= -vec.y*3){//下に見切れたら消える
				Destroy(gameObject);
			}
			
		}
	}
}
