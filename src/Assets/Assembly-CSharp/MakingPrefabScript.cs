/*
 * Replaces itself on Start with a copy of _Prefab. The copy takes this object's position, rotation
 * and local scale and is placed under this object's parent, which must exist.
 */
using UnityEngine;

public class MakingPrefabScript : MonoBehaviour {
    public Transform _Prefab;
	// Use this for initialization
	void Start () {
        Transform _block = Instantiate(_Prefab)as Transform;
        _block.position = this.transform.position;
        _block.eulerAngles = this.transform.eulerAngles;
        _block.localScale = this.transform.localScale;
        _block.parent = this.transform.parent.transform;
        Destroy(this.gameObject);
	}
}
