/*
 * Breakable obstacle that does nothing until another component sets _Break; Explosion does this on
 * contact. On the next Update it spawns _BlockNum rounds of the five fragment prefabs at its own
 * position, parents them under "GameScript", hands each one its x-scale as _BoxSize, and then
 * destroys itself.
 */
using UnityEngine;

public class BreakableBoxScript : MonoBehaviour {
    //やぶれかけ時のイメージが違う
    public Transform _Hahen1;
    public Transform _Hahen2;
    public Transform _Hahen3;
    public Transform _Hahen4;
    public Transform _Hahen5;

    public bool _Break=false;

    private GameObject _HahenParent;
    private int _BlockNum = 3;
    private float _size;
	// Use this for initialization
	void Start () {
        // Fragments are parented to the object found here once. It must exist by the time the box
        // breaks, or _HahenParent.transform fails.
        _HahenParent = GameObject.Find("GameScript");
        // Only the x-scale is taken as the size. It becomes each fragment's _BoxSize, which scales
        // both the fragment's speed range and its 0.09 base scale.
        _size = this.transform.localScale.x;
	}
	
	// Update is called once per frame
	void Update () {
        if (_Break) {
            
            //破片
            for (int i = 0; i < _BlockNum; i++) {
                Transform Chip = Instantiate(_Hahen1)as Transform;
                Chip.parent = _HahenParent.transform;
                Chip.transform.position = this.transform.position;
                // The component check allows prefabs without BreakPieceScript; those keep their
                // own size.
                if(Chip.GetComponent<BreakPieceScript>()!=null){
                    Chip.GetComponent<BreakPieceScript>()._BoxSize = _size;
                }
                
                Transform Chip2 = Instantiate(_Hahen2)as Transform;
                Chip2.parent = _HahenParent.transform;
                Chip2.transform.position = this.transform.position;
                if(Chip2.GetComponent<BreakPieceScript>()!=null){
                    Chip2.GetComponent<BreakPieceScript>()._BoxSize = _size;
                }
                
                Transform Chip3 = Instantiate(_Hahen3)as Transform;
                Chip3.parent = _HahenParent.transform;
                Chip3.transform.position = this.transform.position;
                if(Chip3.GetComponent<BreakPieceScript>()!=null){
                    Chip3.GetComponent<BreakPieceScript>()._BoxSize = _size;
                }

                Transform Chip4 = Instantiate(_Hahen4)as Transform;
                Chip4.parent = _HahenParent.transform;
                Chip4.transform.position = this.transform.position;
                if(Chip4.GetComponent<BreakPieceScript>()!=null){
                    Chip4.GetComponent<BreakPieceScript>()._BoxSize = _size;
                }
                
                Transform Chip5 = Instantiate(_Hahen5)as Transform;
                Chip5.parent = _HahenParent.transform;
                Chip5.transform.position = this.transform.position;
                if(Chip5.GetComponent<BreakPieceScript>()!=null){
                    Chip5.GetComponent<BreakPieceScript>()._BoxSize = _size;
                }
            }
            
            Destroy(this.gameObject);
        }
	}
}
