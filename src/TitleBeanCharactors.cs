/*
 * Falling title decoration whose 2D body is held with gravity off until T_StatusManager turns the
 * title animation on, then falls. When it drops below one of three randomly chosen floors, it is
 * moved to y 12 at a random x, its velocity is zeroed and a new floor is picked, so it falls
 * again.
 */
using UnityEngine;

public class TitleBeanCharactors : MonoBehaviour {
    int _LimitIndex;
    int _CounterLimit;
    int _LimitY;

    GameObject _TitleScript;
    T_StatusManager _TSM = null;

    GameObject _Me;

    // Use this for initialization
    void Start() {
        _Me = gameObject;

        // Integer Random.Range excludes the maximum, so the index is 0, 1 or 2.
        _LimitIndex = Random.Range(0, 3);

        _TitleScript = GameObject.Find("TitleScript");
        if (_TitleScript != null) _TSM = _TitleScript.GetComponent<T_StatusManager>();
        if (_TSM == null) Debug.Log("ERROR!!");

        _Me.transform.rigidbody2D.gravityScale = 0.0f;
    }

    // Update is called once per frame
    void Update() {
        if (_Me.transform.rigidbody2D.gravityScale < 1.0f && _TSM._doAnimation) {
            _Me.rigidbody2D.gravityScale = 1.0f;
        }

        // For example, index 1 respawns the object once its y is below -25.
        if (_LimitIndex == 0) _LimitY = -15;
        if (_LimitIndex == 1) _LimitY = -25;
        if (_LimitIndex == 2) _LimitY = -35;


        if (transform.position.y < _LimitY) {
            // The float Random.Range gives an x from -3 up to 5.
            float x = Random.Range(-3.0f, 5.0f);
            transform.position = new Vector3(x, 12.0f, 10.0f);
            transform.rigidbody2D.velocity = Vector2.zero;
            _LimitIndex = Random.Range(0, 3);
        }
    }
}
