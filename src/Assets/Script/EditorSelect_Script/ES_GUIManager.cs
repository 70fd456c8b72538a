/*
 * Drives the stage-name popup of the editor select screen. _Syokika opens it for one editor slot:
 * it loads the saved name (or "Editor" plus the slot number when none is saved), shows a
 * translucent overlay and sets _DisplayForm. OnGUI then draws a text field of up to 8 characters
 * and an OK button. Pressing OK calls _SetName, which saves a non-empty name, updates that slot's
 * label, clears _DisplayForm and closes the overlay. Start places a background sprite and loads a
 * string for the chosen language.
 */
using UnityEngine;
public class ES_GUIManager : MonoBehaviour {
	public Transform _GUIBack;
	public GUISkin _GUISkinOK;
	public GUIStyle _GS;
	private Transform _Hantoumei;
	Vector3 vec;
	string _name;
	int _EditorNum;
	bool _showField;
	float _fieldSizeY;

	private GameObject _EditorSelectScript;
	private ES_StatusManager _ESSM;
	
	void Start () {
		vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,Screen.height,0));
		// The field is a seventh of the screen height, with the font at 90% of that; a 700 px
		// screen gives a 100 px field and font size 90.
		_fieldSizeY = Screen.height/7;
		_GS.fontSize = (int)(_fieldSizeY*0.9f);

		Transform _background = Instantiate(_GUIBack) as Transform;
		_background.localScale *= Mathf.Abs(vec.y/3);
		_background.position = new Vector3(-vec.x+Mathf.Abs(vec.y/6),Mathf.Abs(vec.y*5/6),-1);
		
		_EditorSelectScript=GameObject.Find("EditorSelectScript");
		
		if(_EditorSelectScript!=null){
			_ESSM=_EditorSelectScript.GetComponent<ES_StatusManager>();
		}
		if(_ESSM==null){
			Debug.Log ("ERROR!!");
		}
		int _language = PlayerPrefs.GetInt("Setting_Language");
		// The string prefab is chosen by Setting_Language; for example, language 1 loads
		// EditorSelect/String/String1.
		Transform _EditorString = Instantiate (Resources.Load ("EditorSelect/String/String"+_language, typeof(Transform))as Transform)as Transform;
		_EditorString.position = new Vector3(0,vec.y/2,0);
	}
	public void _Syokika(int editorNum){
		_EditorNum=editorNum;
		_name = PlayerPrefs.GetString ("Editor" + editorNum + "_StageName");
		if (_name == string.Empty) {
			_name = "Editor" + editorNum;
		}
		_showField = true;
		_ESSM._DisplayForm = true;
		
		string _popHantoumei = "Popup/popupHantoumei";
		Transform _HantoumeiObj = (Transform)Resources.Load(_popHantoumei,typeof(Transform));
		_Hantoumei = Instantiate(_HantoumeiObj) as Transform;
		_Hantoumei.GetComponent<PopUpHantoumei>()._StartAppear();
	}
	
	public void _SetName(){
		_showField = false;
		// An emptied field leaves the saved name and label unchanged.
		if (_name != null && _name.Length >= 1) {
			PlayerPrefs.SetString ("Editor" + _EditorNum + "_StageName", _name);
			GameObject _stageName = GameObject.Find("StageName"+_EditorNum);
			if(_stageName!=null){
				_stageName.GetComponent<TextMesh>().text =_name;
			}
		}
		_ESSM._DisplayForm = false;
		if(_Hantoumei!=null){
			_Hantoumei.GetComponent<PopUpHantoumei>()._EndDisplay();
		}
	}
	void OnGUI () {
		if (_showField) {
			
			Rect fieldRect = new Rect (Screen.width / 5, Screen.height / 8, Screen.width * 3 / 5, _fieldSizeY);
			_name = GUI.TextField (fieldRect, _name, 8,_GS);

			GUI.skin = _GUISkinOK;

			fieldRect = new Rect (Screen.width * 4 / 5, Screen.height / 8, _fieldSizeY, _fieldSizeY);
			if (GUI.Button (fieldRect, string.Empty)) {
				_SetName();
			}
			if (_name.Length>8) {
				_name.Substring(8);
			}
		}
	}
}
