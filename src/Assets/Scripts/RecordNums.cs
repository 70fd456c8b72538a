/*
 * Shows one record on the result board, chosen by whichever _is flag is set. Start fills _Value
 * from PlayerPrefs: a counter capped at 99999, a count of rank-4 or jeweled stages over 4 worlds
 * of 10 stages, the stage with the largest _times value, or the index of the largest Record_Ball
 * value. doPut then turns _Value into child sprites.
 */
using UnityEngine;

public class RecordNums : MonoBehaviour {

/*記録用スクリプト
 * リザルトの三つの要素を計算して表示する関数
 * リザルトスクリプトはPrefabsに含まれているよ
 */

	public bool _isPlayNum = false;
	public bool _isSrankNum = false;
	public bool _isJuwelNum = false;
	public bool _isBallsNum = false;
	public bool _isMostStage = false;	//最下部記録
	public bool _isBirdName = false;	

	public bool _isFallenNum = false;
	public bool _isBlocksNum = false;
	public bool _doCulc = false;	//計算の意味

	// 記録するための変数
	private int _Value;	//記録表示時まで

	// 数字のテクスチャが入ってる
	public Transform[] _Nums = new Transform[12];
	// 0～5までの鳥の名前が入ってる
	public Transform[] _BirdName = new Transform[6];

	// ワールド番目・ステージ番目（最下部記録用）
	private int _World = 1;
	private int _Stage = 1;

	void Start(){
	
		// 記録用テクスチャの読み込みから。
		if(_isPlayNum){
			_Value = PlayerPrefs.GetInt("Record_Play");
			if(_Value >= 100000){
				_Value = 99999;
			}
		}

		if(_isSrankNum){
			for(int world = 1 ; world <= 4 ; world++){
				for(int stage = 1 ; stage <= 10 ; stage++){
					string _getString = "stage" + world + "_" + stage + "_rank";
					if (PlayerPrefs.GetInt(_getString) == 4){
						_Value ++;
					}
				}
			}
		}
		
		if(_isJuwelNum){
			for(int world = 1 ; world <= 4 ; world++){
				for(int stage = 1 ; stage <= 10 ; stage++){
					string _getString2 = "stage" + world + "_" + stage + "_juwel";
					if (PlayerPrefs.GetInt(_getString2) > 0){
						_Value ++;
					}
				}
			}
		}

		if(_isBallsNum){
			_Value = 6;
		}

		//もっとも落鳥を多く出したステージ
		if(_isMostStage){
			_World = 1;
			_Stage = 1;
			_Value = PlayerPrefs.GetInt("stage1_1_times");
			for(int world = 1 ; world <= 4 ; world++){
				for(int stage = 1 ; stage <= 10 ; stage++){
					string _getString2 = "stage" + world + "_" + stage + "_times";
					// Because the test is >=, later stages win ties, so when all counts are equal
					// the result is world 4, stage 10.
					if (PlayerPrefs.GetInt(_getString2) >= _Value){
						_Value = PlayerPrefs.GetInt(_getString2);
						_World = world;
						_Stage = stage;
					}
				}
			}

			string _getString3 = "stage" + _World + "_" + _Stage + "_times";

			// If the chosen stage has no count, _World becomes 100 and doPut shows only sprite 11.
			if(PlayerPrefs.GetInt(_getString3) <= 0){
				_World = 100;
			}

		}

		if(_isBirdName){
			int[] _record = new int[6];
			
			for(int i = 0 ; i < 6 ; i++){
				
				string ballname = ("Record_Ball" + (i+1));
				
				
				_record[i] = PlayerPrefs.GetInt(ballname);
			}
				
			_Value = 0;
			for(int i = 1 ; i < 6 ; i++){
				
				// The <= test also moves ties to the later index. For example, records
				// {3,5,5,0,0,0} give _Value 2.
				if(_record[_Value] <= _record[i])_Value = i;
			}

			// 20 marks no record; putName shows sprite 11 for any value of 10 or more.
			if(_record[_Value] <= 0)_Value = 20;
		}


		if(_isFallenNum){
			_Value = PlayerPrefs.GetInt("Record_Fallen");
			if(_Value >= 100000){
				_Value = 99999;
			}
		}

		if(_isBlocksNum){
			_Value = PlayerPrefs.GetInt("Record_Blocks");
			if(_Value >= 100000){
				_Value = 99999;
			}
		}

		doPut();

	}


	//ここでオブジェクトを置く
	private void doPut(){
		if(!_isBirdName && !_isMostStage){

			int _rest = _Value;
			for (int i = 0 ; i < 6 ; i++){
				// Digits go least significant first at keta 0, 1 and so on. A zero value still
				// puts one 0 because the break is skipped at i = 0. For example, 407 puts 7, 0, 4,
				// then stops when _rest reaches 0.
				if(i!= 0 && _rest == 0){
					break;
				} else{
					putNum(_rest % 10, i );
					_rest /= 10;
				}
			}
		} else if (_isBirdName) { //いちばん鳥の名前用
			putName();

		} else if (_isMostStage) {

			//おまけ
			if(_World < 20){
				putNum(_Stage,0);
				putNum(11,1);
				putNum(_World,2);


			} else {
				
				putNum(11,0);
			}



		}

	}

	// 	num = どの数字を、
	//	keta = 何桁目に置くのか
	private void putNum(int num, int keta){
		Transform _putThing = Instantiate(_Nums[num]) as Transform;
		_putThing.parent = transform;
		// Each keta sits one unit further left, so keta 0 is at x -1 and keta 2 at x -3.
		_putThing.localPosition = new Vector3(-1.0f*(keta+1),0.5f,0);
		_putThing.localScale = Vector3.one;

	}

	//鳥の名前用
	private void putName(){
		if (_Value < 10) {
			Transform _putThing = Instantiate(_BirdName[_Value]) as Transform;
			_putThing.parent = transform;
			_putThing.localPosition = Vector3.up * 0.6f + Vector3.left * 0.5f;
			_putThing.localScale = new Vector3(-0.4f,0.4f,1.0f);
		} else{
			putNum(11,0);
		}

	}
}
