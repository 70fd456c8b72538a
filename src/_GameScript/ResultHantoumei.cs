/*
 * Translucent white overlay. While _StartFlag is set, it fades in by 0.02 per frame up to about
 * _endAlpha. Once _EndFlag is set, it fades out and destroys itself. _EndFlag is set either by
 * _ResultHantoumeiDestroy or when no "KekkaDisplay" object exists.
 */
using UnityEngine;

public class ResultHantoumei : MonoBehaviour {

    Color _col;
    public float _endAlpha = 0.9f;
    float _interval = 0.02f;

    public bool _StartFlag = false;
    public bool _EndFlag = false;


    // Use this for initialization
    void Start() {
        _col = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        renderer.material.color = _col;
    }

    // Update is called once per frame
    void Update() {
        //消滅予告
        if (GameObject.Find("KekkaDisplay") == null) {
            _EndFlag = true;
        }


        //生成中
        if (_StartFlag) {
            // The check comes before the step, so alpha may end one step above _endAlpha, for
            // example 0.92 for 0.9.
            if (renderer.material.color.a <= _endAlpha) {
                //半透明の色をゲットし
                _col = new Color(1.0f, 1.0f, 1.0f, _col.a + _interval);
                //半透明の色を更新
                renderer.material.color = _col;
            }
        }

        //消滅中
        if (_EndFlag) {
            // Ending overrides starting, so fade-in stops as soon as the end is requested.
            _StartFlag = false;

            // From 0.9 the fade-out takes about 45 frames; the object is destroyed once alpha is
            // below one step.
            if (renderer.material.color.a >= _interval) {
                //半透明の色をゲットし
                _col = new Color(1.0f, 1.0f, 1.0f, _col.a - _interval);
                //半透明の色を更新
                renderer.material.color = _col;
            } else {
                //デストロイ
                Destroy(gameObject);
            }
        }
    }

    public void _ResultHantoumeiDestroy() {
        _EndFlag = true;
    }
}
