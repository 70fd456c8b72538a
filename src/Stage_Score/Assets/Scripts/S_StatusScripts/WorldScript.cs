/*
 * Acts as one world-selection button: it scales itself by its distance from screen centre and, on
 * tap, either scrolls the world strip or opens the stage bar. Start caches the S_StatusManager and
 * S_SwipeManager from the object named StageSelectScript, plus the world coordinates of the
 * screen's top-right corner that _ChangeSize needs. Taps are ignored while selection is
 * disallowed, tapping is off, the stage bar is showing or a forced scroll (_Kyousei) is running.
 */
using UnityEngine;

/// <summary>
/// ワールド選択オブジェクト
/// [Update]: 2013/7/09
/// </summary>
public class WorldScript : MonoBehaviour {
	// このワールドの番号？とホームポジション
	// [Update]: 2013/7/07
	public int WorldNum = 1;
	public Vector3 _HomePosition = Vector3.zero;
	
	// オブジェクトのsizeを変えるのに用いる
	Vector3 vec;
	
	// 親ボタン関連オブジェクト
	GameObject _WorldButtons;
	
	// ステータス管理スクリプト、スワイプ管理スクリプト
	GameObject _StageSelectScript; // Don't Destroy on Load
	GameObject _Me;
	S_StatusManager _SSM;
	S_SwipeManager _SSwM;

	// Use this for initialization
	void Start () {
		_Me = gameObject;
		
		// スクリプトオブジェクトはインスタンス生成してるので、親から参照できるようにする
		_StageSelectScript = GameObject.Find ("StageSelectScript");
		if (_StageSelectScript != null) {
			_SSM = _StageSelectScript.GetComponent<S_StatusManager> ();
			_SSwM = _StageSelectScript.GetComponent<S_SwipeManager> ();
		}
		
		// size変更のために座標値を取得
		vec = Camera.main.ScreenToWorldPoint(new Vector3 (Screen.width, Screen.height, 0f));
	}
	
	/// <summary>
	/// Scale shrinks linearly with |x| relative to the screen's half width: 2.5 at the centre, 1.75
	/// halfway out and 1.0 at the screen edge.
	/// </summary>
	public void _ChangeSize() {
		// 各オブジェクトのサイズ
		// size is between 1.0 and 2.5
		Vector3 size = new Vector3 (2.5f - Mathf.Abs(transform.position.x / vec.x) * 1.5f,
		                            2.5f - Mathf.Abs(transform.position.x / vec.x) * 1.5f,
		                            1f);
		_Me.transform.localScale = size;
	}
	
	void OnMouseUpAsButton() {
		if(_SSwM._canSelect && _SSM._canTap && !_SSM._displayBar && !_SSwM._Kyousei) {
			Debug.Log ("######## push WorldButton! ########");
			Debug.Log (_SSM._selectWorld);
			Debug.Log (_SSM._showTutorialBar);
			Debug.Log (WorldNum);
			Debug.Log ("###################################");
			// With no world selected yet but a pending tutorial world, that world becomes the
			// selection and is saved as the last selected world.
			if(_SSM._selectWorld == 0 && _SSM._showTutorialBar != 0) {
				_SSM._selectWorld = _SSM._showTutorialBar;
				_SSM._showTutorialBar = 0;
				// [Update]: 2016/06/05
				PlayerPrefs.SetInt("WorldSelectedLast", _SSM._selectWorld);
			}
			// Tapping a world other than the selected one starts a forced scroll from the current
			// position; e.g. with world 3 selected, tapping world 1 targets _WorldCenter[1] and
			// tapping world 5 targets _WorldCenter[3].
			if(_SSM._selectWorld > WorldNum) {
				_SSwM._Kyousei_from = _SSwM._x;
				_SSwM._Kyousei_to = _SSwM._WorldCenter[_SSM._selectWorld - 2];
				_SSwM._Kyousei = true;
			}
			else if(_SSM._selectWorld < WorldNum) {
				_SSwM._Kyousei_from = _SSwM._x;
				_SSwM._Kyousei_to = _SSwM._WorldCenter[_SSM._selectWorld];
				_SSwM._Kyousei = true;
			}
			else if(!_SSM._displayBar && _SSwM._canSelect) {
				_SSM._DisplayStageBar();
			}
		}
	}
}
