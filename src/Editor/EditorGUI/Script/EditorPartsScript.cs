/*
 * Drives one placed editor part through a drag cycle. While _Drag is true, the part follows the
 * mouse plus _offset. If its summed movement stays at or under 0.5 for 40 frames, a "kaiten"
 * handle is loaded and _state becomes 1, where the part turns to face the mouse. On release, the
 * part's colour is restored, it is clamped by PositionKakunin, and a freshly created part records
 * its first undo entry; if released over a "CantCreateBall" trigger, it moves under
 * DustBoxContener. _IssuePrefs writes the part to PlayerPrefs and returns its encoded record, and
 * _CollideJudge raycasts for overlaps.
 */
using UnityEngine;

public class EditorPartsScript : MonoBehaviour
{
	/// <summary>
	/// In state 0 the part follows the mouse and counts stillness for the handle; in state 1 it
	/// rotates toward the mouse until the drag ends.
	/// </summary>
	public int _state;					//カーソルの状態遷移用
										//0 = パーツ	1 = 回転

	public bool _isPiyo;				//スタート地点であるかどうか
	public bool _isFloor;				//床 干しシイタケ
	public bool _isFlag;				//旗(checkpoint)
	public bool _isObject;				//オブジェクト

	public int _FloorKind;				//床等の種類

	public int _figureValue;			//図形によって値を変えたい

	public Vector3 _LastPosition;		//最後にいた座標（コライダ内に入った際、移動できないフィールド内に入りかけていたらここに戻るように）

	public Transform _Parent;			//親の情報（ハート作る用）

	public Vector3 _offset = Vector3.zero;				//クリック位置と自身の座標の差
	
	//床のコライダの座標
	//円形
	public float _CircleR = 1f;

	//矩形
	public Vector2[] _SquareR = new Vector2[4];
	
	/// <summary>
	/// [0] holds this frame's dragged position and [1] the previous frame's, so each frame adds one
	/// step length to _TotalDistance.
	/// </summary>
	private Vector2[] _Distance = new Vector2[2];		//移動判定用のやーつ

	[HideInInspector]
	public bool _isStart;								//作成直後のフレーム判定用
	private float _TotalDistance;						//穴判定用

	private bool _Drag = true;							//ドラッグしているときtrue
	/// <summary>
	/// Starts at 500, above the 300 limit checked in Update, so a part dragged straight after
	/// creation never gets the handle. OnMouseDown resets it to 0, and 500 is written back once the
	/// handle appears or the part moves too far.
	/// </summary>
	private int _Count = 500;							//一定時間起き動かさなかったら回転ボタンが出てくるためのカウント

	private float _blue;								//警告用。赤くなるかわりに青くする。
	private bool  _keikokuBlue;							//警告を開始するためのフラグ。他のパーツに重なったときこれがオンになる。

	private bool _collideDelete;						//くずかご入りを判断する

	private GameObject _EditorScript;
	private GameObject _Me;
	private E_StatusManager _ESM;
	
	void Start()
	{
		//スタートはドラッグできない
		if(_isPiyo)
		{
			_Drag = false;
		}

		//画面下には配置できない
		if(transform.position.y > -6.25f)
		{
			_Drag = false;
		}

		//スクリプトコンテナ取得
		_EditorScript = GameObject.Find("EditorScript");
		
		//WEB上でプレイする時は、ここに基本ステータスを入れておく
		if(_EditorScript != null)
		{
			//インフォメーション取得
			_ESM = _EditorScript.GetComponent<E_StatusManager>();
		}
		
		//エラーチェック
		if(_ESM == null)
		{
			Debug.Log("ERROR!!");
			Destroy(gameObject);
		}
		
		//自分を保持
		_Me = gameObject;
	}
	
	void Update()
	{
		switch(_state)
		{
			//パーツ用feature
		case 0:
			if(_Drag)
			{
				//ドラッグ開始地点を保存。ドラッグ終わり地点を保存。
				_Distance[1] = _Distance[0];

				Vector3 v3 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				_Me.transform.position = v3 + _offset;

				_Distance[0] = transform.position;

				//二点間の距離を足す
				_TotalDistance += Vector2.Distance(_Distance[0],_Distance[1]);

				//点間の距離が一定値以下のまま一定時間経つと、回転ボタンが出現する
				if(_TotalDistance <= 0.5f && _Count < 300 && !_isPiyo)
				{
					//回転開始
					_Count ++;

					//一定時間動いていなかったら、回転ボタンを出す
					if(_Count >= 40)
					{
						_state = 1;
						_Count = 500;

						//回転ボタンをつける
						string FullPath = "Editor/GUI/GUI_Kaiten";
						//ロード
						Transform _Kaiten = Resources.Load( FullPath, typeof(Transform) ) as Transform;
		
						//インスタンス化
						Transform Kaiten =  Instantiate(_Kaiten) as Transform;
						Kaiten.parent = transform;
						// The handle is named "kaiten" so that case 1 can find it by name and
						// destroy it when the drag ends.
						Kaiten.name = "kaiten";
						Kaiten.transform.localPosition = new Vector3(0f,0f,-0.1f);
					}
				}

				//動かしたら回転ボタンは出さない
				else if(_TotalDistance > 0.5f)
				{
					_Count = 500;
				}
			}
			break;
			
			//カーソル回転用feature
		case 1:
			if(_Drag)
			{
				Vector3 v3 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				Vector2 nowPosition  = new Vector2(v3.x,v3.y);
				Vector2 myPosition = new Vector2(transform.position.x,transform.position.y);
				// Gives the angle in degrees from the part's centre to the mouse, from 0 to 360
				// measured from +x toward +y.
				float rota = CulculateEuler(myPosition,nowPosition);	//角度計算
				_Me.transform.eulerAngles = new Vector3(0,0,rota);
			}

			//解除
			else
			{
				//回転状態を解除
				_state = 0;

				//回転ボタンが存在するならば削除
				if(_Me.transform.FindChild("kaiten") != null)
				{
					Destroy(transform.FindChild("kaiten").gameObject);
				}
			}
			break;
		}

		//ドラッグ中にスクリーンから指を離すと、ドラッグを終了する
		if(_Drag && Input.GetMouseButtonUp(0))
		{
			//編集中の色を戻す
			_Me.transform.renderer.material.color = new Color(1,1,1,1);
			
			//配置座標を確認
			if(_isPiyo)
			{
				// The start point is clamped even when it is over the bin, since it is never
				// binned; other parts are clamped only when they are not sitting on the bin.
				PositionKakunin();
			}

			if(!_collideDelete)
			{
				//配置座標を確認
				PositionKakunin();

				if(_isStart)
				{
					// Only for a part just cloned from the palette: the undo entry stores
					// (-99,0,0) and DustBoxContener as the restore position and parent instead of
					// the current ones. _isStart is then cleared so this happens once, and a
					// DustBoxContener object must exist at this point.
					_ESM._MakeUndo(new Vector3(-99,0,0),_Me.transform.eulerAngles.z,gameObject,GameObject.Find("DustBoxContener").transform);
					_isStart = false;
				}
			}

			//ドラッグ終了
			_Drag = false;
		}
		
		//警告用Animation
		if(_keikokuBlue)
		{
			_keikokuBlueAnimation();
		}
	}
	
	//床等の位置が画面外にいかないように変更する
	void PositionKakunin()
	{
		float x = _Me.transform.position.x;
		float y = _Me.transform.position.y;
		
		// A coordinate past a limit is pulled slightly inside it: x = 9.0 becomes 8.2, while x =
		// 8.3 is left alone; y beyond ±6.25 becomes ±6. Depth is always reset to 20.
		if(x < -8.4f)
		{
			x = -8.2f;
		}
		else if(x > 8.4f)
		{
			x = 8.2f;
		}
		
		if(y > 6.25f)
		{
			y = 6f;
		}
		
		else if(y < -6.25f)
		{
			y = -6f;
		}
		
		_Me.transform.position = new Vector3(x,y,20);
	}
	
	//床の情報を保存するためのstring Editor1の1.67f,-2.95f,0のヤツ、という情報が付加される
	public string _IssuePrefs(int editorNum,int ObjectNum)
	{
		//スタート地点だった場合
		if(_isPiyo)
		{
			string Floor = "Editor" + editorNum + "_System_FloorNum";
			string Object = "Editor" + editorNum + "_System_ObjectNum";
			string Flag = "Editor" + editorNum + "_System_FlagNum";

			string StartX = "Editor" + editorNum + "_System_StartX";
			string StartY = "Editor" + editorNum + "_System_StartY";

			string BackgroundNum = "Editor" + editorNum + "_System_Background";

			//壊れるオブジェクトの数を保存
			PlayerPrefs.SetInt(Floor,ObjectNum);
			// Counts every object in the scene with these tags, not only this part's siblings.
			PlayerPrefs.SetInt(Object,GameObject.FindGameObjectsWithTag("OjamaBlock").Length);
			PlayerPrefs.SetInt(Flag,GameObject.FindGameObjectsWithTag("CheckPoint").Length);

			PlayerPrefs.SetFloat(StartX,_Me.transform.position.x);
			PlayerPrefs.SetFloat(StartY,_Me.transform.position.y);


			// Coordinates are packed as whole thousandths plus a sign band. For example, x = -1.67
			// gives 1670 + 200000 = 201670 and y = 2.95 gives 102950, so no minus sign enters the
			// record. G_CreateTestStage.culcZahyou reverses this while the magnitude stays under
			// 100.
			int TotalFloorDate = (int)(Mathf.Abs(_Me.transform.position.x) * 1000);
			if(_Me.transform.position.x < 0)
			{
				TotalFloorDate += 200000;
			}
			else
			{
				TotalFloorDate += 100000;
			}
			
			int TotalWallDate = (int)(Mathf.Abs(_Me.transform.position.y) * 1000);
			if(_Me.transform.position.y < 0)
			{
				TotalWallDate += 200000;
			}
			else
			{
				TotalWallDate += 100000;
			}

			// The start record is the part count, start x, start y and the background number read
			// back from PlayerPrefs, joined by '_'.
			string sendDate = ObjectNum.ToString() + "_" + TotalFloorDate + "_" + TotalWallDate + "_" + PlayerPrefs.GetInt(BackgroundNum);

			return sendDate;
		}
		//スタート地点以外
		else
		{
			//種類が未設定の場合
			if(_FloorKind == 0)
			{
				// A part whose kind is 0 writes no prefs and yields no record.
				return string.Empty;
			}

			string FloorKind = "Editor" + editorNum + "_Floor" + ObjectNum + "_Kind";
			string FloorX = "Editor" + editorNum + "_Floor" + ObjectNum + "_X";
			string FloorY = "Editor" + editorNum + "_Floor" + ObjectNum + "_Y";
			string FloorZ = "Editor" + editorNum + "_Floor" + ObjectNum + "_Z";

			string FloorRotate = "Editor" + editorNum + "_Floor" + ObjectNum + "_Rotate";

			PlayerPrefs.SetInt(FloorKind,_FloorKind);
			PlayerPrefs.SetFloat(FloorX,_Me.transform.position.x);
			PlayerPrefs.SetFloat(FloorY,_Me.transform.position.y);
			// Each part's saved depth is lowered by 0.01 per index, so index 3 at z 20 saves 19.97
			// and parts keep distinct depths.
			PlayerPrefs.SetFloat(FloorZ,_Me.transform.position.z - ObjectNum * 0.01f);
			PlayerPrefs.SetFloat(FloorRotate,_Me.transform.localEulerAngles.z);

			
			int TotalFloorDate = (int)(Mathf.Abs(_Me.transform.position.x) * 1000);
			if(_Me.transform.position.x < 0)
			{
				TotalFloorDate += 200000;
			}
			else
			{
				TotalFloorDate += 100000;
			}
			
			int TotalWallDate = (int)(Mathf.Abs(_Me.transform.position.y) * 1000);
			if(_Me.transform.position.y < 0)
			{
				TotalWallDate += 200000;
			}
			else
			{
				TotalWallDate += 100000;
			}

			// Encodes the same shifted depth, but the sign band is chosen from the unshifted z.
			int TotalZDate = (int)(Mathf.Abs( (_Me.transform.position.z - ObjectNum * 0.01f) ) * 1000);
			if(_Me.transform.position.z < 0)
			{
				TotalZDate += 200000;
			}
			else
			{
				TotalZDate += 100000;
			}

			// eulerAngles.z already lies between 0 and 360, so rotation needs no sign band: 90
			// degrees becomes 90000.
			int FloorRotateDate = (int)(Mathf.Abs(_Me.transform.eulerAngles.z) * 1000);

			// The leading '-' opens a part record; G_CreateTestStage splits the stage string on
			// '-' and reads these fields as kind_x_y_z_rotation.
			string sendDate = "-" + _FloorKind + "_" + TotalFloorDate + "_" + TotalWallDate + "_" + TotalZDate + "_" + FloorRotateDate;
			
			return sendDate;
		}
	}
	
	//クリックした瞬間に、自身を操作できるようにする
	void OnMouseDown()
	{
		//ポップアップ表示中は操作できない
		if(!_ESM._DisplayPopUp)
		{
			Vector3 v3 = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// The grip offset keeps the part from jumping to put its centre under the mouse.
			_offset = _Me.transform.position - v3;
			_Distance[0] = transform.position;
		
			_Drag = true;

			//一定時間動いていなかったら回転ボタンを出す
			_TotalDistance = 0f;
			// Restarting the stillness count lets a held part earn the rotate handle.
			_Count = 0;

			//警告用アニメーションを終了
			_keikokuBlue = false;
			
			//編集中は半透明に
			_Me.transform.renderer.material.color = new Color(1,1,1,0.6f);

			//Undo処理を登録
			_ESM._MakeUndo(transform.position,transform.eulerAngles.z,gameObject,transform.parent.transform);
		}
	}
	
	//マウスクリックが終了したら、警告アニメーションを止める
	void OnMouseUp()
	{
		_keikokuBlue = false;
	}
	
	//他のコライダと接していたら、警告を出してfalseを返す
	public bool _CollideJudge()
	{
		//スタート地点の場合のコライダ相棒
		if(_isPiyo)
		{
			// The start point is tested as a circle: 72 rays of length 0.8, one every 5 degrees
			// from its centre, first against FloorAndWalls and then against OjamaBlock.
			float radius = 0.8f;
			Vector2 _StartPosition = new Vector2(_Me.transform.position.x,_Me.transform.position.y);

			//円形コライダ判定
			for (int r = 0; r < 360; r += 5) 
			{
				//角度をラジアンに変換
				Vector2 direction = new Vector2(Mathf.Cos(r*Mathf.PI/180f), Mathf.Sin(r*Mathf.PI/180f));
				
				RaycastHit2D hit = Physics2D.Raycast(_StartPosition,direction,radius,1 <<LayerMask.NameToLayer("FloorAndWalls"));
				
				//何かにあたった場合
				if(hit.transform != null)
				{
					//当たった相手にも警告を出す
					if(hit.transform.GetComponent<EditorPartsScript>() != null)
					{
						// Both parts of a collision start the blue flash, and the first hit ends
						// the search with false.
						hit.transform.GetComponent<EditorPartsScript>()._isKeikokuTaisyou();
					}

					_isKeikokuTaisyou();
					
					return false;
				}

				hit = Physics2D.Raycast(_StartPosition,direction,radius,1 <<LayerMask.NameToLayer("OjamaBlock"));
				
				//何かにあたった場合
				if(hit.transform != null)
				{
					//当たった相手にも警告を出す
					if(hit.transform.GetComponent<EditorPartsScript>() != null)
					{
						hit.transform.GetComponent<EditorPartsScript>()._isKeikokuTaisyou();
					}

					_isKeikokuTaisyou();
					
					return false;
				}
			}
		}
		
		//オブジェクトの場合のコライダ相棒
		else if(_isObject)
		{
			// The part's own layer is saved and swapped to 15 for the test; every return path
			// below puts it back and destroys the two helpers.
			int _myLayer = gameObject.layer;
			
			gameObject.layer = 15;
			
			// Two temporary children turn the local corners in _SquareR into world points, so the
			// rays follow the part's current rotation and scale.
			GameObject LeftRaySenHasseiGenten = new GameObject();
			GameObject RightRaySenHasseiGenten = new GameObject();
			
			LeftRaySenHasseiGenten.transform.parent = transform;
			RightRaySenHasseiGenten.transform.parent = transform;
			
			
			//矩形の4辺と2本の対角線を調べる
			for (int r = 0; r < 6; r ++) 
			{
				// Segments r = 0..3 are the edges 0-1, 1-2, 2-3 and 3-0, and r = 4, 5 are the
				// diagonals 0-2 and 1-3; each ray runs exactly from one corner to the other.
				int fromCorner;
				int toCorner;
				
				if (r == 0)
				{
					fromCorner = 0;
					toCorner = 1;
				}
				else 
				{
					if (r == 1)
					{
						fromCorner = 1;
						toCorner = 2;
					}
					else 
					{
						
						if (r == 2)
						{
							fromCorner = 2;
							toCorner = 3;
						}
							
						else {
							if (r == 3)
							{
								fromCorner = 3;
								toCorner = 0;
							}
								
							else {
								
								if (r == 4)
								{
									fromCorner = 0;
									toCorner = 2;
								}
									
								else{
									fromCorner = 1;
									toCorner = 3;
								}
							}	
						}
					}
				}
				
				LeftRaySenHasseiGenten.transform.localPosition = new Vector3( _SquareR[fromCorner].x, _SquareR[fromCorner].y, 0);
				RightRaySenHasseiGenten.transform.localPosition = new Vector3( _SquareR[toCorner].x, _SquareR[toCorner].y, 0);
				
				Vector2 _LeftStart = new Vector2(LeftRaySenHasseiGenten.transform.position.x,LeftRaySenHasseiGenten.transform.position.y);
				Vector2 _RightStart = new Vector2(RightRaySenHasseiGenten.transform.position.x,RightRaySenHasseiGenten.transform.position.y);
				
				Vector2 direction = _RightStart - _LeftStart;
				direction.Normalize();
				
				float distance = (_RightStart - _LeftStart).magnitude;
				
				RaycastHit2D hit = Physics2D.Raycast(_LeftStart,direction,distance,1 <<LayerMask.NameToLayer("FloorAndWalls"));
				
				//何かにあたった場合
				if(hit.transform != null)
				{
					if(hit.transform.GetComponent<EditorPartsScript>() != null)
					{
						hit.transform.GetComponent<EditorPartsScript>()._isKeikokuTaisyou();
					}
					
					_isKeikokuTaisyou();
					
					gameObject.layer = _myLayer;
					Destroy(LeftRaySenHasseiGenten);
					Destroy(RightRaySenHasseiGenten);
					
					return false;
				}
				
				hit = Physics2D.Raycast(_LeftStart,direction,distance,1 <<LayerMask.NameToLayer("OjamaBlock"));
				
				//何かにあたった場合
				if(hit.transform != null)
				{
					if(hit.transform.GetComponent<EditorPartsScript>() != null)
					{
						hit.transform.GetComponent<EditorPartsScript>()._isKeikokuTaisyou();
					}
					
					_isKeikokuTaisyou();
					
					gameObject.layer = _myLayer;
					Destroy(LeftRaySenHasseiGenten);
					Destroy(RightRaySenHasseiGenten);
					
					return false;
				}
			}
			
			gameObject.layer = _myLayer;
			Destroy(LeftRaySenHasseiGenten);
			Destroy(RightRaySenHasseiGenten);
		}
		
		
		// Parts that are neither the start point nor an object are not tested and always pass.
		return true;
	}
	
	void OnTriggerStay2D(Collider2D other)
	{
		//くずかご判定に当たると、消せるよアピール
		if(other.CompareTag("CantCreateBall"))
		{
			// Set on every frame of overlap, so the mouse-up handler skips clamping while the part
			// sits on the bin.
			_collideDelete = true;
			_Me.transform.renderer.material.color = new Color(0.1f,0.1f,0.7f,0.6f);
		}

		//削除処理
		if(other.CompareTag("CantCreateBall") && !_Drag && !_isPiyo && GameObject.Find("DustBoxContener") != null)
		{
			// Binning waits until the drag has ended, never applies to the start point and needs a
			// DustBoxContener. The part is reparented to it at local zero rather than destroyed.
			_ESM._PlaySE(4);
			renderer.material.color = new Color(1,1,1,1);
			_Me.transform.parent = GameObject.Find("DustBoxContener").transform;
			_Me.transform.localPosition = Vector3.zero;
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		//くずかご判定から出ると、消えないよアピール
		if(other.CompareTag("CantCreateBall"))
		{
			// Leaving the bin restores either the half-transparent drag colour or full white,
			// depending on whether the part is still held.
			_collideDelete = false;

			if(_Drag)
			{
				_Me.transform.renderer.material.color = new Color(1,1,1,0.6f);
			}
			else {
				_Me.transform.renderer.material.color = new Color(1,1,1,1);
			}
		}
	}

	//警告のアニメーションオン
	public void _isKeikokuTaisyou()
	{
		// Restarts the flash from full blue even if one is already running.
		_blue = 0f;
		_keikokuBlue = true;
	}

	//警告アニメーション
	void _keikokuBlueAnimation()
	{
		renderer.material.color = new Color(_blue,_blue,1f,1f);

		// Red and green rise by 0.02 per frame, so a flash fades back to white after 50 frames.
		_blue += 0.02f;

		if(_blue >= 1f)
		{
			renderer.material.color = new Color(1f,1f,1f,1f);
			_keikokuBlue = false;
		}
	}

	float CulculateEuler(Vector3 vecFrom, Vector3 vecTo) 
	{
		// 入力ベクトル間の角度をオイラー角で求める

		if(vecFrom == vecTo)
		{
			// Identical points would make the division below divide by zero.
			return 0;
		}

		// 相対方向ベクトルを求める
		Vector3 relDir = vecTo - vecFrom;
		
		// 相対方向ベクトルの大きさを求める
		float norm = relDir.magnitude;
		
		// 相対方向ベクトルをコサイン値として取り出す（相対方向ベクトルの正規化のための除算）
		float cosSita = (vecTo.x - vecFrom.x) / norm;
		
		// 逆コサインを適用して、相対方向ベクトル間の角度（ラジアン）を出す
		float sita = Mathf.Acos(cosSita);
		
		// ラジアンからオイラー角に変換
		sita *= Mathf.Rad2Deg;
		
		// Acos alone only gives 0 to 180, so a target below is mirrored: straight down gives
		// acos(0) = 90, which becomes 270.
		if (vecTo.y < vecFrom.y) 
		{
			// 目標が下側にあるならば、角度を0～360に調整する
			sita = 360 - sita;
		}
		return sita;
	}

}
