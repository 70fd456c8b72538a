/*
 * Animates the ball on the ball-select screen: after _StartWaitTime seconds it turns on gravity
 * and pushes itself right or left at random. It leaves for stage select once it passes 4 units
 * beyond the screen edge, or on any click after the wait. _SceneFlag makes sure _GoStageSelect on
 * the shared B_StatusManager is called only once.
 */
using UnityEngine;
using System;

/// <summary>
/// ボール選択画面のボールアニメーション
/// </summary>

public class BallSelectAnimation : MonoBehaviour {
	// ボールの状態、アニメーション番号
	int _Stage;
	public int _animationNum;
	
	// 画面端の座標
	Vector3 vec;
	
	// ステージ選択への移動フラグ、移動までの待ち時間
	bool _SceneFlag;
	float _timeCount;
	public float _StartWaitTime;
	
	// Me
	GameObject _Me;
	GameObject _BallSelectScript;
	B_StatusManager _BSM;
	

	// Use this for initialization
	void Start () {
		vec = Camera.main.ScreenToWorldPoint(new Vector3 (Screen.width, Screen.height, 0f));
		_BallSelectScript = GameObject.Find ("BallSelectScript"); // Don't Destroy on Load
		_Me = gameObject;
		
		if (_BallSelectScript != null) {
			_BSM = _BallSelectScript.GetComponent<B_StatusManager>();
		}
		if(_BSM == null) {
			Debug.Log("ERROR!!");
			Destroy (gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		switch(_Stage) {
			case 0 : stage0WaitTime	();
				break;
			case 1 : _Me.transform.rigidbody2D.AddForce(new Vector2 (8f, 0f));
				if(_Me.transform.position.x > (vec.x + 4) && !_SceneFlag) {
					_BSM._GoStageSelect();
					_SceneFlag = true;
				}
				break;
			case 2 : _Me.transform.rigidbody2D.AddForce(new Vector2 (-8f, 0f));
				if(_Me.transform.position.x < (- vec.x - 4) && !_SceneFlag) {
					_BSM._GoStageSelect();
					_SceneFlag = true;
				}
				break;
			default : break;
		}
		
		// どの時でもクリック可能
		if(!_SceneFlag && Input.GetMouseButtonDown(0) && _Stage > 0) {
			_BSM._GoStageSelect();
			_SceneFlag = true;
		}	
	}
	
	void stage0WaitTime() {
		_timeCount += Time.deltaTime;
		if(_timeCount > _StartWaitTime) {
			// Range with int arguments excludes the upper bound, so the result is 1 or 2, matching
			// the rightward and leftward cases in Update.
			_animationNum = UnityEngine.Random.Range(1, 3);
			_Stage = _animationNum;
			_Me.rigidbody2D.gravityScale = 2f;
		}
	}
}
