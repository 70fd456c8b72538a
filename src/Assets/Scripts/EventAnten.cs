/*
 * Fades in an overlay in front of the camera while launching random fireworks, then fades it out
 * and destroys itself. It works with other scripts through _SSM._eventFlag. Full opacity sets flag
 * 1 and clears flag 0. Another script raising flag 2 starts the fade-out, and the fade-out clears
 * all three flags before the object is destroyed. Fireworks launch at random points in the visible
 * area until the fade-out begins.
 */
using UnityEngine;

public class EventAnten : MonoBehaviour {
	private float _alpha;
	private bool[] _Flags = new bool[2];
	private int count;
	private GameObject _StageSelectScript;
	private S_StatusManager _SSM;

	private int range1 = 5;
	private int range2 = 10;
	private int nextFire;
	private int nextKind;

	// Use this for initialization
	void Start () {
		_Flags[0] = false;
		_Flags[1] = false;

		//スクリプトの取得
		_StageSelectScript = GameObject.Find("StageSelectScript");
		if(_StageSelectScript!=null){
			_SSM = _StageSelectScript.GetComponent<S_StatusManager>();
		}
		if(_SSM==null)
		{
			Debug.Log("ERROR!!");
		}

		transform.position = new Vector3(0f,0f,-2f);

		// Integer Random.Range excludes its max, so nextFire is 5–9 and nextKind is 0–2. Because
		// count must exceed nextFire, launches come 6–10 frames apart.
		nextFire = Random.Range(range1,range2);
		nextKind = Random.Range(0,3);
		transform.renderer.material.color = new Color(1f,1f,1f,0f);

		_Flags[0] = true;
	}
	
	// Update is called once per frame
	void Update () {
		// Flag 2 is checked every frame, so it cuts off a fade-in still in progress.
		if(_SSM._eventFlag[2])//eventDisplayが終わったら
		{
			_Flags[0] = false;
			_Flags[1] = true;
		}

		if(_Flags[0])
		{
			startAction();
		}
		if(_Flags[1])
		{
			endAction();
		}
		
		//anten動作
		if(!_Flags[1])//モーション中は打ち上げない
		{
			count++;
			if(count>nextFire)
			{
				Vector3 vec = Camera.main.ScreenToWorldPoint( new Vector3( Screen.width, Screen.height, 0));;

				SpecialEffectsHelper.Instance.FireworksPellanex(new Vector3(Random.Range(-vec.x,vec.x),Random.Range(-vec.y,vec.y),-4f),nextKind);

				nextFire = Random.Range(range1,range2);
				nextKind = Random.Range(0,3);
				count=0;
			}
		}
	}


	void startAction()
	{
		// At 0.05 per frame, full opacity takes about 20 frames.
		_alpha+=0.05f;

		if(_alpha<1f){
			transform.renderer.material.color = new Color(1f,1f,1f,_alpha);
		}else{
			_SSM._eventFlag[1] = true;
			_SSM._eventFlag[0] = false;
			_alpha = 1f;
			transform.renderer.material.color = new Color(1f,1f,1f,_alpha);
			_Flags[0] = false;
		}


	}
	void endAction()
	{
		_alpha-=0.05f;
		if(_alpha>0f)
		{
			transform.renderer.material.color = new Color(1f,1f,1f,_alpha);
		}else{
			_SSM._eventFlag[0] = false;
			_SSM._eventFlag[1] = false;
			_SSM._eventFlag[2] = false;
			Destroy(this.gameObject);
		}
	}
}
