/*
 * Turns a click on a palette item into a new editor part. It clones the _Object prefab, hands the
 * clone a drag offset and sets its _isStart. Then it parents the clone under the container that
 * matches this item's kind flag, or destroys it when that container is already full. Containers
 * are looked up by name in Start and retried in Update until the floor container exists. The flags
 * are tested in the order floor, flag, object, so only the first true one counts; with none set,
 * the clone stays unparented.
 */
using UnityEngine;

public class EditorPartsParentScript : MonoBehaviour
{

	public bool _isFloor;				//床、もしくは干しシイタケか
	public bool _isFlag;				//チェックポイント
	public bool _isBomb;				//爆弾

	public bool _isObject;				//オブジェクト

	public Transform _Object;			//床等の情報

	//親のコンテナ
	private GameObject _FloorContener;
	private GameObject _FlagContener;

	//オブジェクトの親のコンテナ
	private GameObject _ObjectContener;

	//スクリプトをまとめる箱
	private GameObject _EditorScript;
	//GUI
	private E_GUIManager _EG;
	//ステータス管理
	private E_StatusManager _ESM;

	void Start ()
	{
		//親コンテナ
		_FloorContener = GameObject.Find("FloorContener");
		_FlagContener = GameObject.Find("FlagContener");

		//オブジェクト所属のコンテナ
		_ObjectContener = GameObject.Find("ObjectContener");
		//スクリプトコンテナ
		_EditorScript = GameObject.Find("EditorScript");
		
		//スクリプトコンテナから、それぞれのスクリプトを読み込む
		if(_EditorScript != null)
		{
			_EG = _EditorScript.GetComponent<E_GUIManager>();
			_ESM = _EditorScript.GetComponent<E_StatusManager>();
		}
		
		//エラーチェック
		if(_EG == null || _ESM == null)
		{
			Debug.Log("ERROR!!");
		}
	}
	
	void Update ()
	{
		//親がないときは、無いときは親を探しに行く（初めの数フレーム用）
		if(_FloorContener == null)
		{
			// All three are fetched again together, but only the floor container is tested, so the
			// flag and object containers are not retried once the floor one is found.
			_FloorContener = GameObject.Find("FloorContener");
			_FlagContener = GameObject.Find("FlagContener");
			_ObjectContener = GameObject.Find("ObjectContener");
		}
	}
	
	//クリックした時、その位置に床や干しシイタケを生成する
	void OnMouseDown()
	{
		//ポップアップ表示中は無効
		if(!_ESM._DisplayPopUp)
		{
			//クリック処理
			Vector3 _mousePosition = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Transform Me = Instantiate(_Object) as Transform;
			Me.GetComponent<EditorPartsScript>()._offset = _mousePosition;
		
			Me.GetComponent<EditorPartsScript>()._isStart = true;

			//床、干しシイタケの処理
			if(_isFloor)
			{
				//置いたフロアの数を探る.置いたフロア数が上限値の場合はポップアップを出す
				int _FloorCount = 0;
				// Counts direct children only, and the cap is checked before adding: with 10
				// floors already placed, the eleventh clone is destroyed and the refusal message
				// is shown instead.
				foreach (Transform child in _FloorContener.transform)
				{
					_FloorCount ++;
				}
	
				//置ける上限
				if(_FloorCount >= 10)
				{
					Destroy(Me.gameObject);
					_EG._MakeKeikoku(1);
				}
				//上限以下
				else
				{
					//SE再生
					_ESM._PlaySE(1);
	
					//ゲームの子インスタンスにする
					Me.name = "Floor";
					Me.parent = _FloorContener.transform;
				}
			}
			
			//チェックポイントの処理
			else if(_isFlag)
			{
				//置いたチェックポイント数を探る.置いたチェックポイント数が上限値の場合はポップアップを出す
				int _FlagCount = 0;
				foreach (Transform child in _FlagContener.transform)
				{
					_FlagCount ++;
				}
				
				//置ける上限
				if(_FlagCount >= 6)
				{
					Destroy(Me.gameObject);
					_EG._MakeKeikoku(2);
				}
				//以下
				else
				{
					//SE再生
					_ESM._PlaySE(1);

					Me.name = "Flag";
					Me.parent = _FlagContener.transform;
				}
			}
			
			//オブジェクトの処理
			else if(_isObject)
			{
				int _ObjectCount = 0;
				foreach (Transform child in _ObjectContener.transform)
				{
					_ObjectCount ++;
				}
				
				//置ける上限
				if(_ObjectCount >= 10)
				{
					Destroy(Me.gameObject);
					_EG._MakeKeikoku(3);
				}
				//上限以下
				else
				{
					//SE再生
					_ESM._PlaySE(1);
					
					//ゲームの子インスタンスにする
					Me.name = "Object";
					Me.parent = _ObjectContener.transform;
				}
			}
		}
	}
}
