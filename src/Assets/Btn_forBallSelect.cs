/*
 * Shows the chosen ball on this button as a child instance of one of six sprite prefabs.
 */
using UnityEngine;

public class Btn_forBallSelect : MonoBehaviour {

	// Button の 子オブジェクトになるSpriteの Prefab
	public Transform[] _BallSprite = new Transform[6];

	// Use this for initialization
	void Start () {

		// PrefsのBallNumが初期位置のままの場合、初めて起動した時
		if (PlayerPrefs.GetInt ("BallNum") <= 0) {
			// A missing key reads as 0, so a first run stores 1; clamping to 1..6 keeps BallNum -
			// 1 within the prefabs' indices 0..5.
			PlayerPrefs.SetInt ("BallNum", 1);
		} else if (PlayerPrefs.GetInt ("BallNum") >= 7) {
			PlayerPrefs.SetInt ("BallNum", 6);
		}

		// ボールの描写を行う
		Transform umeru = Instantiate (_BallSprite [PlayerPrefs.GetInt ("BallNum") - 1]) as Transform;
		umeru.parent = this.transform;
		umeru.localPosition = new Vector3 (0, 0.16f, -0.1f);
		umeru.localScale = Vector3.one * 0.05f;
	}
}
