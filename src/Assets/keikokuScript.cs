/*
 * A fading notice that drifts upward. Start places it at the bottom right of the view, or at
 * (0,-5) in the editor, gives its Rigidbody2D an upward speed of 1 and makes it transparent.
 * Update raises alpha by _alphaInterval each frame, then lowers it, then destroys the object.
 */
using UnityEngine;

public class keikokuScript : MonoBehaviour {

	// alpha値
	private float _alpha;

	// alpha値の変化量
	[HideInInspector]
	public float _alphaInterval = 0.016f;

	// こちらのステージ
	private int _Stage;

	// フォルダかどうか
	public bool _isFolder = false;

	// エディターかどうか
	public bool _isInEditor = false;

	// Use this for initialization
	void Start () {
		// Screen座標をWorld座標に変換
		Vector3 vec = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, Screen.height, 0));

		// エディターではない
		if (_isInEditor == false) {
			// 設定
			transform.position = new Vector3 (vec.x - 0.5f, -Mathf.Abs(vec.y), 0);
			transform.rigidbody2D.velocity = new Vector2 (0, 1.0f);
		} else { // エディター
			// 設定
			transform.position = new Vector3 (0, -5.0f, 0);
			transform.rigidbody2D.velocity = new Vector2 (0, 1.0f);
		}

		// ファイルではないなら
		if (_isFolder == false) {
			transform.renderer.material.color = new Color (1,1,1,0);
		} else { // フォルダなら
			// For folders only the direct children that have a renderer are tinted; the parent's
			// own renderer is left as is.
			foreach (Transform child in transform) {
				if(child.renderer != null){
					child.transform.renderer.material.color = new Color (1,1,1,0);
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		// フェードインするか
		if (_Stage == 0) {
			// With the default 0.016 the switch to fading out comes after about 62 frames (0.992 ≥
			// 0.984), and the object is removed about 61 frames later, once alpha drops to 0.016
			// or below.
			_alpha += _alphaInterval;

			// ファイルではないなら
			if(_isFolder == false){
				transform.renderer.material.color = new Color (1,1,1,_alpha);
			} else { // フォルダなら
				foreach (Transform child in transform) {
					if(child.renderer != null){
						child.transform.renderer.material.color = new Color (1,1,1,_alpha);
					}
				}
			}

			// フェードインが終了したなら
			if (_alpha >= 1.0f - _alphaInterval) {
				// フェードアウトへ移行
				_Stage = 1;
			}
		
		} else if (_Stage == 1) { // フェードアウトするか
			_alpha -= _alphaInterval;
			// ファイルではないなら
			if(_isFolder == false){
				transform.renderer.material.color = new Color (1,1,1,_alpha);
			} else { // フォルダなら
				foreach (Transform child in transform) {
					if(child.renderer != null){
						child.transform.renderer.material.color = new Color (1,1,1,_alpha);
					}
				}
			}

			// フェードアウトが終了したか
			if (_alpha <= _alphaInterval) {
				Destroy (this.gameObject);
			}
		}
	}
}
