/*
 * Plays a warning or caution sound through the editor's status manager, then spawns a warning
 * prefab chosen by the warning number and the stored language setting.
 */
using UnityEngine;

public class E_GUIManager : MonoBehaviour {
	
	private GameObject _EditorScript;
	private E_StatusManager _ESM;
	
	// Use this for initialization
	void Start () {
		_EditorScript = GameObject.Find ("EditorScript");
		
		if (_EditorScript != null) {
			_ESM = _EditorScript.GetComponent <E_StatusManager>();						
		}
		
		if(_ESM == null){
			Debug.Log("ERROR!!");
		}
	}
	
	public void _MakeKeikoku(int num){
		//音
		if(num == 6){
			_ESM._PlaySE (1);//大きい警告
		}else{
			_ESM._PlaySE (2);//小さい注意
		}
		
		int _lang = PlayerPrefs.GetInt("Setting_Language");
		// For num 3 and language 1 the path is "Editor/Keikoku/keikoku3_1"; if no resource is at
		// that path, nothing is spawned.
		string path = "Editor/Keikoku/keikoku" + num + "_" + _lang;
		
		Transform tran = (Transform)Resources.Load(path, typeof(Transform));
	    
	    if(tran != null){
		    Instantiate(tran);
		}
	}
}
