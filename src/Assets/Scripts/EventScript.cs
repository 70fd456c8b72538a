/*
 * Shows an event popup that grows from zero over 60 frames and waits for a click. It then fades
 * its children out over 30 frames and either makes the next event or raises _eventFlag[2], which
 * EventAnten reads as the signal to fade out. Start marks the event as seen in PlayerPrefs at
 * once. For ball events (kind 1) it also adds a character chosen by the event number. When a world
 * event (kind 0) finishes growing, it starts a forced swipe from that world's center to the next
 * one.
 */
using UnityEngine;

public class EventScript : MonoBehaviour {
	public Transform[] _pBallSmiling = new Transform[6];	private Transform _BallSmiling;
	private GameObject _StageSelectScript;
	private S_StatusManager _SSM;
	private S_SwipeManager _SSwM;
	private int _Count;
	private bool[] _Flags = new bool[2];//0:action 1:end

	// Use this for initialization
	void Start () {
		transform.localScale = Vector3.zero;
		transform.position = new Vector3(0f,0f,-7f);
		_Flags[0] = false;
		_Flags[1] = false;

		//スクリプトの取得
		_StageSelectScript = GameObject.Find("StageSelectScript");
		if(_StageSelectScript!=null){
			_SSM = _StageSelectScript.GetComponent<S_StatusManager>();
			_SSwM = _StageSelectScript.GetComponent<S_SwipeManager>();
		}
		if(_SSM==null)
		{
			Debug.Log("ERROR!!");
		}

		UpdatePrefs();

		_Flags[0] = true;//Action

		//インスタンス
		if(_SSM._eventKind[0]==1)
		{
			// Event numbers start at 1, so number 1 uses _pBallSmiling[0].
			_BallSmiling = Instantiate(_pBallSmiling[_SSM._eventKind[1]-1]) as Transform;
			_BallSmiling.parent = transform;
			_BallSmiling.localPosition = new Vector3(3.5f,1.5f,0.5f);
			_BallSmiling.localScale = new Vector3(-0.6f,0.6f,0.1f);
		}

		//文字を表示するために、全ての子どもを１にしておく
		foreach(Transform child in transform)
		{
			if(child.renderer!=null)
			{
				(child.transform.renderer).material.color = new Color(1f,1f,1f,1f);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(_Flags[0]){
			startAction();
		}else if(_Flags[1]){
			endAction();
		}

		// A click counts only between the end of growing and the start of closing.
		if(!_Flags[0] && !_Flags[1] && Input.GetMouseButtonDown(0))
		{
			_Flags[1] = true;
		}
	}

	void UpdatePrefs(){//eventが終わったらフラグもどす
		int kind = _SSM._eventKind[0];
		int number = _SSM._eventKind[1];
		string key;
		if(kind==0){
			key = "Event_World_" + number;
		}else{
			key = "Event_Ball_" + number;
		}
		// Both kinds store 2; the key is Event_World_n for kind 0 and Event_Ball_n for any other
		// kind.
		PlayerPrefs.SetInt(key,2);
	}
	void startAction()
	{
		_Count++;
		transform.localScale = Vector3.one*_Count/60f;

		if(_Count>=60)
		{
			_Flags[0] = false;
			_Count = 0;
			if(_SSM._eventKind[0] == 0){
				// Event number 2, for example, moves from _WorldCenter[1] to _WorldCenter[2].
				_SSwM._Kyousei_from = _SSwM._WorldCenter[_SSM._eventKind[1] - 1];
				_SSwM._Kyousei_to = _SSwM._WorldCenter[_SSM._eventKind[1]];
				_SSwM._Kyousei = true;
			}
		}
	}
	void endAction(){
		_Count++;

		foreach(Transform child in transform)
		{
			if(child.renderer!=null)
			{
				(child.transform.renderer).material.color = new Color(1f,1f,1f,(1f-_Count/30f));
			}
		}

		// Alpha falls by 1/30 each frame and reaches 0 on frame 30.
		if(_Count>=30)
		{
			// A true result from _eventJudge chains the next event; otherwise flag 2 ends the
			// sequence.
			if(_SSM._eventJudge())
			{
				_SSM._MakeEventPrefabs();
			}
			else
			{
				_SSM._eventFlag[2] = true;
			}

			Destroy(this.gameObject);
		}
	}
}
