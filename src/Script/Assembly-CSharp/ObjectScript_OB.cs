/*
 * A block under a ParentScript object that turns orange while its parent is near and moves to
 * layer 8 once it falls behind the parent's count.
 */
using UnityEngine;

public class ObjectScript_OB : MonoBehaviour {
	public int ChildNum;
	int ParentNum;
	public bool _Changed;

	public int KindOfBlock = 1;

	GameObject _Parent;
	ParentScript _PS;
	// Use this for initialization
	void Start () {
		_Parent=transform.parent.gameObject;
		if(_Parent!=null){
			_PS=_Parent.GetComponent<ParentScript>();
		}
		if(_PS==null){
			Debug.Log("ERROR!!");
		}
		if(_PS!=null&&_PS._isNear){
			GetComponent<Renderer> ().material.color = new Color (1, 0.6f, 0, 1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!_Changed){
			ParentNum=GetComponent<Transform>().transform.parent.GetComponent<ParentScript>().ChildNum;
			// It switches layer once and only once. For example, with a parent ChildNum of 7, a
			// child numbered 4 switches because 4 < 5.
			if(ChildNum<(ParentNum-2)){
				gameObject.layer=8;
				_Changed=true;
			}
		}
	}
	public void _ChangeColor(int num){
		// Zero or negative gives white; positive gives orange.
		if(num<=0){
			GetComponent<Renderer> ().material.color=new Color(1,1,1,1);
		}else{
			GetComponent<Renderer> ().material.color = new Color (1, 0.6f, 0, 1);
		}
		
	}
}
