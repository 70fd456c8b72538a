/*
 * Runs the option screen. At start it places the option GUI and a back button relative to the
 * camera's top-right corner, Escape returns to the Title scene, and the help view flips between
 * two pages a fixed number of frames after _idouF is set.
 */
using UnityEngine;

public class O_GUIManager : MonoBehaviour {
	
	public Transform _GUIOption;		//GUIオブジェクト用の変数宣言
	public Transform _GUIBack;
	//ヘルプ文表示の遷移処理
	public bool _idouF;
	//何ページ目を表示しているかのカウンター
	public int _Mode;
	//表示遷移に使うカウンター
	public int _Count;
	private GameObject _SE;
	//何フレーム前をラストにするか
	public int _MaxCount = 40;
	
	private Vector3 vec;
	
	// Use this for initialization
	void Start () {
		// vec is the top-right corner in world space. If vec.y is 4, the option GUI sits at y 3
		// and the back button is scaled by 4/3 and placed at y of about 3.33, near the left edge.
		vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
		Transform tempinst = Instantiate(_GUIOption) as Transform;
		tempinst.position = new Vector3(0, vec.y * 3/4, 0);
		
		Transform tempinst2 = Instantiate(_GUIBack) as Transform;
		tempinst2.localScale *= Mathf.Abs(vec.y / 3);
		tempinst2.position = new Vector3(-(vec.x) + Mathf.Abs(vec.y/6), Mathf.Abs(vec.y * 5 / 6), -5);
	}
	
	// Update is called once per frame
	void Update () {
		//Escキー入力にてTitleに戻る
		if(Input.GetKey(KeyCode.Escape))
		{
			// Esc on pc for back
			_GoTitle();
		}
		//処理中は遷移用チェックを行わない
		if(_idouF)
		{
			_Count++;
			//指定のマックス値に達したら遷移終了
			if(_Count >= _MaxCount)
			{
				// _Mode alternates between 0 and 1 each time a transition finishes, after
				// _MaxCount frames (40 by default).
				_Mode++;
				_Mode %= 2;
				_Count = 0;
				_idouF = false;
			}
		}
	}
	
	public void _GoTitle(){
		// With a FadeManager present, presses during a fade are ignored; without one, the scene
		// loads at once.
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
