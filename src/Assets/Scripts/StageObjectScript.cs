/*
 * Controls the container of a stage's objects during stage changes. When G_StatusManager marks a
 * next-stage change, the new container starts one screen away, using direction flags from
 * BackGroundScript. It moves by the BackGroundScript step each frame until within one step of the
 * origin, then snaps there and starts the stage. The old container notices the stage number
 * change, copies the direction, sets the background's move flag and moves the same way. Once past
 * twice the screen extent it destroys itself. Without a status manager either container destroys
 * itself.
 */
using UnityEngine;

public class StageObjectScript : MonoBehaviour {
	
	private int _StageNum;
	public bool _idou_e;
	public bool _idou_s;
	private bool _up;
	private bool _down;
	private bool _right;
	private bool _left;
	private float _idou_x;
	private float _idou_y;
	
	private GameObject _GameScript;
	private GameObject _BackGround;
	private G_StatusManager _GSM;
	private BackGroundScript _BGS;
	
	// Use this for initialization
	void Start () {
		gameObject.name = "StageObjects";
		_GameScript = GameObject.Find("GameScript");
		if(_GameScript != null)
		{
			_GSM = _GameScript.GetComponent<G_StatusManager>();
		}
		if(_GSM == null)
		{
			Destroy(gameObject);
			return;
		}
		_StageNum = _GSM._StageNum;
		
		_BackGround = GameObject.Find("BackGround");
		if(_BackGround != null)
		{
			_BGS = _BackGround.GetComponent<BackGroundScript>();
		}
		
		if(_BGS != null)
		{
			_up = _BGS.up;
			_down = _BGS.down;
			_right = _BGS.right;
			_left = _BGS.left;
			_idou_x = _BGS.idou_x;
			_idou_y = _BGS.idou_y;
		}
		
		
		if(_GSM._ChangeNext)
		{
			// Starts from the screen centre, shifted a full screen height or width. With _up set,
			// the start point is one screen height below the centre.
			Vector3 _NewStagePos = new Vector3(Screen.width / 2, Screen.height / 2, 0);
			if(_up)
			{
				_NewStagePos += new Vector3(0, -Screen.height, 0);
			}
			else if(_down)
			{
				_NewStagePos += new Vector3(0, Screen.height, 0);
			}
			if(_right)
			{
				_NewStagePos += new Vector3(-Screen.width, 0, 0);
			}
			else if(_left)
			{
				_NewStagePos += new Vector3(Screen.width, 0, 0);
			}
			_NewStagePos = Camera.main.ScreenToWorldPoint(_NewStagePos);
			// ScreenToWorldPoint with a z of 0 returns a point at the camera's depth, so z is
			// reset to keep the stage on the plane at 0.
			_NewStagePos.z = 0;
			
			//ここでオブジェクトを持たせる
			transform.position = _NewStagePos;
			_idou_s = true;
		}
		else
		{
			transform.position = Vector3.zero;
		}
		//idou_sが立っていないと判定を持ってくれないようなので。。
		if(!_idou_s)
		{
			_GSM._StageStart = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The status manager is looked up again every frame, and losing it destroys the container.
		_GameScript = GameObject.Find("GameScript");
		if(_GameScript != null)
		{
			_GSM = _GameScript.GetComponent<G_StatusManager>();
		}
		if(_GSM == null)
		{
			Destroy(gameObject);
			return;
		}
		if(!_idou_e)
		{
			if(_BackGround == null || _BGS == null)
			{
				_BackGround = GameObject.Find("BackGround");
				if(_BackGround != null)
				{
					_BGS = _BackGround.GetComponent<BackGroundScript>();
				}
			}
			// A stage number that differs from the one captured at Start means a newer stage has
			// begun, so this container starts leaving.
			if(_StageNum != _GSM._StageNum)
			{
				_idou_e = true;
				if(_BGS != null){
					_up = _BGS.up;
					_down = _BGS.down;
					_right = _BGS.right;
					_left = _BGS.left;
					_idou_x = _BGS.idou_x;
					_idou_y = _BGS.idou_y;
					_BGS.idou_f = true;
				}
			}
		}
		if(_idou_e || _idou_s)
		{
			//独自処理
			transform.Translate(new Vector3(_idou_x, _idou_y, 0));
			if(_idou_e)
			{
				if(!gamennai())
				{
					Destroy(gameObject);
				}
			}
			if(_idou_s)
			{
				// Within one step's length of the origin, the container snaps there, clears
				// _ChangeNext and starts the stage.
				if(Vector3.Distance(Vector3.zero , transform.position) <= new Vector2(_idou_x, _idou_y).magnitude)
				{
					transform.position = Vector3.zero;
					_idou_s = false;
					_GSM._ChangeNext = false;
					_GSM._StageStart = true;
				}
			}
		}
	}
	
	bool gamennai()
	{
		float _sisaX;		//+がわ
		float _sisaY;
		Vector3 _CornerPos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
		_sisaX = Mathf.Abs(_CornerPos.x);
		_sisaY = Mathf.Abs(_CornerPos.y);
		// Stays on screen while within twice the corner's absolute x and y: a corner at (3, 5)
		// keeps it up to |x| 6 and |y| 10.
		if(Mathf.Abs(transform.position.x) > 2 * _sisaX || Mathf.Abs(transform.position.y) > 2 * _sisaY)
		{
			return false;
		}
		return true;
	}
}
