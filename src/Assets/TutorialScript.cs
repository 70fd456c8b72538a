/*
 * Returns to Title, fading 0.1 seconds with sound effect 2 if a FadeManager exists and isn't
 * fading, else loading straight away.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour {
	private GameObject _SE;

	// タイトルへ戻る
	public void _GoTitle(){
		if(GameObject.Find("FadeManager") != null){
			if(!GameObject.Find("FadeManager").GetComponent<FadeManager>()._isFading){
				_PlaySE(2);
				SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Title", 0.1f);
			}
		}else{
			Application.LoadLevel("Title");
		}
	}

	public void _PlaySE(int num){
		if(_SE == null){
			_SE = GameObject.Find("SE");
		}
		if(_SE != null){
			_SE.GetComponent<PlaySE>().Play_SE(num);
		}
	}
}
