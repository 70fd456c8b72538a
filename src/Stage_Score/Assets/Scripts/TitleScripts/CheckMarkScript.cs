using UnityEngine;

public class CheckMarkScript : MonoBehaviour
{
	// チェックマークの対象ボタン(true=BGM, false=SE)
	public bool _isBGM = true;
	
	// playerprefsの文字列
	string _prefsKey;
	
	// Use this for initialization
	void Start (){
		if (_isBGM) {
			_prefsKey = "BGM";
		} else {
			_prefsKey = "SE";
		}
	}
	
	// Update is called once per frame
	void Update (){
		if (PlayerPrefs.GetInt (_prefsKey) == 1) {
			renderer.material.color = new Color (1, 1, 1, 0);
		} else {
			renderer.material.color = new Color (1, 1, 1, 1);
		}
	}
}
