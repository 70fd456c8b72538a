/*
 * Places one localized text object for the current event at this object's spot, then destroys
 * itself before Start ends. _SSM._eventKind[0] picks the array (0 or 1) and Setting_Language picks
 * the prefab inside it, so both arrays need an entry for each language index 0–10.
 */
using UnityEngine;

public class EventPositionScript : MonoBehaviour {
	public Transform[] _GUIString0 = new Transform[11];
	public Transform[] _GUIString1 = new Transform[11];
	public int _GUIKind;
	private Transform _putString;
	private GameObject _StageSelectScript;
	private S_StatusManager _SSM;

	// Use this for initialization
	void Start () {
		//スクリプトの取得
		_StageSelectScript = GameObject.Find("StageSelectScript");
		if(_StageSelectScript!=null){
			_SSM = _StageSelectScript.GetComponent<S_StatusManager>();
		}
		if(_SSM==null)
		{
			Debug.Log("ERROR!!");
			Destroy(this.gameObject);
		}

		_GUIKind = _SSM._eventKind[0];


//#### ここがポイントちゅうい	##################################
		if(PlayerPrefs.GetInt("Setting_Language") >= 11 || PlayerPrefs.GetInt("Setting_Language") < 0)
		{
			PlayerPrefs.SetInt("Setting_Language",0);
		}
//############################################

		switch(_GUIKind){
		case 0:
			_putString = Instantiate(_GUIString0[PlayerPrefs.GetInt("Setting_Language")]) as Transform;
			// The copy is attached to this object's parent, so it remains after this object is
			// destroyed below.
			_putString.parent = transform.parent.transform;
			_putString.localPosition = transform.localPosition;
			_putString.localScale = Vector3.one*1.5f;
			break;
		case 1:
			_putString = Instantiate(_GUIString1[PlayerPrefs.GetInt("Setting_Language")]) as Transform;
			_putString.parent = transform.parent.transform;
			_putString.localPosition = transform.localPosition;
			_putString.localScale = Vector3.one*1.5f;
			break;
		}
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
