/*
 * A group of block children that tints them while its start and last positions are close. It
 * removes itself when emptied after a cut, or when it falls below Death_depth. Each removal marks
 * its slot in the parent GranpaScript, counts the loss in G_StatusManager and spawns a negative
 * score popup.
 */
using UnityEngine;


public class ParentScript : MonoBehaviour {
	public float Death_depth=-30f;
	public int deathTime=30;

	public bool isSelect;
	private int DeleteScore=50;
	private int HellScore=100;

	public bool isSetsudan;
	int count=0;
	public int myNum=0;

	int minusScore=0;

	public Transform minusScores;

	float deleteX;
	float deleteY;

	public bool _isNear;
	public int ChildNum;
	public Vector2 _StartPosition;
	public Vector2 _LastPosition;
	bool _NearOrNot;

	GameObject _GameScript;

	G_StatusManager _GSM;
	// Use this for initialization
	void Start () {
		_GameScript=GameObject.Find("GameScript");
		if(_GameScript!=null){
			_GSM=_GameScript.GetComponent<G_StatusManager>();
		}
		// Without the status manager, the counters and editor check used later would fail, so the
		// object removes itself.
		if(_GSM==null){
			Destroy(this.gameObject);
		}
		

	}
	
	// Update is called once per frame
	void Update () {
		
		// Only groups of more than five children are tinted. _isNear records the last state, so
		// children are recoloured only when the distance crosses 1 unit.
		if(ChildNum>5){
			if(!_isNear){
				if(Vector2.Distance(_StartPosition,_LastPosition)<1f){
					foreach(Transform child in this.transform) {
						if(child.GetComponent<ObjectScript_OB>()!=null){
							child.GetComponent<ObjectScript_OB>()._ChangeColor(1);
						}
					}
					_isNear=true;
				}
			}else{
				if(Vector2.Distance(_StartPosition,_LastPosition)>=1f){
					foreach(Transform child in this.transform) {
						if(child.GetComponent<ObjectScript_OB>()!=null){
							child.GetComponent<ObjectScript_OB>()._ChangeColor(-1);
						}
					}
					_isNear=false;
				}
			}
		}
		

		// A cut group is removed once all its children are gone.
		if(isSetsudan){
			count++;
			if(transform.childCount==0){
				Destroy(this.gameObject);
			}
		}
		if(transform.position.y<Death_depth){
			_GSM._FallenBlockNum++;
			// The world point of the screen's top-right corner sets the bounds for the popup
			// position.
			Vector3 LastVec=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
			float FirstChildX=0;
			foreach(Transform child in transform) {
				FirstChildX=child.transform.position.x;

				break;
			}
			float ObjectX;
			// The first child's x is clamped to [-x+1, x-2]. For example, with x = 8 the range is
			// -7 to 6, so a child at 7.5 gives 6.
			if(FirstChildX>=(LastVec.x-2f)){
				ObjectX=LastVec.x-2f;
			}else if(FirstChildX<=(-LastVec.x+1f)){
				ObjectX=-LastVec.x+1f;
			}else{
				ObjectX=FirstChildX;
			}

			minusScore=HellScore;
			Destroy_func(new Vector3(ObjectX,-LastVec.y));
		}
		
	}
	/// <summary>
	/// Used for falls; unlike Destroy_func2, it assumes a parent with a GranpaScript exists.
	/// </summary>
	void  Destroy_func(Vector3 vec){
		transform.parent.GetComponent<GranpaScript>().DeleteFlag[myNum]=1;
		
		var t = Instantiate (minusScores)as Transform;
		t.name="minus";
		t.position=this.transform.position;
		// The popup shows the score as negative, and not in editor mode.
		if(t.GetComponent<MinusScoreScript>()!=null&&!_GSM._isEditor){
			t.GetComponent<MinusScoreScript>()._MakeNumber(-minusScore, vec);
		}
		Destroy(this.gameObject);

	}
	/// <summary>
	/// Used for deletions: counts a deleted block, charges DeleteScore, and places the popup at the
	/// caller's coordinates.
	/// </summary>
	public void Destroy_func2(float x,float y){
		
		
		minusScore=DeleteScore;
		_GSM._DeletedBlockNum++;
		if(transform.parent!=null&&transform.parent.GetComponent<GranpaScript>()!=null){
			transform.parent.GetComponent<GranpaScript>().DeleteFlag[myNum]=1;
		}

		var t = Instantiate (minusScores)as Transform;

		t.name="minus";
		t.position=this.transform.position;
		Vector3 v=new Vector3(x, y,0);
		if(t.GetComponent<MinusScoreScript>()!=null&&!_GSM._isEditor){
			t.GetComponent<MinusScoreScript>()._MakeNumber(-minusScore, v);
		}

		Destroy(this.gameObject);
	}
	
	/// <summary>
	/// Frees the mesh and material held by a child named Polygon together with this object.
	/// </summary>
	void OnDestroy(){
		Transform polygon=transform.Find("Polygon");
		if(polygon!=null){
			Destroy(polygon.GetComponent<MeshFilter>().sharedMesh);
			Destroy(polygon.renderer.sharedMaterial);
		}
	}

}
