/*
 * Controls the player's ball. It registers itself as _MainBall on the G_StatusManager, grows from
 * zero scale with gravity off, and then turns gravity on. A fall below y = -20 before the stage
 * ends is reported to the manager. While rolling on the floor it spawns sand effects, and it
 * consumes checkpoint and point triggers. _BallEnd turns it into a rising trigger.
 */
using UnityEngine;

public class BallScript : MonoBehaviour {

	private int CheckPoint;
	private int count;
	private int scores;

	public UnityEngine.Transform _sajinA;
	private int _RayCount;
	private int _SpeedLevel;
	public float _Raycast_R = 0.8f;

	public AudioClip _StartGameSE;
	public AudioClip _GetCheckPointSE;
	public AudioClip _ClearedSE;
	private Vector3 _BallSizeMAX;
	private Vector3 _BallSizeChange;
	private bool _endFlag;
	private GameObject _GameScript;
	private G_StatusManager _GSM;
	private PlaySE _PSE;

	// Use this for initialization
	void Start () {

		_GameScript = GameObject.Find("GameScript");
		if (_GameScript != null) {
			_GSM = _GameScript.GetComponent<G_StatusManager>();
			_PSE = _GameScript.GetComponent<PlaySE>();
		}
		if (_GSM == null) {
			Destroy(this.gameObject);
		}

				_GSM._MainBall = transform;

		CheckPoint = GameObject.FindGameObjectsWithTag("CheckPoint").Length;
		_BallSizeMAX = transform.localScale;
		// Growth adds a tenth of the full scale each frame, so the ball reaches full size after
		// about ten frames; only x is tested, and the scale is then set exactly.
		_BallSizeChange = _BallSizeMAX / 10;
		transform.rigidbody2D.gravityScale = 0;
		transform.localScale = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () {

		// _endFlag keeps the growth step from running again after _BallEnd sets gravity back to 0.
		if (transform.rigidbody2D.gravityScale == 0 && _endFlag == false) {
			transform.localScale += _BallSizeChange;
			if (transform.localScale.x > _BallSizeMAX.x) {
				transform.localScale = _BallSizeMAX;
				transform.rigidbody2D.gravityScale = 1;
				_GSM._PlaySE(9);
			}
		}

		if (transform.position.y < -20 && _GSM._StageEnd == false) {
						_GSM._isFallen = true;
						_GSM._TryAgain ();
				}
		// A short downward ray of length _Raycast_R hits only the FloorAndWalls layer, so sand
		// appears only while the ball touches ground.
		RaycastHit2D hit = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y), -Vector2.up, _Raycast_R, (1 << LayerMask.NameToLayer("FloorAndWalls")));
		if(hit.transform != null){
			float tempSpeedX = Mathf.Abs(rigidbody2D.velocity.x);
			// Horizontal speed maps to points per frame: below 2 gives 0, 2–6 gives 50, 6–10 gives
			// 100, and 10 or more gives 250. Once the total passes 500, sand spawns; at speed 7
			// that happens on the sixth grounded frame.
			if(2 <= tempSpeedX &&tempSpeedX < 6){
				_SpeedLevel = 50;
			}
			else if(6 <= tempSpeedX && tempSpeedX < 10){
				_SpeedLevel = 100;
			}
			else if(10 <= tempSpeedX){
				_SpeedLevel = 250;
			}
			else{
				_SpeedLevel = 0;
			}
			_RayCount+=_SpeedLevel;
			if(_RayCount > 500){
				Transform tempSajinA = Instantiate(_sajinA) as Transform;
				tempSajinA.position = new Vector3(hit.point.x,hit.point.y + 0.1f, 0);
				// The sand is thrown against the ball's horizontal direction.
				if(rigidbody2D.velocity.x > 0){
					tempSajinA.GetComponent<sandScript>()._Speed = new Vector2(-1,2);
				} else {
					tempSajinA.GetComponent<sandScript>()._Speed = new Vector2(1,2);
				}
				_RayCount = 0;
			}
		}
	}

	public void _BallEnd(){

		_endFlag = true;
		transform.rigidbody2D.gravityScale = 0;
		transform.collider2D.isTrigger = true;
		transform.rigidbody2D.velocity += new Vector2(0f,0.8f);

		// The ball is destroyed only from a call made above y = 20, and each call adds 0.8 to its
		// upward velocity.
		if (transform.position.y > 20) {
			Destroy (this.gameObject);
				}
		}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.CompareTag ("CheckPoint")) {
			count++;
			Destroy (other.gameObject);
			// Sound 10 plays for each checkpoint except the last one counted against the total
			// taken at Start.
			if(CheckPoint > count){
				_GSM._PlaySE(10);
			}
		}
		if (other.gameObject.CompareTag ("PointObject")) {
			scores += 100;
			Destroy (other.gameObject);
		}
	}
}
