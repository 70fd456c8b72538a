/*
 * Slides the world-name tag in from off-screen right to the right screen edge when its world is
 * selected, and back out when it is deselected. Start places the tag 2.5 screen half-widths to the
 * right, keeps that as the right limit and the screen edge as the left limit, and attaches a name
 * texture for the saved language. It starts the slide-in at once if WorldNo matches the saved last
 * world. Update moves the tag 0.4 units per frame while _start or _end is set, and _StartAnimation
 * and _EndAnimation set those flags.
 */
using UnityEngine;

/// <summary>
/// ワールドのタグが右に寄ってるので、移動アニメーション
/// </summary>

public class WorldTagScript : MonoBehaviour {
	// ワールド名テクスチャ ※Tex1 北の国, Tex2 東の国
	public Transform[] _WorldName = new Transform[11];
	
	// ワールド番号と移動アニメーションに必要なフラグ
	public int WorldNo = 1;	
	private bool _start;
	private bool _end;
	
	// Me 画面中央からのオフセット、画面端、高さ
	GameObject _Me;
	float _LimitXLeft;
	float _LimitXRight;
	float _y;
	
	void Start(){
		_Me = gameObject;
		
		// 画面端の取得
		Vector3 vec = Camera.main.ScreenToWorldPoint(new Vector3 (Screen.width, Screen.height, 1f));
		
		// オフセットを画面端に設定
		_Me.transform.position = new Vector3(vec.x * 2.5f, - vec.y * 4 / 5, -1f);
		_LimitXRight = transform.position.x;
		_LimitXLeft = vec.x;
		_y = transform.position.y;
		
		// ワールド名テクスチャを生成
		if(PlayerPrefs.GetInt("Setting_Language") >= 11 || PlayerPrefs.GetInt("Setting_Language") < 0) {
			PlayerPrefs.SetInt("Setting_Language", 0);
		}
		Transform tex = Instantiate(_WorldName[PlayerPrefs.GetInt("Setting_Language")]) as Transform;
		tex.parent = transform;
		tex.localPosition = new Vector3(-11.2f, 0f, -0.1f);
		
		// 最後に選択されたワールドを取得すると同時に、ムービー未再生ならチュートリアル移動へ
		if(PlayerPrefs.GetInt("WorldSelectedLast") < 1) {
			PlayerPrefs.SetInt("WorldSelectedLast", 1);
		}
		if(PlayerPrefs.GetInt("WorldSelectedLast") == WorldNo) {
			_start = true;
			_end = false;
		}
	}
	
	void Update () {
		// 開始時の移動
		if(_start) {
			// ワールド移動(bug=40)
			_Me.transform.Translate(- 0.4f, 0, 0);
			// Snaps to the left limit once the next step would reach it, so the tag stops there.
			if(_Me.transform.position.x - 0.4f <= _LimitXLeft) {
				_Me.transform.position = new Vector3(_LimitXLeft, _y, -1f);
				_start = false;
			}
		}
		
		// 終了時の移動
		if(_end) {
			// ワールド移動(bug=40)
			_Me.transform.Translate(0.4f, 0, 0);
			if(transform.position.x + 0.4f >= _LimitXRight) {
				transform.position = new Vector3(_LimitXRight, _y, -1f);
				_end = false;
			}
		}
	}
	
	// ワールド移動
	public void _StartAnimation(int newNum) {
		if(newNum == WorldNo) {
			_start = true;
			_end = false;
		}
	}
	
	public void _EndAnimation(int oldNum) {
		if(oldNum == WorldNo) {
			_start = false;
			_end = true;
		}
	}
}
