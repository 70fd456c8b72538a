/*
 * Shows the logo screen and moves to the Title scene after a click once more than 25 fixed steps
 * have passed, or by itself after 50 × second fixed steps. With Unity's default 0.02 s fixed
 * timestep, second = 5 is about five seconds. transitionState goes from 0 to 1 to 2, so LoadLevel
 * is requested only once.
 */
using UnityEngine;

/// <summary>
/// タイトル画面に入る前のロゴスクリプト
/// </summary>

public class LogoScript : MonoBehaviour
{
	//言語設定用（デバッグ用。リリース時は削除推奨）
	public bool _isJapanese;
	public bool _isEnglish;
	
	//遷移フラグ0<1<2
	int transitionState;
	
	//何フレームたったか
	int count;
	
	//何秒(フレーム換算)経ったら変更
	public int second = 5;
	
	//タイトルのフェードを始める
	void Start() {		
		//フェードインして画面表記スタート(タイトルへ)
		SingletonMonoBehaviour<Half_FadeManager>.Instance.LoadLevel2(1.0f);
	}
	
	void Update() {
		//画面を一定以上の時間経過後、クリックしたら遷移
		if(transitionState == 0 && Input.GetMouseButtonDown(0) && count > 25) {
			transitionState = 1;
		}
		
		//一定時間たったら遷移
		if(transitionState == 0 && count >= 50 * second) {
			transitionState = 1;
		}
		
		//とあるフレームになったら遷移終了
		if(transitionState == 1) {
			SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Title", 0.5f);
			transitionState = 2;
		}
	}
	
	void FixedUpdate() {
		count ++;
	}
	
	//Unity3.5でやるレガシーなGUI
	void OnGUI() {
		
	}
}
