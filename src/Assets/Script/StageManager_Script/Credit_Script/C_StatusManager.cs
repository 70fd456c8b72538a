/*
 * Runs the credit scene's shared actions: it places a background sprite and plays sound effects
 * through the persistent "SE" object when one exists. It also returns the game to the Title scene.
 */
using UnityEngine;
public class C_StatusManager : MonoBehaviour {
	public Transform _GUIBack;
	private GameObject _SE;
	Vector3 vec;
	// Use this for initialization
	void Start(){
		vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,Screen.height,0));
		Transform _background = Instantiate(_GUIBack) as Transform;
		_background.localScale *= Mathf.Abs(vec.y/3);
		_background.position = new Vector3(-vec.x+Mathf.Abs(vec.y/6),Mathf.Abs(vec.y*5/6),-5);
	}
	public void _PlaySE(int num){
		if (_SE == null) {
			_SE=GameObject.Find ("SE");
		}
		if(_SE!=null){
			_SE.GetComponent <PlaySE> ().Play_SE(num);
			}
	}
	public void _GoTitle(){
		if (GameObject.Find("FadeManager") != null) {
			// A request made while a fade is running is ignored. Without a FadeManager, the scene
			// loads directly and no sound plays.
			if(!(GameObject.Find ("FadeManager").GetComponent<FadeManager>()._isFading)){
				_PlaySE(2);
				SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Title" ,0.1f );
			}
		} else {
			Application.LoadLevel("Title");
		}
		
	}
}
