/*
 * Shows an off-screen pointer for the object named "MainBall". While the ball is visible to the
 * main camera, the pointer's material is fully transparent. Once the ball leaves the view, the
 * pointer turns opaque, is clamped to the screen border nearest the ball and is rotated to face
 * it. Start caches the shared G_StatusManager from "GameScript" and destroys the pointer if it is
 * missing. Update looks the ball up each frame until it is found and removes the pointer once the
 * stage ends.
 */
using UnityEngine;

public class BallAllowScript : MonoBehaviour {
    private GameObject _Ball;

    private float _outUp;    // 画面外判定y
    private float _outRight; // 画面外判定x
    private Vector3 vec;
    private float _x;
    private float _y;

    private Color _colVisibleFalse = new Color(1, 1, 1, 0);
    private Color _colVisibleTrue = new Color(1, 1, 1, 1);

    private GameObject _GameScript;
    private G_StatusManager _GSM;

    // Use this for initialization
    void Start() {
        _GameScript = GameObject.Find("GameScript");
        if (_GameScript != null) {
            _GSM = _GameScript.GetComponent<G_StatusManager>();
        }
        if (_GSM == null) {
            Destroy(this.gameObject);
        }



        // The top-right screen corner in world space supplies the half-width and half-height.
        // Subtracting 1 keeps the pointer one unit inside the border: a corner at (8.9, 5) gives
        // _x = 7.9 and _y = 4.
        vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
        _x = Mathf.Abs(vec.x) - 1;
        _y = Mathf.Abs(vec.y) - 1;
    }

    // Update is called once per frame
    void Update() {
        // The pointer stays hidden while there is no ball, and the search by name repeats every
        // frame until one appears.
        if(_Ball==null){
            transform.renderer.material.color = _colVisibleFalse;
            _Ball = GameObject.Find("MainBall");
        }
        if (_Ball != null) {
            if (_GSM._StageEnd) {
                Destroy(this.gameObject);
            }
            if (_Ball.renderer.IsVisibleFrom(Camera.main)) {
                transform.renderer.material.color = _colVisibleFalse;

            } else {
                transform.renderer.material.color = _colVisibleTrue;

                // This clamps the ball's y to [-_y, _y]. With _y = 4, a ball at y = 9 puts the
                // pointer at 4, and a ball at y = 2 leaves it at 2.
                if (_Ball.transform.position.y > _y) {
                    _outUp = _y;
                } else if (_Ball.transform.position.y < -_y) {
                    _outUp = -_y;
                } else {
                    _outUp = _Ball.transform.position.y;
                }

                if (_Ball.transform.position.x > _x) {
                    _outRight = _x;
                } else if (_Ball.transform.position.x < -_x) {
                    _outRight = -_x;
                } else {
                    _outRight = _Ball.transform.position.x;
                }

                // Vector2.Angle is unsigned (0–180), so a ball below the pointer is mapped to 360
                // - angle. A ball straight below gives 90, which becomes 270 and points down. The
                // angle uses the pointer's previous position, before it is moved below.
                float angle = Vector2.Angle(Vector2.right, _Ball.transform.position - transform.position);
                if (transform.position.y >= _Ball.transform.position.y) {
                    angle = 360 - angle;
                }

                transform.eulerAngles = new Vector3(0, 0, angle);

                transform.position = new Vector3(_outRight, _outUp, 0);
            }

        }
    }
}
