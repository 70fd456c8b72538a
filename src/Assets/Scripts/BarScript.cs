/*
 * Drives the stage-select bar. It builds the stage buttons for the selected world, slides the bar
 * down into view, slides the button row between two pages, and slides the bar back up when the
 * saved selection changes. Update works like a state machine over public flags that other scripts
 * set: _makeBar builds the buttons and then sets _startAnimation, _endAnimation closes the bar,
 * and _numberStartAnimation and _numberEndAnimation move the row. Each animation counts frames (30
 * for the bar, 20 for the row) and lerps a position, so its speed follows the frame rate. Every
 * position is scaled from vec, the top-right corner of the screen in world space.
 */
using UnityEngine;

public class BarScript : MonoBehaviour {

	/// <summary>
	/// Indices 0–9 are stage button prefabs; index 10 takes the place of any stage beyond the
	/// cleared count.
	/// </summary>
	public Transform[] _Button = new Transform[11];
	private Transform[] _numButtons = new Transform[10];
	public int _WorldNum;
	private bool _displayBar;
	public bool _makeBar,_startAnimation,_endAnimation,_numberStartAnimation,_numberEndAnimation;
	public float _x;
	public float _startX,_endX;
	private int _numAnimeCount,_animeCount;
	private float _startY,_endY;
	private Vector3 vec;
	private GameObject _NumParent,_StageSelectScript,_Me;
	private S_StatusManager _SSM;
	private S_SwipeManager _SSwM;

	// Use this for initialization
	void Start () {
		_Me = this.gameObject;
		_StageSelectScript = GameObject.Find("StageSelectScript");
		if(_StageSelectScript!=null)
		{
			_SSM = _StageSelectScript.GetComponent<S_StatusManager>();
			_SSwM = _StageSelectScript.GetComponent<S_SwipeManager>();
		}
		_NumParent = GameObject.Find("Bar_NumParent");
		vec = Camera.main.ScreenToWorldPoint( new Vector3( Screen.width, Screen.height, 0));;
		transform.localScale *= vec.x*1.75f;//8で一杯に広がる
		transform.position = new Vector3(0f,vec.y+vec.x*0.25f,60f);
		// The closed Y is a quarter of the screen width above the top edge, and the open Y is the
		// same distance below it.
		_startY = vec.y+vec.x*0.25f;
		_endY = vec.y-vec.x*0.25f;

		_x = 0f;
		_startX = 0f;
		_endX = -vec.x*2f;
	}
	
	// Update is called once per frame
	void Update () {
		// A mismatch with the saved WorldSelectedLast closes the bar only once it is fully open,
		// because _displayBar is set only when the open slide ends.
		if(_WorldNum!=PlayerPrefs.GetInt("WorldSelectedLast")){//表示しているワールド番号と、現在選択されているワールド番号が違うなら
			if(_displayBar){
Debug.Log("######### sayonara #######");
Debug.Log("WorldNum : " + _WorldNum);
Debug.Log("Playerpf : " + PlayerPrefs.GetInt("WorldSelectedLast"));
Debug.Log("################");



				_endAnimation = true;//違ったらやめてください
			}

		}

		if(_makeBar)
		{
			funcMakeBar();//作成
		}
		else if(_startAnimation)
		{
			funcStartAnimation();
		}

		// This is not chained to the open branch, so a close request runs even while the bar is
		// being built or opened.
		if(_endAnimation)
		{
			funcEndAnimation();
		}

		//ボタンアニメーション
		if(_numberStartAnimation)
		{
			funcNumStartAnimation();
			// _NumParent follows _x only while a row slide runs; funcMakeBar resets it to local
			// zero.
			_NumParent.transform.position = new Vector3(_x,transform.position.y,transform.position.z);
		}
		else if(_numberEndAnimation)
		{
			funcNumEndAnimation();
			_NumParent.transform.position = new Vector3(_x,transform.position.y,transform.position.z);
		}
	}
	private void funcMakeBar()
	{
		deleteButtons();
		_WorldNum = _SSM._selectWorld;//念のため
		_NumParent.transform.localPosition = Vector3.zero;//0
		_x = 0f;

		if(_WorldNum!=0)//チュートリアルじゃないなら
		{
			for(int i=0;i<5;i++)
			{
				// Unlock rule: stage i is real when ClearStages+1 > (world-1)*10+i. For example,
				// world 2 with ClearStages 12 gives 13 > 10+i, so buttons 0–2 are real and 3–4 use
				// _Button[10].
				if(PlayerPrefs.GetInt("ClearStages")+1>(_SSM._selectWorld-1)*10+i)
				{
					_numButtons[i] = Instantiate(_Button[i]) as Transform;
				}
				else
				{
					_numButtons[i] = Instantiate(_Button[10]) as Transform;
				}
				// Five buttons sit a quarter width apart from -vec.x/2; with vec.x 4 that gives
				// -2, -1, 0, 1, 2. The same X is stored as the button's home position.
				_numButtons[i].position = new Vector3( -vec.x/2f + vec.x/4f*i,transform.position.y, 50f);
					((_numButtons[i].GetComponent("StageButtonScript") as StageButtonScript)._HomePositionX)  =  -vec.x/2f + vec.x/4f*i;
				_numButtons[i].localScale *=vec.x/4f;
				_numButtons[i].parent = _NumParent.transform;
			}

			for(int i=5;i<10;i++)
			{
				if(PlayerPrefs.GetInt("ClearStages")+1>(_SSM._selectWorld-1)*10+i)
				{
					_numButtons[i] = Instantiate(_Button[i]) as Transform;
				}
				else
				{
					_numButtons[i] = Instantiate(_Button[10]) as Transform;
				}
				// The i+3 offset starts the second page at -vec.x/2+2*vec.x, exactly one row slide
				// (_endX = -2*vec.x) to the right, so sliding brings it where the first page was.
				_numButtons[i].position = new Vector3( -vec.x/2f + vec.x/4f*(i+3),transform.position.y, 50f);
				((_numButtons[i].GetComponent("StageButtonScript") as StageButtonScript )._HomePositionX) =  -vec.x/2f + vec.x/4f*(i+3);
				_numButtons[i].localScale *=vec.x/4f;
				_numButtons[i].parent = _NumParent.transform;
			}

		}
		else if(_WorldNum==0)//チュートリアルの場合
		{
			for(int i=0;i<4;i++)
			{
				// Tutorial buttons are loaded by number (1–9) plus the Setting_Language value.
				Transform tmp = Resources.Load("StageSelect/Btn/Tutorial/Tutorial" + (i+1) + "_" + PlayerPrefs.GetInt("Setting_Language"),typeof( Transform ) ) as Transform;
				if(tmp!=null){
					_numButtons[i] = Instantiate(tmp) as Transform;
				}
				// The first tutorial page has four buttons shifted by an eighth width so they are
				// centered; with vec.x 4 they land at -1.5, -0.5, 0.5, 1.5.
				_numButtons[i].position = new Vector3( - vec.x/2f+vec.x/8f + vec.x/4f*(i),transform.position.y, 50f);
				((_numButtons[i].GetComponent("StageButtonScript") as StageButtonScript )._HomePositionX)  =   -vec.x/2f + vec.x/4f*i+vec.x/8f;
				_numButtons[i].localScale *=vec.x/4f;
				_numButtons[i].parent = _NumParent.transform;
			}

			for(int i=4;i<9;i++)
			{
				Transform tmp = Resources.Load("StageSelect/Btn/Tutorial/Tutorial" + (i+1) + "_" + PlayerPrefs.GetInt("Setting_Language"),typeof( Transform ) ) as Transform;
				if(tmp!=null){
					_numButtons[i] = Instantiate(tmp) as Transform;
				}
				// The i+4 offset puts the five later tutorial buttons on the second page, starting
				// at -vec.x/2+2*vec.x.
				_numButtons[i].position = new Vector3( -vec.x/2f + vec.x/4f*(i+4),transform.position.y, 50f);
				((_numButtons[i].GetComponent("StageButtonScript") as StageButtonScript )._HomePositionX) =   -vec.x/2f + vec.x/4f*(i+4);
				_numButtons[i].localScale *=vec.x/4f;
				_numButtons[i].parent = _NumParent.transform;
			}
		}
		// Building takes one frame; the open slide starts on the next Update.
		_makeBar = false;
		_startAnimation = true;
	}
	void deleteButtons()
	{
		for(int i=0;i<10;i++)
		{
			if(_numButtons[i]!=null)
			{
				Destroy(_numButtons[i].gameObject);
			}
		}
	}

	void funcStartAnimation()
	{
		_animeCount++;
		// t runs from 1/30 to 1, so the bar reaches _endY on frame 30; the counter then resets for
		// the next animation.
		_Me.transform.position = new Vector3(0f,Mathf.Lerp(_startY,_endY,_animeCount/30f),60f);
		if(_animeCount>=30)
		{
			_animeCount = 0;
			_startAnimation = false;
			_displayBar = true;
		}
	}
	void funcEndAnimation()
	{
		_animeCount++;
		_Me.transform.position = new Vector3(0f,Mathf.Lerp(_endY,_startY,_animeCount/30f),60f);

		// The close sound plays once, on the first frame of the slide.
		if(_animeCount==1)
		{
			_SSM._PlaySE(2);//バー閉じる時
		}

		if(_animeCount>=30)
		{
			_animeCount = 0;
			_endAnimation = false;
			_SSM._displayBar = false;
			_displayBar = false;
			deleteButtons();

			// Closing the tutorial bar applies the pending world and saves it as the last selected
			// world.
			if(_WorldNum==0)//設定したチュートリアル
			{
				_SSM._selectWorld = _SSM._showTutorialBar;
				_SSM._showTutorialBar = 0;
				PlayerPrefs.SetInt("WorldSelectedLast",_SSM._selectWorld);
			}
		}
	}

	//ボタンアニメーション
	void funcNumStartAnimation()
	{
		_numAnimeCount++;
		// The row slide takes 20 frames to move from 0 to -2*vec.x, one page width.
		_x = Mathf.Lerp(_startX,_endX,_numAnimeCount/20f);
		if(_numAnimeCount>=20)
		{
			_numAnimeCount = 0;
			_numberStartAnimation = false;
		}
	}
	void funcNumEndAnimation()
	{
		_numAnimeCount++;
		_x = Mathf.Lerp(_endX,_startX,_numAnimeCount/20f);
		if(_numAnimeCount>=20)
		{
			_numAnimeCount = 0;
			_numberEndAnimation = false;
		}
	}
}
