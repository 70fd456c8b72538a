/*
 * Places one persistent background object along a straight line from pri_Position to end_Position
 * according to the stage number read from the G_StatusManager on "GameScript", and slides it one
 * further stage step whenever idou_f is set. In Start, only the first instance named "BackGround"
 * survives: it is kept across scene loads and spawns _BGM once, and any later copy destroys
 * itself. Update spreads each stage step over 2 * idou_count frames.
 */
using UnityEngine;

public class BackGroundScript : MonoBehaviour {
		
	public float idou_x;//1フレームで動く量*2(forＲｅｖｅｒｓｅ)
	public float idou_y;	
	public float idou_count = 30;//スピード調整	
	public bool up;
	public bool right;
	public bool left = true;
	public bool down;
	public bool idou_f;
	public Vector3 pri_Position = new Vector3(12,0,100);
	public Vector3 end_Position = new Vector3(-12,0,100);
	public int StageQuontity = 20;
	
	private float backGround_idou_x;
	private float backGround_idou_y;
	private int count;
	public bool _ChileSign;
	public Transform _BGM;
	private GameObject _GameScript;
	private G_StatusManager _GSM;

	// Use this for initialization
	void Start () {
		
		_GameScript = GameObject.Find("GameScript");
		if (_GameScript != null) {
			 _GSM = _GameScript.GetComponent<G_StatusManager>();
		}
		if (_GSM == null) {
			Destroy(this.gameObject);
		}

		//2重かぶり防止化＋Ｂｇｍ一連化
		if (GameObject.Find ("BackGround") != null) {
			Destroy(this.gameObject);
		} else {
			name = "BackGround";
			DontDestroyOnLoad (this);
			Instantiate(_BGM);
		}

		this.transform.position = pri_Position;
		Vector3 tempPositon = (end_Position - pri_Position);
		// One stage step is the whole path split into StageQuontity - 1 gaps; with the defaults
		// that is -24 / 19 ≈ -1.263 in x, so stage 5 sits near 12 - 4 * 1.263 ≈ 6.95.
		backGround_idou_x = tempPositon.x / (StageQuontity - 1);
		backGround_idou_y = tempPositon.y / (StageQuontity - 1);
		int tempStageNum = _GSM._StageNum;
		// Stage numbers above 90 get a random position for stage 2 to 9, because the integer
		// Random.Range excludes its upper bound.
		if (tempStageNum > 90) {
			tempStageNum =Random.Range(2,10);
		}
		this.transform.Translate(new Vector3(backGround_idou_x * (tempStageNum-1), backGround_idou_y * (tempStageNum-1), 0));	

		_ChileSign = true;
		Vector3 temp_vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
		// idou_x and idou_y are screen-corner extents divided by idou_count; an axis with no
		// direction flag set becomes zero, and down or left flips the sign.
		idou_x = Mathf.Abs(temp_vec.x) / idou_count;
		idou_y = Mathf.Abs(temp_vec.y) / idou_count;
		if(down == false && up == false){
			idou_y = 0;
		}

		if(right == false && left == false){
			idou_x = 0;
		}
		if(down == true){
			idou_y *= -1;
		}
		if(left == true){
			idou_x *= -1;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (idou_f == true) {
			// Each frame moves 1/(2 * idou_count) of one stage step, so after 2 * idou_count
			// frames (60 by default) the total is exactly one step.
			this.transform.Translate(new Vector3(backGround_idou_x / (2 * idou_count), backGround_idou_y / (2 * idou_count), 0));
			count++;
			
			if (count >= idou_count * 2) {
				idou_f = false;
				count = 0;
			}
		}
	}
}
