/*
 * Fades a stage-select button by its x position against four marker objects found by name, and
 * stores its stage number on tap. Start caches the S_StatusManager on the object named
 * StageSelectScript and the BarScript on the button's grandparent. Update then sets the alpha of
 * the button and of each direct child every frame. A tap counts only while alpha is non-zero and
 * the bar is in neither its start nor its end animation.
 */
using UnityEngine;

/// <summary>
/// ステージ選択ボタンを制御
/// </summary>

public class StageButtonScript : MonoBehaviour {
	// 音符のステージ選択位置
	public float _HomePositionX;
	
	// ステージ選択バーの左端/右端、ステージボタンの左端/右端
	GameObject _S_L;
	GameObject _S_R;
	GameObject _E_L;
	GameObject _E_R;
	
	// バー、バーを制御するスクリプト
	GameObject _Bar;
	BarScript _BS;
	
	// ステータス管理スクリプト、このスクリプトが張られたステージボタン
	GameObject _StageSelectScript;
	GameObject _Me;
	S_StatusManager _SSM;
	
	// ステージ番号
	public int StageNum = 1;

	// Use this for initialization
	void Start () {
		_Me = gameObject;

		_StageSelectScript = GameObject.Find ("StageSelectScript");
		if (_StageSelectScript != null) {
			_SSM = _StageSelectScript.GetComponent<S_StatusManager> ();
		}
		if (_SSM == null) {
			Destroy(gameObject);
		}
		
		// ステージボタンのバー制御スクリプト、左端/右端オブジェクトを取得
		_Bar = _Me.transform.parent.transform.parent.gameObject;
		if(_Bar != null) {
			_BS = _Bar.GetComponent<BarScript>();
		}
		if (_BS == null) {
			Debug.Log("ERROR!!");
		}
		_S_L = GameObject.Find("kieru_S_l");
		_E_L = GameObject.Find("kieru_E_l");
		_S_R = GameObject.Find("kieru_S_r");
		_E_R = GameObject.Find("kieru_E_r");
	}
	
	// Update is called once per frame
	void Update () {
		// バーが画面外にいる場合、透明化
		if(_Me.transform.position.x <= _E_L.transform.position.x
		   || _E_R.transform.position.x <= _Me.transform.position.x) {
			renderer.material.color = new Color(1, 1, 1, 0);
			foreach(Transform tr in transform) {
				tr.renderer.material.color = new Color(1, 1, 1, 0);
			}
		}
		else if (_E_L.transform.position.x < _Me.transform.position.x && _Me.transform.position.x <= _S_L.transform.position.x) {
			// Alpha rises linearly from 0 at the left outer marker to 1 at the left inner marker;
			// e.g. with E_L at -5, S_L at -3 and the button at -4, alpha is 1 / 2 = 0.5.
			float alpha =  Mathf.Abs(_Me.transform.position.x - _E_L.transform.position.x)/(_S_L.transform.position.x - _E_L.transform.position.x);
			renderer.material.color = new Color(1, 1, 1, alpha);
			foreach(Transform tr in transform) {
				tr.renderer.material.color = new Color(1, 1, 1, alpha);
			}
		}
		else if (_S_R.transform.position.x <= _Me.transform.position.x && _Me.transform.position.x < _E_R.transform.position.x) {
			// Mirror of the left fade: with S_R at 3, E_R at 5 and the button at 4, alpha is |(4 -
			// 5) / (3 - 5)| = 0.5, reaching 1 at S_R and 0 at E_R.
			float alpha =  Mathf.Abs((_Me.transform.position.x - _E_R.transform.position.x)/(_S_R.transform.position.x - _E_R.transform.position.x));
			_Me.renderer.material.color = new Color(1, 1, 1, alpha);
			foreach(Transform tr in transform) {
				tr.renderer.material.color = new Color(1, 1, 1, alpha);
			}
		}
		else {
			_Me.renderer.material.color = new Color(1, 1, 1, 1);
			foreach(Transform tr in transform) {
				tr.renderer.material.color = new Color(1, 1, 1, 1);
			}
		}
	}
	
	void OnMouseUpAsButton() {
		if(_Me.transform.renderer.material.color.a != 0 && !_BS._startAnimation && !_BS._endAnimation) {
			// ステージ番号を保存
			_SSM._SelectStageNum = StageNum;
		}
	}
}
