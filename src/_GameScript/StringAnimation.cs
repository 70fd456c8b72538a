/*
 * Pulses the uniform scale between _minSize and _MaxSize, following |sin| of a counter that
 * advances 2 degrees per frame, so one pulse lasts 90 frames.
 */
using UnityEngine;

public class StringAnimation : MonoBehaviour {
    public float _minSize = 4.0f;
    public float _MaxSize = 7.0f;
    float _size;

    int _count;

    // Use this for initialization
    void Start() {
        transform.localScale = Vector3.one * _minSize;
        _size = _minSize;
    }

    // Update is called once per frame
    void Update() {
        _count += 2;
        _size = _minSize + (_MaxSize - _minSize) * Mathf.Abs(Mathf.Sin(_count * (Mathf.PI) / 180));

        // Reset after the size is computed; sin of 360 and of 0 are both 0, so the wrap causes no
        // jump.
        if (_count >= 360) {
            _count = 0;
        }

        transform.localScale = Vector3.one * _size;
    }
}
