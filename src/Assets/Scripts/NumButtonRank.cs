/*
 * Decorates a stage button with its saved results. Start finds the S_StatusManager, reads the
 * world number from the stage bar's BarScript and reads the stage number from the button's
 * StageButtonScript. It then loads that stage's rank and jewel values from PlayerPrefs. When a
 * value is nonzero, it adds the matching rank prefab or the jewel prefab as a child of the button,
 * scaled by both the bar's and the button's x scale.
 */
using UnityEngine;

// ステージの数字を貼り付ける機能  ボタンの数字、実行結果
public class NumButtonRank : MonoBehaviour {
	
	// ゲーム結果を表示するpng読み込む
	public Transform[] _Rank = new Transform[4];
	public Transform _Juwel;
	
	private Transform _PutRank;
	private Transform _PutJuwel;
	private int _worldNum;	
	private int _stageNum;
	
	private GameObject _StageSelectScript;
	
	private GameObject _Bar;
	
	private BarScript _BS;
	private S_StatusManager _SSM;
	
	// ゲーム結果のオブジェクト作成
	void Start () {
		
		_StageSelectScript = GameObject.Find("StageSelectScript");
		if (_StageSelectScript != null) {
			_SSM = _StageSelectScript.GetComponent<S_StatusManager>();
		}
		if (_SSM == null) {
			Destroy(gameObject);
		}
		
		_Bar = GameObject.Find("StageSelectBar");
		if (_Bar != null) {
			_BS = _Bar.GetComponent<BarScript>();
			_worldNum = _BS._WorldNum;
		}
		
		
		if(transform.GetComponent<StageButtonScript>() != null){
			_stageNum = transform.GetComponent<StageButtonScript>().StageNum;		
		}
		
		//ランクをPrefabsにして上に乗っける。
		if(_worldNum > 0){
			// Keys follow stage{world}_{stage}_rank, so world 2, stage 3 reads stage2_3_rank. A
			// missing key reads as 0 and shows nothing.
			string _get = "stage" + _worldNum + "_" + _stageNum + "_rank";
			
			
			int rank = PlayerPrefs.GetInt(_get); // 読み込む
			
			
			//0番目は表示なし NumButtonと置き換わっているので、それとの対比で見てください。
			if (rank > 0) {
				//ランクを張り付け
				_PutRank = Instantiate(_Rank[rank-1]) as Transform;
				_PutRank.parent = transform;
				_PutRank.localScale *= _Bar.transform.localScale.x * transform.localScale.x / 2;
				_PutRank.localPosition = new Vector3(0.25f,-0.25f,-1);
				
			}
			
			_get = "stage" + _worldNum + "_" + _stageNum + "_juwel";
			
			
			int juwel = PlayerPrefs.GetInt(_get); // 読み込む
			
			
			//0番目は表示なし
			if (juwel > 0) {
				//宝石を張り付け
				_PutJuwel = Instantiate(_Juwel) as Transform;
				_PutJuwel.parent = transform;
				_PutJuwel.localScale *= _Bar.transform.localScale.x * transform.localScale.x / 2;
				_PutJuwel.eulerAngles = new Vector3(0,0,20);
				_PutJuwel.localPosition = new Vector3(-0.3f,0.3f,-1);
				
			}
		}
		
		
	}
}
