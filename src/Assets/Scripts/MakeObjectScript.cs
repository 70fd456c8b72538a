/*
 * Turns mouse drags into physics objects. A press starts a stroke. While the button is held,
 * Update has CreateSquares lay segment and end-cap prefabs under LinesParent and red trace pieces
 * under Lineskiseki, and each Interval-sized slot is logged in ChildPosition, ChildEndPosition and
 * ChildEuler. Meanwhile FixedUpdate either turns a press that stays near its start into a charging
 * circle, or clears isSetudan once the drag is slow or long. On release the stroke becomes a cut,
 * a charged circle, or a simplified outline or filled polygon with gravity; otherwise its parent
 * is destroyed. Each release then starts a fresh LinesParent under LinesGranpa, and
 * _ResetMakeObjectScript rebuilds that hierarchy from scratch.
 */
using UnityEngine;


public class MakeObjectScript : MonoBehaviour
{


	/// <summary>
	/// Holds this component's own GameObject. Start fetches the status and GUI managers from it, so
	/// both components are looked up on this same object.
	/// </summary>
	private GameObject _GameScript;
	private G_StatusManager _GSM;
	private G_GUIManager _GGM;

	/// <summary>
	/// Prefabs the drawing code instantiates. _1 and _2 are the end cap and segment laid while
	/// dragging and for cuts. _5 and _6 are the segment and end cap of a simplified block. _3 and
	/// _8 are the round pieces and _7 is the remaining-length bar. The kiseki pair are the trace
	/// segment and cap.
	/// </summary>
	public Transform MadeObject_1;
	public Transform MadeObject_2;
	public Transform MadeObject_3;
	public Transform MadeObject_5;
	public Transform MadeObject_6;
	public Transform MadeObject_7;
	public Transform MadeObject_8;
	public Transform MadeObject_kiseki;
	public Transform MadeObject_kisekiC;

	//ラインがつながっているオブジェクトを束ねる。
	private GameObject LinesParent;

	//親オブジェクトの親。デリゲートにより一斉削除や初期化を行うために存在。
	private GameObject LinesGranpa;

	//軌跡だけを集めて、一気に終わった後に破棄するために汎化。
	private GameObject Lineskiseki;

	//マウスに沿って出現するバー。
	private Transform Bar;
	/// <summary>
	/// World position of the screen's top-right corner; it sets the bar's height and full width.
	/// </summary>
	private Vector3 BarPosition;

	//-10の数字を示すオブジェクト
	public Transform MinusScores;

	//マウスのポジション。
	private float mouseX;
	/// <summary>
	/// mouseX/mouseY is the point the last segment ended at, and mouseX2/mouseY2 is the current
	/// pointer. CreateSquares moves the first pair to the second only after it actually places a
	/// segment.
	/// </summary>
	private float mouseY;
	private float mouseX2;
	private float mouseY2;

	/// <summary>
	/// Distance from the last laid point to the pointer in the current frame. CreateSquares may
	/// shorten it and then resets it to zero.
	/// </summary>
	private float idouryou;

	/// <summary>
	/// Number of slots filled in the position arrays for the current stroke. Slot 0 is the press
	/// point, so the count is 1 right after a press, and a segment of length L adds floor(L /
	/// Interval) slots.
	/// </summary>
	private int ChildCount;
	public int ChildNum;	//作ったオブジェクトの番号。

	/// <summary>
	/// Counts accepted blocks and gives each new parent the name "Parent" plus this count. Only
	/// _ResetMakeObjectScript sets it back to zero.
	/// </summary>
	private int ParentCount; // 増やしたオブジェクト

	private Vector3 screenPoint;

	/// <summary>
	/// 0 when idle, 1 from a press until the release is handled.
	/// </summary>
	private int mode;//オブジェクトを作る状態かどうか。

	private bool isMakingCircle2; // 切断用の円を作る状態かどうか

	public Transform MakingCircleCharge; // 切断用のエフェクト
	/// <summary>
	/// Fixed steps the button has been held while isMakingCircle is true. Reaching exactly 30
	/// starts charging, and Update caps it at 150 to bound the circle's size.
	/// </summary>
	private int count;
	private ParticleSystem newParticleSystem;
	/// <summary>
	/// Circle effect that follows the pointer while charging; its x scale is read as the circle
	/// size on release. Both it and newParticleSystem are parented to LinesParent.
	/// </summary>
	private Transform ChargeCircle;
	public ParticleSystem ChargePower;
	public ParticleSystem ChargeFaild;
	public ParticleSystem ChargeEnd;

	//SE
	public AudioClip _acDecide;
	public AudioClip _acCancel;
	public AudioClip _acJuwel;
	public AudioClip _acSetsudan;
	public AudioClip _acBomb;
	public AudioClip _acStageClear;
	public AudioClip _acSelectStage;
	public AudioClip _acFanfale;

	public AudioClip BlockSE;
	public AudioClip BlockFaildSE;
	public AudioClip BlockSlashSE;

	//存在する親オブジェクト数と子オブジェクト数の限界値。
	public float Thickness = 0.2f;
	/// <summary>
	/// Slot budget per stroke. CreateSquares keeps ChildCount at most ChildLimit - 1, and the bar
	/// shrinks as slots are used up.
	/// </summary>
	public int ChildLimit = 600;
	/// <summary>
	/// Handed to GranpaScript.Limit when the grandparent object is built.
	/// </summary>
	public int ParentLimit = 10;

	//子オブジェクトのマウスポジションの３次元配列
	private float[,] ChildPosition = new float[600, 2];
	/// <summary>
	/// Per-slot stroke record with 600 rows, enough for the default ChildLimit. ChildPosition holds
	/// the midpoint and ChildEndPosition the end of the segment covering a slot. ChildEuler[i]
	/// holds the angle of the segment covering slot i + 1, so a direction change found at index i
	/// falls on ChildEndPosition[i], the corner where the new direction starts.
	/// </summary>
	private float[] ChildEuler = new float[600];
	private float[,] ChildEndPosition = new float[600, 2];

	//マウスポジションの間隔を縛る
	//マウスの速さとかかわりがない。
	public float Interval = 0.2f;

	//円としてみなされる両端のオブジェクトの距離
	public float CloseDistance = 1f;

	//円であるとみなされる最低限のオブジェクト数
	public int ClosedChildCount = 20;

	/// <summary>
	/// True from a press until the pointer goes more than 0.4 units from the press point; while it
	/// is true, FixedUpdate counts toward charging. Once isMakingCircle2 is set, movement no longer
	/// clears this flag.
	/// </summary>
	private bool isMakingCircle = true;

	/// <summary>
	/// Zero-sized cubes that carry polygon vertex positions for CreatePolygon; cubeIndex is how
	/// many of them are filled.
	/// </summary>
	private GameObject[] cubeList;
	private int cubeIndex;
	/// <summary>
	/// Per-fold flag set to 1 when the segment starting at that fold has zero length, so
	/// CreatePolygonFromFolds leaves that fold out.
	/// </summary>
	private int[] ignoreList = new int[400];

	/// <summary>
	/// Recomputed every Update as the inverse of _GSM._BallMakable, so an assignment anywhere else
	/// lasts only until the next frame.
	/// </summary>
	public bool DoNotMake = false;
	/// <summary>
	/// Minimum distance the pointer must move between two FixedUpdate samples for the stroke to
	/// stay a cut.
	/// </summary>
	public float SetudanSpeed = 1f; // フリック判定するための基準速度を厳しくする値。
	/// <summary>
	/// Samples taken during this stroke. The speed test waits until more than hairetu_limit samples
	/// exist, which with the default of 2 skips the first three samples.
	/// </summary>
	private int notFlickCount;
	/// <summary>
	/// The last hairetu_limit pointer samples, with the newest at index 0.
	/// </summary>
	private Vector3[] flick_Judge = new Vector3[2];
	private int hairetu_limit = 2;
	/// <summary>
	/// Set to true at every press and after every release, and cleared by FixedUpdate when the drag
	/// gets slow or long. If it is still true at release, the stroke is handled as a cut.
	/// </summary>
	private bool isSetudan;
	/// <summary>
	/// Slot count at which a stroke can no longer be a cut.
	/// </summary>
	public int SetudanChildCount = 100; // 始点と終点間のオブジェクト数


	// Use this for initialization
	private void Start()
	{
		_GameScript = this.gameObject;
		// Both managers must be components of this same GameObject.
		_GSM = _GameScript.GetComponent<G_StatusManager>();
		_GGM = _GameScript.GetComponent<G_GUIManager>();

		// Overwritten from _GSM._BallMakable on the first Update.
		DoNotMake = true;

		//右端のバーの作成
		BarPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));

		//全体をまとめる親
		LinesGranpa = new GameObject();
		// LinesGranpa parents every stroke parent, so destroying it removes every placed block.
		// Its GranpaScript.num supplies the number each accepted block takes.
		LinesGranpa.name = "Granpa";

		LinesGranpa.AddComponent<GranpaScript>();
		LinesGranpa.GetComponent<GranpaScript>().Limit = ParentLimit;
		//親を作る。
		LinesParent = new GameObject();
		LinesParent.name = "Parent" + ParentCount;

		// Each stroke parent gets a Rigidbody2D with gravityScale 0, so the pieces stay where they
		// were drawn until release turns gravity on. myNum 999 marks a parent that is not yet an
		// accepted block.
		LinesParent.AddComponent<Rigidbody2D>();

		LinesParent.AddComponent<ParentScript>();
		LinesParent.GetComponent<ParentScript>().myNum = 999;

		LinesParent.GetComponent<ParentScript>().minusScores = MinusScores;

		LinesParent.GetComponent<Rigidbody2D>().gravityScale = 0;

		LinesParent.transform.parent = LinesGranpa.transform;

		// Holds only the red trace pieces, which are destroyed together at every release.
		Lineskiseki = new GameObject();
		Lineskiseki.name = "Lineskiseki";
	}

	// Update is called once per frame
	private void Update()
	{
		// バーの表示制御
		DoNotMake = !_GSM._BallMakable;
		// The bar is hidden by zero scale rather than destroyed, because the release branch
		// destroys Bar itself.
		if (DoNotMake == true || isMakingCircle2 == true) // 長線が作れない状態のとき
		{
			if (Bar != null) // バーを消去
			{
				Bar.localScale = Vector3.zero;
			}
		}

		//初期状態からマウスを押したら、オブジェクトの軌跡の生成を始める。
		if (Input.GetMouseButtonDown(0) && mode == 0 && DoNotMake == false) // 初期状態で長線が引ける状態なら
		{
			//マウスが押されたときの座標と現在のマウス位置を変数に代入。
			screenPoint = Input.mousePosition;
			// ScreenToWorldPoint reads z as distance from the camera, so negating the camera's z
			// projects the pointer onto the z = 0 plane.
			screenPoint.z = -Camera.main.transform.position.z;
			var beginPosition = (Vector2)Camera.main.ScreenToWorldPoint(screenPoint);

			isSetudan = true;

			mouseX = beginPosition.x;
			mouseY = beginPosition.y;

			//子オブジェクトのY座標の３次元配列に初期位置を代入する。
			ChildPosition[0, 0] = mouseX;
			// Slot 0 stores the press point as both midpoint and end, so the first fold and the
			// closing test both measure from it.
			ChildPosition[0, 1] = mouseY;
			ChildEndPosition[0, 0] = mouseX;
			ChildEndPosition[0, 1] = mouseY;
			// Both positions start at the press point; CreateSquares then keeps _LastPosition at
			// the latest segment end.
			LinesParent.GetComponent<ParentScript>()._StartPosition = new Vector2(mouseX, mouseY);
			LinesParent.GetComponent<ParentScript>()._LastPosition = new Vector2(mouseX, mouseY);
			//フリック判定用の座標を初期化しておく。
			for (int i = 0; i < hairetu_limit; i++)
			{
				flick_Judge[i] = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			}
			//右上のマウスに合わせて変化するバーを生成する。
			BarPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
			Bar = Instantiate(MadeObject_7) as Transform;
			// The bar is centred on x = 0, 0.5 below the top edge, with a full width of
			// BarPosition.x * 2 - 2; with the corner at x = 8 that is 14 units.
			Bar.transform.position = new Vector3(0, BarPosition.y - 0.5f, 7);
			Bar.transform.localScale = new Vector3(BarPosition.x * 2 - 2, 0.5f, 1f);
			//状態を変える。
			mode = 1;
			// ChildCount becomes 1, so the first segment fills slots from index 1.
			ChildCount++;
		}
		else if (Input.GetMouseButton(0) && mode > 0 && DoNotMake == false)
		{
			//マウスが離されていないならマウスの座標を取得し、オブジェクトをその位置に増やして軌跡を作る。
			screenPoint = Input.mousePosition;
			screenPoint.z = -Camera.main.transform.position.z;
			var nowPosition = (Vector2)Camera.main.ScreenToWorldPoint(screenPoint);
			mouseX2 = nowPosition.x;
			mouseY2 = nowPosition.y;
			var distanceVec = new Vector3(mouseX2 - mouseX, mouseY2 - mouseY, 0f);
			var distanceVec2 = new Vector3(ChildPosition[0, 0] - mouseX2, ChildPosition[0, 1] - mouseY2, 0f);
			var distance2 = distanceVec2.magnitude;
			idouryou = distanceVec.magnitude;

			// Moving more than 0.4 from the press point rules out charging for the rest of the
			// stroke. Once charging has begun, this test is skipped, so drifting does not cancel
			// the charge.
			if (distance2 > 0.4f && isMakingCircle == true && isMakingCircle2 == false)
			{
				isMakingCircle = false;
			}

			//isMakingCircleが立っていない場合、ブロック配置に関するバーを表示する。
			//立っている場合は円の表示に切り替える。

			if (isMakingCircle2 == false)
			{
				// A segment is laid only once the pointer is at least Interval from the last point
				// and at least two slots remain below ChildLimit. Until then the distance keeps
				// growing across frames.
				if (idouryou >= Interval && ChildLimit - 1 > ChildCount && idouryou / Interval >= 1)
				{
					CreateSquares();
				}

				// Bar width is the unused share of slots times the full width. With ChildLimit
				// 600, ChildCount 150 and a full width of 14, it is 0.75 * 14 = 10.5; widths of
				// 0.05 or less snap to 0.
				var barWidth = (ChildLimit - ChildCount) / (float)ChildLimit * (BarPosition.x * 2 - 2);
				if (barWidth <= 0.05f)
					barWidth = 0;
				Bar.transform.localScale = new Vector3(barWidth, 0.5f, 1f);
			}
			else
			{
				// While charging, the particles and circle follow the pointer and grow with count:
				// count 30 gives scale 0.6 and the cap of 150 gives 3. A negative start speed
				// sends the particles against their emission direction.
				if (newParticleSystem != null)
				{
					newParticleSystem.transform.position = new Vector3(nowPosition.x, nowPosition.y, 0);
					ChargeCircle.position = new Vector3(nowPosition.x, nowPosition.y, 0);

					if (count >= 150)
						count = 150;
					float speed = count / 50f;
					newParticleSystem.transform.localScale = new Vector3(speed, speed, speed);
					newParticleSystem.startSpeed = -2f * speed;
					ChargeCircle.transform.localScale = new Vector3(speed, speed, speed);
				}
			}
		}

		//押していたマウスを離したら、軌跡の生成を止めて、平面オブジェクトの生成を始める。
		if (Input.GetMouseButtonUp(0) && mode > 0)
		{
			// Resetting count keeps the next press from starting at the charge threshold.
			count = 0;
			//閉じているかどうか検出。
			var closed = false;
			var checkCrash = false;

			Destroy(Bar.gameObject);
			DoNotMake = false;
			mode = 0;

			// The branches are tried in order: a stroke still flagged as a cut wins over charging,
			// charging wins over the ordinary outline or block.
			if (isSetudan == true)
			{
				foreach (Transform child in LinesParent.transform)
				{
					Destroy(child.gameObject);
				}
				// The drawn pieces give way to the cutter built by CreateKinjiBlocks_CutterVer.
				// This parent keeps gravityScale 0 and myNum 999 and is not counted as a block.
				LinesParent.GetComponent<ParentScript>().isSetsudan = true;
				CreateKinjiBlocks_CutterVer();
			}
			else if (isMakingCircle2)
			{
				// The circle's x scale, 0.6 to 3, sets both the placed piece's scale and the probe
				// reach. Probes run from the centre out to radius / 2 every 5 degrees, 72 rays in
				// all.
				float radius = ChargeCircle.localScale.x;
				var position = new Vector2(ChargeCircle.transform.position.x, ChargeCircle.transform.position.y);
				bool isHit = false;
				// Each ray checks OjamaBlock, FloorAndWalls, MainBalls and CreatedBlocks in that
				// order. The first hit picks the warning passed to _MakeKeikoku (2, 0, 1 or 2) and
				// ends the search.
				for (int deg = 0; deg < 360; deg += 5)
				{
					Vector2 direction = new Vector2(Mathf.Cos(deg * Mathf.Deg2Rad), Mathf.Sin(deg * Mathf.Deg2Rad));
					Vector2 posEnd = position + radius / 2.0f * direction;
					isHit = Physics2D.Linecast(position, posEnd, 1 << LayerMask.NameToLayer("OjamaBlock"));
					if (isHit)
					{
						_GGM._MakeKeikoku(2);
						break;
					}
					if (!isHit)
					{
						isHit = Physics2D.Linecast(position, posEnd, 1 << LayerMask.NameToLayer("FloorAndWalls"));
					}
					if (isHit)
					{
						_GGM._MakeKeikoku(0);
						break;
					}
					if (!isHit)
					{
						isHit = Physics2D.Linecast(position, posEnd, 1 << LayerMask.NameToLayer("MainBalls"));
					}
					if (isHit)
					{
						_GGM._MakeKeikoku(1);
						break;
					}
					if (!isHit)
					{
						isHit = Physics2D.Linecast(position, posEnd, 1 << LayerMask.NameToLayer("CreatedBlocks"));
					}
					if (isHit)
					{
						_GGM._MakeKeikoku(2);
						break;
					}
				}
				if (isHit == false)
				{
					var newMadeBar = Instantiate(MadeObject_3) as Transform;
					newMadeBar.position = ChargeCircle.transform.position;
					newMadeBar.parent = LinesParent.transform;
					newMadeBar.transform.localScale = new Vector3(radius, radius, radius);
					// Mass grows with the square of the scale: scale 2 gives 2 * 2 * 150 = 600.
					// myNum takes the current GranpaScript.num, which is then incremented so the
					// next block gets the next number.
					LinesParent.GetComponent<Rigidbody2D>().gravityScale = 2;
					LinesParent.GetComponent<Rigidbody2D>().isKinematic = false;
					LinesParent.GetComponent<Rigidbody2D>().mass = radius * radius * 150;
					LinesParent.GetComponent<ParentScript>().myNum = LinesGranpa.GetComponent<GranpaScript>().num;
					LinesParent.GetComponent<Rigidbody2D>().collisionDetectionMode = CollisionDetectionMode2D.Continuous;
					var newParticleSystem2 = Instantiate(ChargeEnd, new Vector3(mouseX2, mouseY2, 0),
						Quaternion.identity) as ParticleSystem;

					Destroy(newParticleSystem2.gameObject, 2f);

					LinesGranpa.GetComponent<GranpaScript>().num++;

					// The score popup is always spawned, but it is given a number, _StoneMinus
					// here, only when _GSM._isEditor is false.
					var neoNumber = Instantiate(MinusScores) as Transform;
					neoNumber.name = "minus";
					neoNumber.position = transform.position;
					_GSM._CircleBlockNum++;

					if (neoNumber.GetComponent<MinusScoreScript>() != null)
					{
						if (_GSM._isEditor == false)
						{
							neoNumber.GetComponent<MinusScoreScript>()._MakeNumber(_GSM._StoneMinus, Camera.main.ScreenToWorldPoint(Input.mousePosition));
						}
					}
					ParentCount++;
					_GSM._PlaySE(1);
				}
				else
				{
					var newParticleSystem2 = Instantiate(ChargeFaild, new Vector3(position.x, position.y, 0),
						Quaternion.identity) as ParticleSystem;
					newParticleSystem2.transform.localScale = new Vector3(radius, radius, radius);
					Destroy(newParticleSystem2.gameObject, 2f);
					// A blocked circle removes the whole stroke parent, which also holds the
					// charge effects.
					Destroy(LinesParent.gameObject);

					_GSM._PlaySE(2);
				}
				// Both effects are destroyed on either outcome; after a failure they are already
				// children of the destroyed parent.
				Destroy(newParticleSystem.gameObject);
				Destroy(ChargeCircle.gameObject);

			}
			else
			{
				// Fewer than 5 slots, meaning at most three Interval steps beyond the press point,
				// counts as too short and is discarded.
				if (ChildCount < 5)
				{
					//ただの棒線。削除する。
					_GSM._PlaySE(2);
					Destroy(LinesParent);
				}
				else if (isSetudan)
				{
					Destroy(LinesParent);
				}
				else
				{
					//本に必要なオブジェクトがあるかを確認する。
					foreach (Transform child in LinesParent.transform)
					{
						//確認後に破棄。
						if (child.GetComponent<ObjectScript_OB>() == null)
						{
							Debug.Log("Child Don't have a Component!!");
							checkCrash = true;
							break;
						}
						else
						{
							// Each checked piece is destroyed, because the block is rebuilt from
							// the recorded positions. One child without ObjectScript_OB instead
							// discards the whole stroke.
							Destroy(child.gameObject);
						}
					}


					//オブジェクトのコンポーネントがなかったときにオブジェクトを破棄
					if (checkCrash == true)
					{
						_GSM._PlaySE(2);
						Destroy(LinesParent);
					}
					else
					{
						//閉じているかどうかを探す。
						closed = ClosedObject();

						//本の物理挙動のための使用。
						LinesParent.GetComponent<Rigidbody2D>().gravityScale = 2;
						// ClosedObject has already run, so the closing slot it adds is part of
						// what CreateKinjiBlocks simplifies. Mass equals the slot count: a stroke
						// of 120 slots weighs 120 before any polygon or circle multiplier.
						LinesParent.GetComponent<Rigidbody2D>().isKinematic = false;
						LinesParent.GetComponent<Rigidbody2D>().mass = ChildCount;
						LinesParent.GetComponent<ParentScript>().myNum = LinesGranpa.GetComponent<GranpaScript>().num;
						LinesParent.GetComponent<Rigidbody2D>().collisionDetectionMode = CollisionDetectionMode2D.Continuous;

						// blockKind from CreateKinjiBlocks is 0 for rejected, 1 for outline only
						// and 2 for a filled polygon. Only a filled polygon is tested for a
						// circle.
						bool isCircleBlock = false;
						int blockKind = 0;
						if (closed == false)
						{
							blockKind = CreateKinjiBlocks(false);
						}
						else
						{
							blockKind = CreateKinjiBlocks(true);
							if (blockKind == 2)
							{
								isCircleBlock = CircleJudge();
							}

						}
						// A circle counts as a circle block and shows _StoneMinus. A filled
						// polygon counts as a stone block and an outline as a line block, and both
						// show _BlockMinus.
						if (isCircleBlock)
						{
							_GSM._CircleBlockNum++;
						}
						else if (blockKind == 2)
						{
							_GSM._StoneBlockNum++;
						}
						else if (blockKind == 1)
						{
							_GSM._LineBlockNum++;
						}

						// Accepted strokes take a number from GranpaScript and increment
						// ParentCount. Rejected ones are destroyed with the failure sound.
						if (blockKind > 0)
						{
							LinesGranpa.GetComponent<GranpaScript>().num++;

							//「-10」の数字を出現
							Transform neoNumber = Instantiate(MinusScores) as Transform;
							neoNumber.name = "minus";
							neoNumber.position = transform.position;

							if (neoNumber.GetComponent<MinusScoreScript>() != null)
							{
								if (_GSM._isEditor == false)
								{
									if (isCircleBlock)
									{
										neoNumber.GetComponent<MinusScoreScript>()._MakeNumber(_GSM._StoneMinus, Camera.main.ScreenToWorldPoint(Input.mousePosition));
									}
									else
									{
										neoNumber.GetComponent<MinusScoreScript>()._MakeNumber(_GSM._BlockMinus, Camera.main.ScreenToWorldPoint(Input.mousePosition));
									}
								}
							}
							ParentCount++;
							_GSM._PlaySE(1);
						}
						else
						{
							Destroy(LinesParent.gameObject);
							_GSM._PlaySE(2);
						}

					}
				}
			}

			// Per-stroke state is cleared for the next press whatever the outcome was.
			isMakingCircle = true;
			isMakingCircle2 = false;
			foreach (Transform child in Lineskiseki.transform)
			{
				// Setting a trace colour gave each piece its own material copy, so each copy is
				// destroyed along with its object.
				Destroy(child.GetComponent<Renderer>().material);
				Destroy(child.gameObject);
			}

			isSetudan = true;
			notFlickCount = 0;
			ChildCount = 0;
			ChildNum = 0;
			// A fresh parent is made after every release. An accepted block keeps its old parent,
			// which stays under LinesGranpa.
			LinesParent = new GameObject();
			LinesParent.name = "Parent" + ParentCount;

			LinesParent.AddComponent<Rigidbody2D>();

			LinesParent.AddComponent<ParentScript>();
			LinesParent.GetComponent<ParentScript>().myNum = 999;

			LinesParent.GetComponent<ParentScript>().minusScores = MinusScores;

			LinesParent.GetComponent<Rigidbody2D>().gravityScale = 0;


			LinesParent.transform.parent = LinesGranpa.transform;
		}
	}

	// 切断用の処理
	private int CreateKinjiBlocks_CutterVer()
	{
		// Reduces the recorded stroke to fold points where the direction has turned at least 5
		// degrees since the last fold, then builds the cutter from those points.
		int judge_CreateKinjiBlocks_CutterVer = 1;
		float closeDeg = 5;
		// Fold 0 is the press point, taken from slot 0.
		float[,] newChildPosition = new float[600, 2];
		int foldCount = 0;

		newChildPosition[0, 0] = ChildEndPosition[0, 0];
		newChildPosition[0, 1] = ChildEndPosition[0, 1];
		float nowDeg = ChildEuler[0];
		for (int i = 1; i < ChildCount; i++)
		{
			// The angle difference wraps around: 350 and 10 differ by 340, which is taken as 20.
			// Comparing with nowDeg, the angle at the last fold, lets a gentle curve add up until
			// it passes the threshold.
			float tempDist = Mathf.Abs(ChildEuler[i] - nowDeg);
			if (tempDist > 180)
			{
				tempDist = 360 - tempDist;
			}
			if (tempDist >= closeDeg && i + 1 < ChildCount)
			{
				nowDeg = ChildEuler[i];
				//しきい値超過地点。保存。
				foldCount++;
				newChildPosition[foldCount, 0] = ChildEndPosition[i, 0];
				newChildPosition[foldCount, 1] = ChildEndPosition[i, 1];
			}
			// The last slot always becomes the final fold. The i + 1 < ChildCount test above keeps
			// that index from being added twice.
			if (i + 1 == ChildCount)
			{
				foldCount++;
				newChildPosition[foldCount, 0] = ChildEndPosition[i, 0];
				newChildPosition[foldCount, 1] = ChildEndPosition[i, 1];
			}
		}

		for (int i = 0; i < foldCount + 1; i++)
		{
			// Clears the zero-length flags for every fold before the bars are built and set them.
			ignoreList[i] = 0;
		}

		makeNewBars_CutterVer(newChildPosition, foldCount);



		//障害物に当たるようにしないさいに注意
		foreach (Transform child in LinesParent.transform)
		{
			// Pieces on layer 9 are moved to layer 10 once building is done.
			if (child.gameObject.layer == 9)
				child.gameObject.layer = 10;
		}


		return judge_CreateKinjiBlocks_CutterVer;
	}

	private void makeNewBars_CutterVer(float[,] positions, int limitBars)
	{
		// Each segment that hits CreatedBlocks plays the cut sound. The first hit whose transform
		// has ParentScript gets Destroy_func2 with the hit point and ends the loop, so a release
		// cuts at most one block.
		for (int i = 0; i < limitBars; i++)
		{
			var from = new Vector2(positions[i, 0], positions[i, 1]);
			var to = new Vector2(positions[i + 1, 0], positions[i + 1, 1]);
			RaycastHit2D hit = Physics2D.Raycast(from, (to - from).normalized, Vector2.Distance(from, to), 1 << LayerMask.NameToLayer("CreatedBlocks"));
			if (hit.transform != null)
			{
				// 切った時の音を鳴らさせる
				_GSM._PlaySE(4);

				if (hit.transform.GetComponent<ParentScript>() != null)
				{
					hit.transform.GetComponent<ParentScript>().Destroy_func2(hit.point.x, hit.point.y);
					break;
				}

			}
		}

		Vector3 vector = new Vector3(positions[0, 0], positions[0, 1], 0);

		var newMadeBar = Instantiate(MadeObject_1) as Transform;
		// Cutter pieces have ObjectScript_OB disabled and get SetsudanScript instead; the start
		// cap is numbered 1 and marked Circle.
		newMadeBar.GetComponent<ObjectScript_OB>().enabled = false;
		newMadeBar.transform.gameObject.AddComponent<SetsudanScript>().ChildNum = 1; // ChildNum(子どもの番号) = 1;　番号をSetsudanScriptの変数に渡す
		newMadeBar.transform.gameObject.GetComponent<SetsudanScript>().Circle = true; // SetsudanScriptのCircleのフラグをtrueにする。（円の図形）

		newMadeBar.position = vector;
		newMadeBar.parent = LinesParent.transform;
		newMadeBar.localScale = new Vector3(Thickness, Thickness, 0.1f);

		// For each segment this builds a bar of the segment's length at its angle, a grey trace
		// three times as thick, an end cap at the far point and a grey round cap. All four are
		// numbered with the segment index.
		for (int i = 0; i < limitBars; i++)
		{
			Vector3 judgeVec = new Vector3(positions[i + 1, 0] - positions[i, 0], positions[i + 1, 1] - positions[i, 1], 0);
			float judgeDistance = judgeVec.magnitude;
			Vector3 from = new Vector3(positions[i, 0], positions[i, 1], 0);
			Vector3 to = new Vector3(positions[i + 1, 0], positions[i + 1, 1], 0);
			Vector3 pos = (from + to) / 2;

			float euler = CulculateEuler(from, to);

			//オブジェクト生成
			Transform newMadeBar2 = Instantiate(MadeObject_2) as Transform;
			newMadeBar2.position = pos;
			newMadeBar2.parent = LinesParent.transform;
			newMadeBar2.transform.localScale = new Vector3(judgeDistance, Thickness, 0.1f);
			newMadeBar2.transform.eulerAngles = new Vector3(0, 0, euler);
			newMadeBar2.GetComponent<ObjectScript_OB>().enabled = false;
			newMadeBar2.transform.gameObject.AddComponent<SetsudanScript>().ChildNum = i;

			// A zero-length segment flags its start fold.
			if (newMadeBar2.transform.localScale.x == 0)
			{
				ignoreList[i] = 1;
			}
			//新規オブジェクト生成
			Transform neoLine = Instantiate(MadeObject_kiseki) as Transform;
			neoLine.position = pos;
			neoLine.parent = LinesParent.transform;
			neoLine.GetComponent<Renderer>().material.color = new Color(0.8f, 0.8f, 0.8f);
			neoLine.transform.localScale = new Vector3(judgeDistance, Thickness * 3, 0.1f);
			neoLine.transform.eulerAngles = new Vector3(0, 0, euler);
			neoLine.transform.gameObject.AddComponent<SetsudanScript>().ChildNum = i;
			Transform newMadeBar3 = Instantiate(MadeObject_1) as Transform;
			newMadeBar3.position = to;
			newMadeBar3.parent = LinesParent.transform;
			newMadeBar3.GetComponent<ObjectScript_OB>().enabled = false;
			newMadeBar3.transform.gameObject.AddComponent<SetsudanScript>().ChildNum = i;
			newMadeBar3.transform.gameObject.GetComponent<SetsudanScript>().Circle = true;
			newMadeBar3.transform.localScale = new Vector3(Thickness, Thickness, 0.1f);

			Transform newLineC = Instantiate(MadeObject_kisekiC) as Transform;
			newLineC.position = to;
			newLineC.parent = LinesParent.transform;
			newLineC.GetComponent<Renderer>().material.color = new Color(0.8f, 0.8f, 0.8f);
			newLineC.transform.gameObject.AddComponent<SetsudanScript>().ChildNum = i;
			newLineC.transform.gameObject.GetComponent<SetsudanScript>().Circle = true;
			newLineC.transform.localScale = new Vector3(Thickness * 3, Thickness * 3, 0.1f);

		}

	}

	private bool CircleJudge()
	{
		// Tests a closed stroke for roundness; if it passes, all pieces are replaced by one round
		// piece. The test runs only when the first and last recorded midpoints are less than 1
		// unit apart.
		bool junkan = false;
		Vector3 dokoDemoEnd = new Vector3(ChildPosition[0, 0] - ChildPosition[ChildCount - 1, 0], ChildPosition[0, 1] - ChildPosition[ChildCount - 1, 1], 0);
		var dokoDemoEndLong = dokoDemoEnd.magnitude;


		if (dokoDemoEndLong < 1)
		{
			// The centre is estimated as halfway between slot 0 and the slot at ChildCount / 2,
			// taking that slot to lie opposite the start; centerLong is the radius estimate.
			float centerX = (ChildPosition[0, 0] + ChildPosition[ChildCount / 2, 0]) / 2f;
			float centerY = (ChildPosition[0, 1] + ChildPosition[ChildCount / 2, 1]) / 2f;
			Vector2 centerVec = new Vector2(centerX - ChildPosition[0, 0], centerY - ChildPosition[0, 1]);
			float centerLong = centerVec.magnitude;
			float centerLongMax = centerLong * 1.2f;
			// Nine sample slots at tenths of the stroke must each lie within 20% of that radius;
			// radius 2 allows 1.6 to 2.4. Any miss ends the test as not round.
			float centerLongMin = centerLong * 0.8f;

			junkan = true;
			int circleJudgeDuplication = 10;
			float checkLong = 0f;

			for (int i = 1; i < circleJudgeDuplication; i++)
			{
				Vector2 BoxPos = new Vector2(centerX - ChildPosition[ChildCount * i / circleJudgeDuplication, 0],
				centerY - ChildPosition[ChildCount * i / circleJudgeDuplication, 1]);
				checkLong = BoxPos.magnitude;
				if (checkLong < centerLongMin || checkLong > centerLongMax)
				{
					junkan = false;
					break;
				}
			}
			//↑Blockを円形にしているスクリプト。
			if (junkan == true)
			{
				// Every child, the polygon mesh included, is replaced by one round piece of
				// diameter 2 * centerLong at z 10; a radius of 30 or more uses MadeObject_8. Mass
				// is then raised by 1.5 on top of CreateKinjiBlocks' factor of 5.
				foreach (Transform child in LinesParent.transform)
				{
					Destroy(child.gameObject);
				}

				if (centerLong < 30)
				{

					var newMadeBar2 = Instantiate(MadeObject_3) as Transform;
					newMadeBar2.position = new Vector3(centerX, centerY, 10);
					newMadeBar2.parent = LinesParent.transform;
					newMadeBar2.transform.localScale = new Vector3(centerLong * 2, centerLong * 2, 0.1f);
				}
				else
				{
					var newMadeBar2 = Instantiate(MadeObject_8) as Transform;
					newMadeBar2.position = new Vector3(centerX, centerY, 10);
					newMadeBar2.parent = LinesParent.transform;
					newMadeBar2.transform.localScale = new Vector3(centerLong * 2, centerLong * 2, 0.1f);

				}
				float newMass = LinesParent.GetComponent<Rigidbody2D>().mass * 1.5f;
				LinesParent.GetComponent<Rigidbody2D>().mass = newMass;
			}
		}

		return junkan;
	}

	private void CreateSquares()
	{

		// Lays one straight segment from the last laid point to the pointer and records it in the
		// slot arrays.
		Vector3 startPos = new Vector3(mouseX, mouseY, 0);
		Vector3 endPos = new Vector3(mouseX2, mouseY2, 0);

		//角度の計算。
		var calEuler = CulculateEuler(startPos, endPos);

		// Number of slots this segment fills: a move of 0.5 with Interval 0.2 gives 2.
		int CalChildCount = (int)(idouryou / Interval);

		// Near the limit the segment is shortened to fit. With ChildLimit 600, ChildCount 595 and
		// a move of 2.0 giving 10 slots, the vector is scaled by 4 / 10 to 0.8 units and about 4
		// slots, which keeps ChildCount below ChildLimit.
		if (ChildCount + CalChildCount >= ChildLimit)
		{
			Vector3 vec3 = endPos - startPos;
			vec3 *= (ChildLimit - 1 - ChildCount) / (float)CalChildCount;

			endPos = startPos + vec3;
			idouryou = vec3.magnitude;
			CalChildCount = (int)(idouryou / Interval);
		}

		// A segment crossing CreatingBlocks, or FloorAndWalls when the stroke is not a cut, is
		// skipped. mouseX and mouseY stay put, so the next frame measures again from the same
		// point; a cut stroke may pass through walls.
		if (Physics2D.Linecast(startPos, endPos, 1 << LayerMask.NameToLayer("CreatingBlocks")))
		{
			return;
		}

		if (isSetudan == false)
		{
			if (Physics2D.Linecast(startPos, endPos, 1 << LayerMask.NameToLayer("FloorAndWalls")))
			{
				return;
			}
		}


		Vector3 pos = (startPos + endPos) / 2;
		pos.z = -6;

		ChildEndPosition[ChildCount, 0] = endPos.x;
		ChildEndPosition[ChildCount, 1] = endPos.y;
		// The angle goes into ChildEuler[ChildCount - 1] and is copied forward to each further
		// slot, which keeps the one-slot offset from ChildEndPosition. Every slot of the segment
		// gets the same midpoint and end.
		ChildEuler[ChildCount - 1] = calEuler;

		for (int i = ChildCount; i < ChildCount + (int)(idouryou / Interval); i++)
		{
			if (i != ChildCount)
			{
				ChildEuler[i - 1] = ChildEuler[i - 2];
			}
			ChildPosition[i, 0] = pos.x;
			ChildPosition[i, 1] = pos.y;

			ChildEndPosition[i, 0] = endPos.x;
			ChildEndPosition[i, 1] = endPos.y;
		}

		//まず、親のマウスの当たり判定に使用するLastPositionを更新する。
		LinesParent.GetComponent<ParentScript>()._LastPosition = new Vector2(endPos.x, endPos.y);

		//親オブジェクトの子に
		var newMadeBar = Instantiate(MadeObject_2) as Transform;
		newMadeBar.position = pos;
		newMadeBar.parent = LinesParent.transform;
		newMadeBar.transform.localScale = new Vector3(idouryou, Thickness, 0.1f);
		newMadeBar.transform.eulerAngles = new Vector3(0, 0, calEuler);
		// The segment takes the current ChildNum, the parent records that same number, and the end
		// cap below gets the incremented one.
		newMadeBar.gameObject.GetComponent<ObjectScript_OB>().ChildNum = ChildNum;
		LinesParent.gameObject.GetComponent<ParentScript>().ChildNum = ChildNum;


		//平面オブジェクト生成
		Transform newLine = Instantiate(MadeObject_kiseki) as Transform;
		// Traces are red and twice as thick, and they live under Lineskiseki, so release clears
		// them apart from the block.
		newLine.position = pos;
		newLine.parent = Lineskiseki.transform;
		newLine.GetComponent<Renderer>().material.color = Color.red;
		newLine.transform.localScale = new Vector3(idouryou, Thickness * 2, 0.1f);
		newLine.transform.eulerAngles = new Vector3(0, 0, calEuler);

		ChildCount += CalChildCount;
		ChildNum++;

		//平面オブジェクト生成
		var newMadeBar2 = Instantiate(MadeObject_1) as Transform;
		endPos.z = -6;
		newMadeBar2.position = endPos;
		endPos.z = 0;

		if (newMadeBar2.gameObject.GetComponent<ObjectScript_OB>() != null)
		{
			newMadeBar2.gameObject.GetComponent<ObjectScript_OB>().ChildNum = ChildNum;
		}

		newMadeBar2.parent = LinesParent.transform;
		newMadeBar2.localScale = new Vector3(Thickness, Thickness, 0.1f);

		//新規オブジェクト生成
		var neoLine = Instantiate(MadeObject_kisekiC) as Transform;
		endPos.z = -6;
		neoLine.position = endPos;
		endPos.z = 0;
		neoLine.GetComponent<Renderer>().material.color = Color.red;
		neoLine.parent = Lineskiseki.transform;
		neoLine.localScale = new Vector3(Thickness * 2, Thickness * 2, 0.1f);

		// The end becomes the start of the next segment.
		idouryou = 0;
		mouseX = mouseX2;
		mouseY = mouseY2;

	}

	//閉じている図形の生成の試み。そうしていない図形を区別するために、終点と開始点の距離を計測する方法を使用。
	private bool ClosedObject()
	{

		// Closes the stroke when its ends are close enough. The press point a and the last end b
		// must be less than CloseDistance apart, and the stroke must have more than
		// ClosedChildCount slots. The straight line from b to a must also not cross FloorAndWalls,
		// CreatedBlocks, MainBalls or OjamaBlock.
		Vector3 objectEndsDistanceVec = new Vector3(ChildEndPosition[0, 0], ChildEndPosition[0, 1], 0) - new Vector3(ChildEndPosition[ChildCount - 1, 0], ChildEndPosition[ChildCount - 1, 1], 0);

		float objectEndsDistance = objectEndsDistanceVec.magnitude;

		var a = new Vector2(ChildEndPosition[0, 0], ChildEndPosition[0, 1]);
		var b = new Vector2(ChildEndPosition[ChildCount - 1, 0], ChildEndPosition[ChildCount - 1, 1]);

		bool linecast_notifier = Physics2D.Linecast(a, b, 1 << LayerMask.NameToLayer("FloorAndWalls"));

		if (!linecast_notifier)
		{
			linecast_notifier = Physics2D.Linecast(a, b, 1 << LayerMask.NameToLayer("CreatedBlocks"));
		}
		if (!linecast_notifier)
		{
			linecast_notifier = Physics2D.Linecast(a, b, 1 << LayerMask.NameToLayer("MainBalls"));
		}
		if (!linecast_notifier)
		{
			linecast_notifier = Physics2D.Linecast(a, b, 1 << LayerMask.NameToLayer("OjamaBlock"));
		}

		bool judgeClosedObject = false;
		if (linecast_notifier)
		{
			judgeClosedObject = true;
		}

		if (objectEndsDistance < CloseDistance && ChildCount > ClosedChildCount && !judgeClosedObject)
		{
			//閉ざされているという判定ができたので、計算して、オブジェクトを作る。

			var calEuler = CulculateEuler(b, a);
			if (a == b)
			{
				calEuler = 0;
			}

			Vector3 pos = (a + b) / 2;

			// The closing segment is recorded as one more slot whose end is a. The final fold of
			// the simplified outline therefore returns to the press point, and the outline forms a
			// loop.
			ChildEndPosition[ChildCount, 0] = a.x;
			ChildEndPosition[ChildCount, 1] = a.y;

			ChildEuler[ChildCount - 1] = calEuler;


			ChildPosition[ChildCount, 0] = pos.x;
			ChildPosition[ChildCount, 1] = pos.y;

			//親オブジェクトの子に
			var newMadeBar = Instantiate(MadeObject_5) as Transform;
			newMadeBar.position = pos;
			newMadeBar.parent = LinesParent.transform;
			newMadeBar.transform.localScale = new Vector3(objectEndsDistance, Thickness, 0.1f);
			newMadeBar.transform.eulerAngles = new Vector3(0, 0, calEuler);
			LinesParent.gameObject.GetComponent<ParentScript>().ChildNum = ChildNum;
			//平面オブジェクト生成
			var newMadeBar2 = Instantiate(MadeObject_6) as Transform;
			newMadeBar2.position = b;
			newMadeBar2.parent = LinesParent.transform;
			newMadeBar2.transform.localScale = new Vector3(Thickness, Thickness, 0.1f);

			ChildCount++;
			ChildNum++;

			return true;

		}

		return false;
	}

	private float CulculateEuler(Vector3 vecFrom, Vector3 vecTo)
	{
		// Returns the direction from vecFrom to vecTo in degrees, 0 to 360 counterclockwise from
		// +x. Acos of the x share gives 0 to 180, mirrored when the target is lower: (0,0) to
		// (1,-1) gives acos(0.707) = 45, mirrored to 315. Equal points return 0, which avoids
		// dividing by zero.
		if (vecFrom == vecTo)
		{
			return 0;
		}

		var vecLong = vecTo - vecFrom;
		var vLong = vecLong.magnitude;

		var cosC = (vecTo.x - vecFrom.x) / vLong;

		var angle = Mathf.Acos(cosC);

		angle *= Mathf.Rad2Deg;

		if (vecTo.y < vecFrom.y)
		{
			angle = 360f - angle;
		}
		return angle;
	}

	// 切断操作を行わない方の生成処理
	private int CreateKinjiBlocks(bool closed)
	{
		// Simplifies the stroke to fold points at 20-degree turns, the same way as the cutter. It
		// then checks every fold segment against the scene, builds the outline, and for a closed
		// stroke may fill it. Returns 0 when a segment is blocked, 2 when filled, otherwise 1.
		int judge_CreateKinjiBlocks = 1;

		//ブロック折り返しだけ検知します。
		float closeDeg = 20;
		float[,] newChildPosition = new float[600, 2];
		int foldCount = 0;

		newChildPosition[0, 0] = ChildEndPosition[0, 0];
		newChildPosition[0, 1] = ChildEndPosition[0, 1];
		float nowDeg = ChildEuler[0];
		for (int i = 1; i < ChildCount; i++)
		{
			float tempDist = Mathf.Abs(ChildEuler[i] - nowDeg);
			if (tempDist > 180)
			{
				tempDist = 360 - tempDist;
			}
			if (tempDist >= closeDeg && i + 1 < ChildCount)
			{
				nowDeg = ChildEuler[i];
				//しきい値超過地点。保存。
				foldCount++;
				newChildPosition[foldCount, 0] = ChildEndPosition[i, 0];
				newChildPosition[foldCount, 1] = ChildEndPosition[i, 1];
			}
			if (i + 1 == ChildCount)
			{
				foldCount++;
				newChildPosition[foldCount, 0] = ChildEndPosition[i, 0];
				newChildPosition[foldCount, 1] = ChildEndPosition[i, 1];
			}
		}

		for (int i = 0; i < foldCount + 1; i++)
		{
			ignoreList[i] = 0;
		}

		bool linecast_notifier = false;

		// Each segment is checked against CreatedBlocks, OjamaBlock, FloorAndWalls and MainBalls2
		// in that order. The first hit shows warning 2, 2, 0 or 1 and makes the result 0 before
		// anything is built.
		for (int i = 0; i < foldCount; i++)
		{
			var a = new Vector2(newChildPosition[i, 0], newChildPosition[i, 1]);
			var b = new Vector2(newChildPosition[i + 1, 0], newChildPosition[i + 1, 1]);

			linecast_notifier = Physics2D.Linecast(a, b, 1 << LayerMask.NameToLayer("CreatedBlocks"));
			if (linecast_notifier)
			{
				_GGM._MakeKeikoku(2);
				break;
			}
			if (!linecast_notifier)
				linecast_notifier = Physics2D.Linecast(a, b, 1 << LayerMask.NameToLayer("OjamaBlock"));
			if (linecast_notifier)
			{
				_GGM._MakeKeikoku(2);
				break;
			}

			if (!linecast_notifier)
				linecast_notifier = Physics2D.Linecast(a, b, 1 << LayerMask.NameToLayer("FloorAndWalls"));
			if (linecast_notifier)
			{
				_GGM._MakeKeikoku(0);
				break;
			}

			if (!linecast_notifier)
				linecast_notifier = Physics2D.Linecast(a, b, 1 << LayerMask.NameToLayer("MainBalls2"));
			if (linecast_notifier)
			{
				_GGM._MakeKeikoku(1);
				break;
			}
		}

		if (linecast_notifier)
		{
			judge_CreateKinjiBlocks = 0;
			return judge_CreateKinjiBlocks;
		}

		makeNewBars(newChildPosition, foldCount);

		if (closed)
		{
			//ブロック内側に内容物があるかどうかを判定し、内容物がある場合は固定ブロックにブロックを変化させる処理をい。
			bool chk = uchigawaHantei(newChildPosition, foldCount); // 判定(uchigawaHantei)処理。結果をchkに投げる
			// Filling needs a closed loop that uchigawaHantei accepts and a fold count from 4 to
			// 399. The filled body weighs five times more.
			if (foldCount < 400 && foldCount > 3 && chk)
			{
				//Mesh上のポリゴンの生成
				CreatePolygonFromFolds(foldCount, newChildPosition);
				LinesParent.GetComponent<Rigidbody2D>().mass *= 5;
				judge_CreateKinjiBlocks = 2;
			}
		}

		//障害物に当たるようにしないさいに注意
		foreach (Transform child in LinesParent.transform)
		{
			if (child.gameObject.layer == 9)
				child.gameObject.layer = 10;
		}

		return judge_CreateKinjiBlocks;
	}


	private bool uchigawaHantei(float[,] positions, int foldCount)
	{
		//内側の配置を決定する。
		int reverseFlag = 0;

		// The first pass finds which side is inside. From each segment's midpoint it probes 6
		// units along both normals on BeforeJudge, starting (Thickness + 0.1) / 2 out (0.15 with
		// the default Thickness) to clear the bar. The first segment where only one side hits sets
		// reverseFlag: -1 for the right side, 1 for the left.
		for (int i = 0; i < foldCount; i++)
		{
			var from = new Vector2(positions[i, 0], positions[i, 1]);
			var to = new Vector2(positions[i + 1, 0], positions[i + 1, 1]);
			var pos = (from + to) / 2f;
			var normalPos = to - from;

			var normalLeftVec = new Vector2(-(normalPos).y, (normalPos).x).normalized;
			// These objects only carry probe positions and are destroyed in the same iteration.
			var rightFrom = new GameObject();
			var leftFrom = new GameObject();
			var rightTo = new GameObject();
			var leftTo = new GameObject();
			rightFrom.name = "R_From";
			leftFrom.name = "L_From";
			rightTo.name = "R_To";
			leftTo.name = "L_To";
			rightFrom.transform.parent = LinesParent.transform;
			leftFrom.transform.parent = LinesParent.transform;
			rightTo.transform.parent = LinesParent.transform;
			leftTo.transform.parent = LinesParent.transform;
			rightFrom.transform.position = (Vector3)(pos - normalLeftVec * ((Thickness + 0.1f) / 2f));
			leftFrom.transform.position = (Vector3)(pos + normalLeftVec * ((Thickness + 0.1f) / 2f));
			rightTo.transform.position = (Vector3)(pos - normalLeftVec * 6);
			leftTo.transform.position = (Vector3)(pos + normalLeftVec * 6);



			bool linecast_notifier = Physics2D.Linecast(rightFrom.transform.position, rightTo.transform.position, 1 << LayerMask.NameToLayer("BeforeJudge")) == true;
			bool linecast_notifier2 = Physics2D.Linecast(leftFrom.transform.position, leftTo.transform.position, 1 << LayerMask.NameToLayer("BeforeJudge")) == true;

			Destroy(rightFrom.gameObject);
			Destroy(leftFrom.gameObject);
			Destroy(leftTo.gameObject);
			Destroy(rightTo.gameObject);

			if (linecast_notifier == true && linecast_notifier2 == false)
			{
				reverseFlag = -1;
				break;
			}
			else
			{
				if (linecast_notifier == false && linecast_notifier2 == true)
				{
					reverseFlag = 1;
					break;
				}
			}
		}
		//reverseFlag が0だったら障害物はないので、不要な処理を取り除く。
		if (reverseFlag == 0)
		{
			return false;
		}

		//ここから障害物を図形の中から出現させて、平面オブジェクトの生成の判断をくだす。
		bool createObject = true;

		var checkFace = new GameObject();
		checkFace.name = "housen_From";
		checkFace.transform.parent = LinesParent.transform;

		// The second pass casts from each midpoint toward the chosen side on the default layers,
		// up to 16384 units. The fill is refused if the first hit is anything other than this
		// stroke's parent or an object tagged CheckPoint, Finger or PointObject.
		int kyoriTate = 16384;

		for (int i = 0; i < foldCount; i++)
		{
			var from = new Vector2(positions[i, 0], positions[i, 1]);
			var to = new Vector2(positions[i + 1, 0], positions[i + 1, 1]);
			var pos = (from + to) / 2f;
			var normalPos = to - from;

			var normalLeftVec = new Vector2(-(normalPos).y, (normalPos).x).normalized;

			checkFace.transform.position = (Vector3)(pos + normalLeftVec * ((Thickness + 0.1f) / 2f) * reverseFlag);
			var hit = Physics2D.Raycast(checkFace.transform.position, normalLeftVec * reverseFlag, kyoriTate);

			if (hit.transform != null)
			{
				if (hit.transform != checkFace.transform.parent.transform && hit.transform.CompareTag("CheckPoint") != true && hit.transform.CompareTag("Finger") != true && hit.transform.CompareTag("PointObject") != true)
				{
					createObject = false;
					break;
				}

			}


			//↑障害物だかチェックポイントだかにでかいRayを伸ばして間にあるか判定させる。
		}

		Destroy(checkFace.gameObject);
		return createObject;
	}

	private void makeNewBars(float[,] positions, int limitBars)
	{

		// Builds the outline: a cap at fold 0, then for each fold segment a MadeObject_5 bar
		// spanning it at its angle and a MadeObject_6 cap at its far end.
		Vector3 vector = new Vector3(positions[0, 0], positions[0, 1], 0);

		var newMadeBar = Instantiate(MadeObject_6) as Transform;
		newMadeBar.position = vector;
		newMadeBar.parent = LinesParent.transform;
		newMadeBar.localScale = new Vector3(Thickness, Thickness, 0.1f);

		for (int i = 0; i < limitBars; i++)
		{
			Vector3 judgeVec = new Vector3(positions[i + 1, 0] - positions[i, 0], positions[i + 1, 1] - positions[i, 1], 0);

			float judgeDistance = judgeVec.magnitude;
			var from = new Vector3(positions[i, 0], positions[i, 1], 0);
			var to = new Vector3(positions[i + 1, 0], positions[i + 1, 1], 0);
			var pos = (from + to) / 2;

			float euler = CulculateEuler(from, to);

			//オブジェクト生成
			var newMadeBar2 = Instantiate(MadeObject_5) as Transform;
			newMadeBar2.position = pos;
			newMadeBar2.parent = LinesParent.transform;
			newMadeBar2.transform.localScale = new Vector3(judgeDistance, Thickness, 0.1f);

			newMadeBar2.transform.eulerAngles = new Vector3(0, 0, euler);
			// A zero-length segment marks its start fold to be left out of the polygon.
			if (newMadeBar2.transform.localScale.x == 0)
			{
				ignoreList[i] = 1;
			}

			var newMadeBar3 = Instantiate(MadeObject_6) as Transform;
			newMadeBar3.position = to;
			newMadeBar3.parent = LinesParent.transform;
			newMadeBar3.localScale = new Vector3(Thickness, Thickness, 0.1f);
		}

	}

	private void CubePosReset()
	{

		// Parks every vertex cube at z -100 and restarts filling from index 0.
		Vector3 bPos = new Vector3(0, 0, -100f);
		for (int i = 0; i < cubeList.Length; i++)
		{
			cubeList[i].transform.position = bPos;
		}
		cubeIndex = 0;
	}

	//キューブの生成
	private GameObject CreateCube(Vector3 pos)
	{
		// Zero scale keeps the cube invisible; it only carries a position.
		GameObject tmp = GameObject.CreatePrimitive(PrimitiveType.Cube);
		tmp.transform.position = pos;
		float scale = 0;
		tmp.transform.localScale = new Vector3(scale, scale, scale);
		return tmp;
	}

	//ポリゴンの頂点に使うキューブの座標設定
	private void AddPolygonPoint(int i, Vector3 vec)
	{
		cubeList[i].transform.position = vec;
	}

	//View上のポリゴン生成
	private void CreatePolygon(Vector2[] PolygonVec)
	{
		string meshName = "Polygon";

		//メッシュ生成
		Mesh mesh = new Mesh();

		//頂点の生成
		var vertices = new Vector3[cubeIndex];
		// Vertices are the first cubeIndex cube positions, used as local coordinates. The object
		// is placed at x = y = 0, so they line up with world positions.
		for (int i = 0; i < cubeIndex; i += 1)
		{
			vertices[i] = cubeList[i].transform.position;
		}
		mesh.vertices = vertices;

		var points = new Vector2[cubeIndex];
		for (int i = 0; i < cubeIndex; i += 1)
		{
			var cubePos = cubeList[i].transform.position;

			points[i] = new Vector2(cubePos.x, cubePos.y);
		}

		// Triangulator receives the same points in 2D together with the camera position, and its
		// index list becomes the mesh triangles.
		Triangulator triangulator = new Triangulator(points, Camera.main.transform.position);

		int[] triangles = triangulator.Triangulate();


		mesh.triangles = triangles;

		//UVの設定なし
		mesh.uv = new Vector2[cubeIndex];

		//法線ベクトルの自動再設定
		mesh.RecalculateNormals();

		//バウンディングを自動で再計算
		mesh.RecalculateBounds();

		//メッシュデータの最適化を行う
		mesh.Optimize();

		GameObject obj = new GameObject(meshName);
		MeshRenderer ren = obj.AddComponent<MeshRenderer>();
		ren.material = new Material(Shader.Find("Diffuse"));
		// The three random channels are divided by their sum so they add up to 1: 0.6, 0.3 and 0.3
		// become 0.5, 0.25 and 0.25. They are passed in green, blue, red order.
		float red = Random.value;
		float blue = Random.value;
		float green = Random.value;
		float total = red + blue + green;
		red /= total;
		blue /= total;
		green /= total;
		ren.material.color = new Color(green, blue, red);

		// The collider uses PolygonVec, the same fold points as the mesh. The object takes the
		// CreatedBlocks tag and layer 10, the layer the outline pieces are moved to.
		obj.AddComponent<PolygonCollider2D>();

		obj.GetComponent<PolygonCollider2D>().points = PolygonVec;

		obj.tag = "CreatedBlocks";

		obj.layer = 10;
		obj.transform.Translate(0f, 0f, 1f);
		obj.GetComponent<Renderer>().sortingLayerName = "Blocks";
		obj.transform.parent = LinesParent.transform;

		MeshFilter meshFilter = obj.AddComponent<MeshFilter>();
		meshFilter.mesh = mesh;
	}

	private void CreatePolygonFromFolds(int foldCount, float[,] positions)
	{
		// Copies the fold points not flagged in ignoreList into zero-sized cubes under a temporary
		// parent and builds a matching 2D array, then hands both to CreatePolygon. The temporary
		// parent and its cubes are destroyed afterwards; ten spare cubes are allocated beyond the
		// fold count.
		GameObject mother = new GameObject();
		cubeList = new GameObject[foldCount + 10];
		Vector3 cPos = new Vector3(0, 0, -100f);
		for (int i = 0; i < cubeList.Length; i++)
		{
			cubeList[i] = CreateCube(cPos);
			cubeList[i].transform.parent = mother.transform;
		}

		cubeIndex = 0;

		Vector3 cube_pos = Vector3.zero;
		int skipC = 0;
		for (int i = 0; i <= foldCount; i++)
		{
			if (ignoreList[i] == 1)
			{
				skipC++;
			}
			else
			{
				cube_pos = new Vector3(positions[i, 0], positions[i, 1], 0);
				AddPolygonPoint(cubeIndex, cube_pos);
				cubeIndex++;
			}
		}

		// Size is the fold count plus one minus the skipped folds, the same number of points as
		// cubes filled.
		var vec2 = new Vector2[foldCount - skipC + 1];
		int pointIndex = 0;
		for (int i = 0; i <= foldCount; i++)
		{
			if (ignoreList[i] == 1)
			{
				skipC++;
			}
			else
			{
				vec2[pointIndex] = new Vector2(positions[i, 0], positions[i, 1]);
				pointIndex++;
			}
		}
		CreatePolygon(vec2);

		Destroy(mother);

	}

	public void _ResetMakeObjectScript()
	{
		// Discards every block and the current stroke by destroying LinesGranpa and the trace
		// holder. It then clears all stroke state, ParentCount included, and rebuilds the empty
		// hierarchy the same way Start does. Charge effects go too, since they are parented to
		// LinesParent.
		mode = 0;

		Destroy(LinesGranpa.gameObject);
		Destroy(Lineskiseki.gameObject);

		DoNotMake = true;

		if (Bar != null)
		{
			Destroy(Bar.gameObject);
		}

		//右端のバーの作成
		BarPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));

		count = 0;

		isMakingCircle = true;
		isMakingCircle2 = false;
		isSetudan = true;
		notFlickCount = 0;
		ChildCount = 0;
		ChildNum = 0;
		ParentCount = 0;

		//全体をまとめる親
		LinesGranpa = new GameObject();
		LinesGranpa.name = "Granpa";

		LinesGranpa.AddComponent<GranpaScript>();
		LinesGranpa.GetComponent<GranpaScript>().Limit = ParentLimit;

		//親を作る。
		LinesParent = new GameObject();
		LinesParent.name = "Parent" + ParentCount;

		LinesParent.AddComponent<Rigidbody2D>();

		LinesParent.AddComponent<ParentScript>();
		LinesParent.GetComponent<ParentScript>().myNum = 999;

		LinesParent.GetComponent<ParentScript>().minusScores = MinusScores;


		LinesParent.GetComponent<Rigidbody2D>().gravityScale = 0;

		LinesParent.transform.parent = LinesGranpa.transform;

		Lineskiseki = new GameObject();
		Lineskiseki.name = "Lineskiseki";
	}

	void FixedUpdate()
	{
		// count advances only while a press is held near its start and making is allowed.
		if (mode > 0 && isMakingCircle == true && DoNotMake == false)
		{
			count++;
		}
		// count == 30 fires once per stroke, because count keeps rising and Update caps it at 150.
		// The drawn pieces and traces are cleared, and the charge particles and circle are spawned
		// at the pointer under LinesParent, so a discarded stroke takes them along.
		if (count == 30 && isMakingCircle == true)
		{
			foreach (Transform child in LinesParent.transform)
			{
				Destroy(child.gameObject);
			}
			foreach (Transform child in Lineskiseki.transform)
			{
				Destroy(child.GetComponent<Renderer>().material);
				Destroy(child.gameObject);
			}
			newParticleSystem =
						Instantiate(ChargePower, Camera.main.ScreenToWorldPoint(Input.mousePosition), Quaternion.identity) as ParticleSystem;
			// 円状にエフェクトを展開させる
			newParticleSystem.transform.parent = LinesParent.transform;

			ChargeCircle = Instantiate(MakingCircleCharge) as Transform;
			Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			ChargeCircle.position = new Vector3(pos.x, pos.y, 0);
			ChargeCircle.transform.localScale = new Vector3(1f, 1f, 1f);
			ChargeCircle.transform.parent = LinesParent.transform;

			isMakingCircle2 = true;
		}

		if (Input.GetMouseButton(0))
		{
			if (mode > 0 && DoNotMake == false && isSetudan == true)
			{
				// Shifts the samples so index 0 is the newest. With hairetu_limit 2, the test
				// compares this step's position with the previous one.
				for (int i = hairetu_limit - 1; i > 0; i--)
				{
					flick_Judge[i] = flick_Judge[i - 1];
				}
				flick_Judge[0] = Camera.main.ScreenToWorldPoint(Input.mousePosition);

				if (notFlickCount > hairetu_limit)
				{
					// The stroke stops being a cut once it has SetudanChildCount slots, or once it
					// moves SetudanSpeed or less in one step. With SetudanSpeed 1 the pointer must
					// cover more than 1 world unit per fixed step, and once cleared the flag stays
					// false until release.
					if (ChildCount >= SetudanChildCount || Vector3.Distance(flick_Judge[0], flick_Judge[hairetu_limit - 1]) <= SetudanSpeed) // 弾数が規定値を上回るか、遅ければ切断不可に
					{
						isSetudan = false;
						return;
					}
				}
				notFlickCount += 1;
			}
		}
	}
}
