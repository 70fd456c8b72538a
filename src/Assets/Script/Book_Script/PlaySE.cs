/*
 * Plays sound effects on the object's AudioSource and keeps that object across scene loads.
 * Play_SE maps a number from 1 to 10 to one of the assigned clips and plays it once, layered over
 * any sound already playing. Nothing plays when the "SE" preference is nonzero or the number is
 * outside 1 to 10.
 */
using UnityEngine;
public class PlaySE : MonoBehaviour {
	private AudioSource audioSource;
	
	public AudioClip _acDecide;
	public AudioClip _acCancel;
	public AudioClip _acJuwel;
	public AudioClip _acSetsudan;
	public AudioClip _acBomb;
	public AudioClip _acStageClear;
	public AudioClip _acSelectStage;
	public AudioClip _acFanfale;
	public AudioClip _acStartStage;
	public AudioClip _acCheckPoint;
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
		// The source is cached here, so Play_SE needs Start to have run first.
		audioSource = gameObject.GetComponent<AudioSource> ();
	}
	
	/// <summary>
	/// 1→決定音
	/// 2→キャンセル音
	/// 3→ジュエル音
	/// 4→切断音
	/// 5→爆発音
	/// 6→ステージクリア
	/// 7→ステージ選択
	/// 8→ファンファーレ
	/// 9→スタート
	/// 10→チェックポイント
	/// </summary>
	public void Play_SE(int num) {
		// A stored 0 means sound effects are on; any other value mutes them.
		if(PlayerPrefs.GetInt("SE")==0){
			switch (num) {
			case 1:
				audioSource.PlayOneShot(_acDecide);
				break;
			case 2:
				audioSource.PlayOneShot(_acCancel);
				break;
			case 3:
				audioSource.PlayOneShot(_acJuwel);
				break;
			case 4:
				audioSource.PlayOneShot(_acSetsudan);
				break;
			case 5:
				audioSource.PlayOneShot(_acBomb);
				break;
			case 6:
				audioSource.PlayOneShot(_acStageClear);
				break;
			case 7:
				audioSource.PlayOneShot(_acSelectStage);
				break;
			case 8:
				audioSource.PlayOneShot(_acFanfale);
				break;
			case 9:
				audioSource.PlayOneShot(_acStartStage);
				break;
			case 10:
				audioSource.PlayOneShot(_acCheckPoint);
				break;
			}
		}
	}
}
