/*
 * Replaces this placeholder with the prefab for the saved language, copying its position, parent
 * and scale.
 */
using UnityEngine;

public class makePrefabPosition : MonoBehaviour
{

    public Transform[] _Prefabs = new Transform[11];


    void Start()
    {

        // Indexes outside 0 to 10 are reset to 0, so the lookup stays in range.
        if (PlayerPrefs.GetInt("Setting_Language") >= 11 || PlayerPrefs.GetInt("Setting_Language") < 0)
        {
            PlayerPrefs.SetInt("Setting_Language", 0);
        }
    
        Transform _object = Instantiate(_Prefabs[PlayerPrefs.GetInt("Setting_Language")]) as Transform;
	
        _object.position = transform.position;
        _object.parent = transform.parent.transform;
        _object.localScale = transform.localScale;
		
        Destroy(gameObject);
    }
}
