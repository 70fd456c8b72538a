/*
 * Builds the stage-select buttons at Start under a new empty GUI object. The ball-select and
 * record prefabs are picked by the saved Setting_Language index, and a Tutorial_ prefab for the
 * same index is loaded from Resources. These and the back button are each scaled by a third of the
 * camera's top-right world y and placed near the left edge.
 */
using UnityEngine;

public class S_GUIManager : MonoBehaviour {

/*変数宣言 */

	public Transform[] _GUIBallSelect = new Transform[11];
	public Transform[] _GUIRecord = new Transform[11];
	public Transform _GUIBack;

	public float _xOffset = 0.0f;

	public float _x = 0.0f;

	//内部で情報やり取りするよう
	private Vector3 vec;

	private GameObject _WorldButtons;
	private GameObject _StageSelectScript;
	private S_StatusManager _SSM;
	private S_GUIManager _SGM;

	public float[] _WorldCenter = new float[20];

	public float[] _BitweenWorld = new float[20];

	private GameObject _GUIContener;

	void Start () {

		// GUIのオブジェクトを作る
		_GUIContener = new GameObject();
		_GUIContener.name = "GUI";




		// vec is the world point of the screen's top-right corner, so -vec.x is the left edge and
		// vec.y*5/6 lies near the top or bottom.
		vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,Screen.height,0));

		// Resetting to 0 keeps the index inside the 11-element prefab arrays.
		if(PlayerPrefs.GetInt("Setting_Language") >= 11 || PlayerPrefs.GetInt("Setting_Language") < 0){
			PlayerPrefs.SetInt("Setting_Language",0);
		}

		Transform _GUIBall = Instantiate(_GUIBallSelect[PlayerPrefs.GetInt("Setting_Language")]) as Transform;
		_GUIBall.localScale *= Mathf.Abs(vec.y/3);
		_GUIBall.parent = _GUIContener.transform;
		_GUIBall.position = new Vector3(-vec.x + Mathf.Abs(vec.y/6) , -Mathf.Abs(vec.y*5/6),-1.0f);

		//他言語対応するときは文章を変えるだけだよ。
		Transform _GUIRec = Instantiate(_GUIRecord[PlayerPrefs.GetInt("Setting_Language")]) as Transform;
		_GUIRec.localScale *= Mathf.Abs(vec.y/3);
		_GUIRec.parent = _GUIContener.transform;
		_GUIRec.position = new Vector3(-vec.x + Mathf.Abs(vec.y*3/6) , -Mathf.Abs(vec.y*5/6),-1.0f);
		
		
		Transform _GUIback = Instantiate(_GUIBack) as Transform;
		_GUIback.localScale *= Mathf.Abs(vec.y/3);
		_GUIback.parent = _GUIContener.transform;
		_GUIback.position = new Vector3(-vec.x + Mathf.Abs(vec.y/6) , Mathf.Abs(vec.y*5/6),-1.0f);



		// 言語対応につきボタン画面を変更
		Transform _tutorial = Resources.Load("StageSelect/Btn/Tutorial_"+PlayerPrefs.GetInt("Setting_Language"),typeof(Transform)) as Transform;
		Transform _GUITuto = Instantiate(_tutorial) as Transform;
		_GUITuto.localScale *= Mathf.Abs(vec.y/3);
		_GUITuto.parent = _GUIContener.transform;
		_GUITuto.position = new Vector3(-vec.x + Mathf.Abs(vec.y/6) , -Mathf.Abs(vec.y*3/6),-1.0f);


    
	}
}
