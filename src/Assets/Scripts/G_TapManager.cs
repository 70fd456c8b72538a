/*
 * Turns a press into permission to create objects. On press it casts a line against the Buttons
 * layer and sets _Creatable only when G_StatusManager reports a running stage that allows ball
 * making. Release clears both flags. Without the status manager the object destroys itself.
 */
using UnityEngine;

public class G_TapManager : MonoBehaviour {
	
	private GameObject _GameScript;
	private G_StatusManager _GSM;
	public bool _Creatable;
	public bool _tapButton;
	
	// Use this for initialization
	void Start () {
		_GameScript = GameObject.Find("GameScript");
		if(_GameScript != null)
			_GSM = _GameScript.GetComponent<G_StatusManager>();
		if(_GSM == null)
		{
			Debug.Log("ERROR!!(G_TapManager)");
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			Vector3 temp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// The line is 0.1 world units wide and centred on the tap, so a press on a button
			// never enables creation.
			Vector2 point = new Vector2(temp.x - 0.05f, temp.y);
			Vector2 point2 = new Vector2(temp.x + 0.05f, temp.y);
			_tapButton = Physics2D.Linecast(point, point2, 1<<LayerMask.NameToLayer("Buttons"));
			
			//扱いに注意　今はボタンの都合上、Tapした瞬間だけでないとダメ。何故かは知らない
			if(_GSM._StageStart && !_GSM._StageEnd && !_tapButton && _GSM._BallMakable)
			{
				//ステージが始まっていて、なおかつ終わっていない状態でTapすると生成可能状態になる
				_Creatable = true;
			}
			else
			{
				//それ以外は常に生成不可能
				_Creatable = false;
			}
		}
		
		//指を離したらステージ生成をストップする
		if(Input.GetMouseButtonUp(0))
		{
			ResetTap();
		}
	}

	void ResetTap()
	{
		_tapButton = false;
		_Creatable = false;
	}
}
