/*
 * Rebuilds a stage from the string in the PlayerPrefs key Editor_PlayStage when the object starts.
 * _MakeStage creates a new "StageObjects" root and parses the string into a start point and part
 * records. It then instantiates each part's prefab from Resources under the root and finally adds
 * the start marker. Each call makes a fresh root.
 */
using UnityEngine;

public class G_CreateTestStage : MonoBehaviour
{
	//生成したゲームオブジェクトを入れる空欄
	private GameObject _StageObjects;
	private float _startX;
	private float _startY;
	private int _ObjectsNum;
	private int _BackgroundNum;
	private string[] _StageObjectsDate = new string[100];
	
	//開始フレームに入るやつ
	void Start ()
	{
		_MakeStage();
	}
	
	//基本的に作りたいときはこれを実行
	public void _MakeStage()
	{
		_StageObjects = new GameObject();
		_StageObjects.name = "StageObjects";
	
		//ステージデータ取得
		_GetStageDate();
		
		//床など作成
		_MakeFloors();
		//干しシイタケや旗を作成
		_MakeFlags();
		
		//スタート開始地点を作成
		_MakeStartPosition();
	}
	
	//表示しているステージのデータを取得
	public void _GetStageDate()
	{
		//全部の数値を-でくぎる
		_StageObjectsDate = PlayerPrefs.GetString("Editor_PlayStage").Split('-');
		//最初のデータの数値と位置座標を_で区切ってstringに格納
		string[] _stringData = _StageObjectsDate[0].Split('_');
		//最初のデータの先頭に、設置している床などの数があるから、_ObjectsNumに保存
		_ObjectsNum = int.Parse(_stringData[0]);
		//最初のデータの2番目に、X座標がある
		_startX = int.Parse(_stringData[1]);
		//最初のデータの3番目に、Y座標がある
		_startY = int.Parse(_stringData[2]);

		// Record 0 is count_x_y, with x and y in the packed thousandths form written by
		// EditorPartsScript._IssuePrefs; any further fields are not read here.
		_startX = culcZahyou((int)_startX);
		_startY = culcZahyou((int)_startY);
	}

	//座標を計算する
	private float culcZahyou(int num)
	{
		float returnFloat = 0;

		// Values above 200000 are negative: 201670 keeps 1670 and becomes -1.67, while 102950
		// becomes 2.95.
		if(num > 200000)
		{
			returnFloat = num % 100000;
			returnFloat *= -1;
		}
		else{
			returnFloat = num % 100000;
		}

		returnFloat /= 1000;

		return returnFloat;
	}
	
	//床などを作る
	public void _MakeFloors()
	{
		//読み込んだ数だけ生成
		for(int i = 1; i <= _ObjectsNum; i++)
		{
			//_ で数値を区切る(Floor1_1 -> Floor1,1)
			string[] _FloorData;
			// Records 1 to _ObjectsNum each hold kind_x_y_z_rotation, so the string must contain
			// at least that many records after record 0.
			_FloorData = new string[5];
			_FloorData = _StageObjectsDate[i].Split('_');
			
			//ObjectsNumの数値分の生成をするためのループ
			//区切った文字列の最初の物にはFloor1やObject12などの情報が入っている為、それを小分けにできるようにint型に
			int _ObjectKind = int.Parse(_FloorData[0]);
			
			//座標にするため、int型に変える
			float _FloorObjectpositionX = int.Parse(_FloorData[1]);
			float _FloorObjectpositionY = int.Parse(_FloorData[2]);
			float _FloorObjectpositionZ = int.Parse(_FloorData[3]);

			// Rotation is stored without a band, in thousandths of a degree, so 90000 becomes 90.
			float _FloorObjectRotation = int.Parse(_FloorData[4]) / 1000f;
			
			_FloorObjectpositionX = culcZahyou((int)_FloorObjectpositionX);
			_FloorObjectpositionY = culcZahyou((int)_FloorObjectpositionY);
			_FloorObjectpositionZ = culcZahyou((int)_FloorObjectpositionZ);
			
			//オブジェクトの種類に分ける
			Transform _loadFloorObject;
			string _LoadFilePath = "";

			//床
			if(_ObjectKind < 100)
			{
				// Kinds under 100 name a floor prefab by group and variant: 23 loads
				// Floors/Floor3_3 and 7 loads Floors/Floor1_7. Larger kinds load Objects/Object
				// followed by the number.
				int _subKind = _ObjectKind % 10;
				_ObjectKind = _ObjectKind / 10 + 1;

				_LoadFilePath = "Floors/Floor" + _ObjectKind + "_" + _subKind;
			}
			//其の他オブジェクト
			else{
				_LoadFilePath = "Objects/Object" + _ObjectKind;
			}

			
			//これにて読み込み。Resourcesディレクトリに入っているから大丈夫
			_loadFloorObject = (Transform)Resources.Load(_LoadFilePath , typeof(Transform));
			
			//床を読み込んで、生成し、座標を代入
			Transform _Object = Instantiate(_loadFloorObject) as Transform;
			_Object.parent = _StageObjects.transform;
			_Object.position = new Vector3(_FloorObjectpositionX,_FloorObjectpositionY,_FloorObjectpositionZ);
			
			_Object.eulerAngles = new Vector3(0,0,_FloorObjectRotation);
		}
	}
	
	public void _MakeFlags()
	{
	}

	void _MakeStartPosition()
	{
		Transform _Object = (Transform)Resources.Load("Objects/StartPosition" , typeof(Transform));
		
		Transform _startPosition = Instantiate(_Object) as Transform;
		
		//生成位置を作る
		_startPosition.parent = _StageObjects.transform;
		
		// The start marker always sits at depth 1, whatever the stored data says.
		_startPosition.position = new Vector3(_startX,_startY,1);
	}
}
