/*
 * Pulsing "touch to start" sprite that starts fully transparent. While the title animation runs,
 * its scale oscillates between 0.6 and 0.7. Its alpha fades toward 0 in menu mode and back toward
 * 1 in title mode, by 0.05 per frame.
 */
using UnityEngine;

public class TitleTouchToStart : MonoBehaviour {
    public Transform _GUITouchToStart;

    Transform _StringTouch;
    int _count;

    /// <summary>
    /// Starts at 1 while the material starts at alpha 0, so the sprite appears at full opacity on
    /// the first animated frame.
    /// </summary>
    float _alpha = 1.0f;

    GameObject _TitleScript;
    T_StatusManager _TSM = null;

    // Use this for initialization
    void Start() {
        //初期値反映
        _TitleScript = GameObject.Find("TitleScript");
        if (_TitleScript != null) _TSM = _TitleScript.GetComponent<T_StatusManager>();
        if (_TSM == null) Destroy(gameObject);

        //透明に
        transform.renderer.material.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
    }

    // Update is called once per frame
    void Update() {
        if (_TSM._doAnimation) {
            MainSyori();
            if (_TSM._Mode != 0 && _alpha > 0.0f) {
                endAnimation();
            }
            if (_TSM._Mode == 0 && _alpha < 1.0f) {
                startAnimation();
            }
        }

    }

    void MainSyori() {
        _count += 2;
        // _count advances 2 degrees per frame, and |sin| repeats every 180 degrees, so one pulse
        // lasts 90 frames.
        float _size = 0.6f + 0.1f * Mathf.Abs(Mathf.Sin(_count * (Mathf.PI) / 180));

        //表示
        this.transform.localScale = new Vector3(_size, _size, 1);


        // Steps of 2 from 0 always land exactly on 360, so this equality reset keeps the counter
        // bounded.
        if (_count == 360) {
            _count = 0;
        }
        transform.renderer.material.color = new Color(1.0f, 1.0f, 1.0f, _alpha);
    }

    void endAnimation() {
        // A full fade from 1 to 0 takes 20 frames; the value is clamped so it never goes below 0.
        _alpha -= 0.05f;
        if (_alpha <= 0.0f) {
            _alpha = 0.0f;
        }
    }

    void startAnimation() {
        _alpha += 0.05f;
        if (_alpha >= 1.0f) {
            _alpha = 1.0f;
        }
    }
}
