/*
 * Slides a title menu button up from below the screen into its slot and back down. The flags
 * choose the slot: start and editor at 1/4 and 3/4 of the width at half height, and how-to, option
 * and credit at 1/5, 1/2 and 4/5 of the width at 2/7 height. Entry shrinks _Counter from _CounterA
 * toward zero, and the button moves only once the counter is below 1. Exit grows the counter back
 * past _CounterA and then destroys the object. Exit begins whenever T_StatusManager's _Mode is 0.
 */
using UnityEngine;

public class TitleButtonScript : MonoBehaviour {
    public bool _isStartButton = false;
    public bool _isOption = false;
    public bool _isCredit = false;
    public bool _isHowTo = false;
    public bool _isEditor = false;
    public bool _StartF = true;
    Vector3 _StartPosition;
    Vector3 _EndPosition;
    public bool _EndF = false;
    /// <summary>
    /// Starting value of the counter and the exit threshold; the part above 1 acts as a delay
    /// during which the button waits off screen.
    /// </summary>
    public float _CounterA = 5.0f;
    float _Counter;

    GameObject _TitleScript;
    T_StatusManager _TSM;

    // Use this for initialization
    void Start() {
        _Counter = _CounterA;

        _TitleScript = GameObject.Find("TitleScript");
        if (_TitleScript != null) _TSM = _TitleScript.GetComponent<T_StatusManager>();
        if (_TSM == null) Destroy(gameObject);

        if (_isStartButton == true) {
            // Starts at -1.3 screen heights, below the bottom edge; z is forced to -6 for both
            // ends. If several flags are set, the later blocks overwrite earlier ones.
            _StartPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 4, -Screen.height * 1.3f, 0.0f));
            _StartPosition.z = -6.0f;
            _EndPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 4, Screen.height / 2, 0.0f));
            _EndPosition.z = -6.0f;
            this.transform.position = _StartPosition;
        }

        if (_isEditor == true) {
            _StartPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 3 / 4, -Screen.height * 1.3f, 0.0f));
            _StartPosition.z = -6.0f;
            _EndPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 3 / 4, Screen.height / 2, 0.0f));
            _EndPosition.z = -6.0f;
            this.transform.position = _StartPosition;
        }

        if (_isOption == true) {
            _StartPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, -Screen.height * 1.3f, 0.0f));
            _StartPosition.z = -6.0f;
            _EndPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height * 2 / 7, 0.0f));
            _EndPosition.z = -6.0f;
            this.transform.position = _StartPosition;
        }



        if (_isHowTo == true) {
            _StartPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 5, -Screen.height * 1.3f, 0.0f));
            _StartPosition.z = -6.0f;
            _EndPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 5, Screen.height * 2 / 7, 0.0f));
            _EndPosition.z = -6.0f;
            this.transform.position = _StartPosition;
        }

        if (_isCredit == true) {
            _StartPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 4 / 5, -Screen.height * 1.3f, 0.0f));
            _StartPosition.z = -6.0f;
            _EndPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 4 / 5, Screen.height * 2 / 7, 0.0f));
            _EndPosition.z = -6.0f;
            this.transform.position = _StartPosition;
        }
    }

    // Update is called once per frame
    void Update() {
        // Checked every frame, and EndAnimation clears _StartF, so returning to title mode
        // interrupts an unfinished entry.
        if (_TSM._Mode == 0) {
            _EndF = true;
        }
        if (_StartF == true) StartAnimation();
        if (_EndF == true) EndAnimation();
    }

    void StartAnimation() {
        // With _CounterA 5 and division by 1.1 per frame, the counter falls below 1 after about 17
        // frames. The lerp factor 1 - _Counter then runs from near 0 to near 1.
        if (_Counter > 1.0f) {
            this.transform.position = _StartPosition;
        } else if (_Counter > 0.001f) {
            float X = Mathf.Lerp(_StartPosition.x, _EndPosition.x, 1.0f - _Counter);
            float Y = Mathf.Lerp(_StartPosition.y, _EndPosition.y, 1.0f - _Counter);
            this.transform.position = new Vector3(X, Y, -6.0f);
        }

        // From 1 down to 0.0005 takes about 80 more frames (1.1^80 ≈ 2000), after which entry
        // stops.
        if (_Counter >= 0.0005f) {
            _Counter /= 1.1f;
        } else {
            _StartF = false;
        }
    }

    void EndAnimation() {
        _StartF = false;
        // Lerps from the end slot back toward the start with factor _Counter; Mathf.Lerp clamps
        // the factor to 1, so the button stays at the start position once the counter passes 1.
        if (_CounterA >= _Counter && _Counter > 0.001f) {
            float X = Mathf.Lerp(_EndPosition.x, _StartPosition.x, _Counter);
            float Y = Mathf.Lerp(_EndPosition.y, _StartPosition.y, _Counter);
            this.transform.position = new Vector3(X, Y, -6.0f);
        }

        // At ×1.2 per frame, a counter near 0.0005 reaches 1 in about 42 frames and exceeds 5
        // about 9 frames later, when the button is destroyed.
        if (_Counter <= _CounterA) {
            _Counter *= 1.2f;
        } else {
            _EndF = false;
            Destroy(this.gameObject);
        }
    }
}
