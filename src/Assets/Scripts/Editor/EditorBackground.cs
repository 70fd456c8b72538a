/*
 * Places a background icon sized to fit between the camera's top and under-menu edges, and
 * switches among four background prefabs. The chosen index is stored per editor slot in
 * PlayerPrefs. Start computes the icon's position and scale once, then shows the saved background;
 * _ChangeBackground steps the index and rebuilds both children.
 */
using UnityEngine;

public class EditorBackground : MonoBehaviour {

	public int _positionNum;//0=左上、1=中央上、3=中央下
	public int _TotalBtnNum;
	
	private Vector3 vec; //カメラの左上端の座標
	private Vector3 _position;
	private Vector3 _scale;//今は正方形を前提にしています

	
	
	// Use this for initialization
	void Start () {
		if(GameObject.Find("BackGround") != null){
			Destroy(GameObject.Find("BackGround"));
		}
		
		vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
		// The height from the top edge to the under-menu edge is split into _TotalBtnNum*2 parts,
		// and _positionNum picks which slot centre the icon uses.
		Vector3 UnderMenuVec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0));
		
		//ボタンの中心座標
		_position = new Vector3((vec.x + 8.4f)/2, (vec.y * (_TotalBtnNum*2 + 1 - 2*_positionNum) + UnderMenuVec.y * (-1 + 2*_positionNum)) / (_TotalBtnNum*2),0);
		
		//ボタンのサイズ
		float _s1 = (vec.y - (vec.y*(_TotalBtnNum*2 - 1) + UnderMenuVec.y)/(_TotalBtnNum*2)) * 2 * 0.9f;//上下の高さから
		float _s2 = ((vec.x - 8.4f)) * 0.9f;//左右の幅
		
		// Takes the smaller of the height-based and width-based sizes, so the square icon fits
		// both.
		if(_s2 >= _s1){
			_scale = new Vector3(_s1, _s1, 1);
		}else{
			_scale = new Vector3(_s2, _s2, 1);
		}
			_MakeBackGroundStart();

	}
		
	public void _MakeBackGroundStart(){
		_ChangeBackground(0);
	}
	

	
	
	public void _ChangeBackground(int num){
		foreach(Transform child in transform){
			if(child.name == "Background"){
				Destroy(child.gameObject);
			}else if(child.name == "BackgroundIcon"){
				Destroy(child.gameObject);
			}
		}
		
		int _editNum = PlayerPrefs.GetInt("Editor_NowEditNum");
		int _Back = PlayerPrefs.GetInt("Editor" + _editNum + "_System_Background");
		_Back += num;
		// The index wraps within 0..3: -1 becomes 3 and 4 becomes 0.
		if(_Back < 0){
			_Back = 3;
		}else if(_Back >= 4){
			_Back = 0;
		}
		PlayerPrefs.SetInt("Editor" + _editNum + "_System_Background", _Back);
		
		//読み出して生成
		Transform _Prefab;
		string _path1 = "Editor/Background/Background"+_Back;
		string _path2 = "Editor/Background/BackgroundIcon"+_Back;
		
		
		_Prefab = (Transform)Resources.Load(_path1, typeof(Transform));
		Transform _setTran1 = Instantiate(_Prefab) as Transform;
		_setTran1.parent = transform;
		// These names let the next call find and destroy the old children.
		_setTran1.name = "Background";
		_setTran1.position = new Vector3(0,0,100);
		
		
		_Prefab = (Transform)Resources.Load(_path2, typeof(Transform));
		Transform _setTran2 = Instantiate(_Prefab) as Transform;
		_setTran2.parent = transform;
		_setTran2.name = "BackgroundIcon";
		_setTran2.position = _position;
		_setTran2.localScale = _scale;
	}
}
