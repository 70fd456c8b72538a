/*
 * Shows or hides a left or right world arrow each frame from the selection held on the
 * StageSelectScript object, and on a tap starts a forced move between two world centers. Start
 * destroys the arrow if any of the three components is missing, so Update and the tap handler can
 * rely on them. A hidden arrow has alpha 0, and the tap handler uses that alpha as its visibility
 * test.
 */
using UnityEngine;

public class AllowBtn : MonoBehaviour {
	private GameObject _StageSelectScript;
	private S_StatusManager _SSM;
	private S_SwipeManager _SSwM;
	private S_GUIManager _SGM;
	public bool _isLeft = true;


	// Use this for initialization
	void Start () {
		_StageSelectScript = GameObject.Find("StageSelectScript");
		if(_StageSelectScript!=null)
		{
			_SSM = _StageSelectScript.GetComponent<S_StatusManager>();
			_SSwM = _StageSelectScript.GetComponent<S_SwipeManager>();
			_SGM = _StageSelectScript.GetComponent<S_GUIManager>();
		}
		if(_SSM==null || _SSwM==null || _SGM==null)
		{
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(_isLeft)//左のボタン
		{
			// World 1 hides the left arrow; world 0 matches neither branch and keeps its last
			// color.
			if(_SSM._selectWorld==1)//こいつがいるなら当たり判定は消えてるはず
			{
				renderer.material.color = new Color(1f,1f,1f,0f);
			}
			else if(_SSM._selectWorld > 1)
			{
				renderer.material.color = new Color(1f,1f,1f,1f);
			}
		}
		else//右のボタン
		{
			// Hides once the selection reaches the selectable maximum, or on world 0 when the
			// pending tutorial value is already at that maximum.
			if(_SSM._selectWorld>=_SSM._selectableMaxWorldNum || (_SSM._selectWorld==0 && _SSM._showTutorialBar>=_SSM._selectableMaxWorldNum))//ここでチュートリアル開放判定入れないと駄目
			{
				renderer.material.color = new Color(1f,1f,1f,0f);
			}
			else
			{
				renderer.material.color = new Color(1f,1f,1f,1f);
			}
		}
	}

	void OnMouseUpAsButton () {
		if(renderer.material.color.a!=0f)//見えている時のみかつあだ
		{
			if(!_SSwM._Kyousei)
			{
				if(_SSM._canTap)
				{
					if(!_SSM._displayBar)
					{
						_SSM._PlaySE(1);
						// Leaving world 0 first applies the pending _showTutorialBar world and
						// stores it as WorldSelectedLast.
						if(_SSM._selectWorld==0 && _SSM._showTutorialBar!=0){
							_SSM._selectWorld = _SSM._showTutorialBar;
							_SSM._showTutorialBar = 0;
							PlayerPrefs.SetInt("WorldSelectedLast",_SSM._selectWorld);
						}
						if(_isLeft)
						{
							// Indices are zero-based: a _SSwM._selectWorld of 3 moves from
							// _WorldCenter[2] to _WorldCenter[1].
							_SSwM._Kyousei_from = _SSwM._WorldCenter[_SSwM._selectWorld - 1];
							_SSwM._Kyousei_to = _SSwM._WorldCenter[_SSwM._selectWorld-2];
							_SSwM._Kyousei = true;
						}
						else
						{
							_SSwM._Kyousei_from = _SSwM._WorldCenter[_SSwM._selectWorld - 1];
							_SSwM._Kyousei_to = _SSwM._WorldCenter[_SSwM._selectWorld];
							_SSwM._Kyousei = true;
						}
					}
				}
			}
		}
	}
}
