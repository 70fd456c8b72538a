/*
 * Platform that moves back and forth along y (Tate) or x between its start position and start +
 * limit at Speed, driven by Rigidbody2D velocity. Velocity is only set while neither _idou_e nor
 * _idou_s is set on StageObjects, and during those frames Update pins the other axis to its start
 * value.
 */
using UnityEngine;

public class MovingFloor : MonoBehaviour {
    public float Speed = 2;
    public bool Tate = true;
    public float limit=5f;

    private Vector2 velo;
    private bool up = true;
    private float x=0;
    private Vector3 Positions;

    private bool moving;

	// Use this for initialization
	void Start () {
        Positions = this.transform.position;
        if (Tate) {
            velo = Vector2.up;
        } else {
            velo = Vector2.right;
        }
	}
	
	// Update is called once per frame
	void Update () {
        // An object named "StageObjects" with a StageObjectScript must exist, since it is looked
        // up every frame.
        if (GameObject.Find("StageObjects").GetComponent<StageObjectScript>()._idou_e || GameObject.Find("StageObjects").GetComponent<StageObjectScript>()._idou_s) {
            moving = false;
        } else {
            moving = true;
        }

        if(moving){
            if (Tate) {
                this.transform.position = new Vector3(Positions.x, this.transform.position.y, this.transform.position.z);
            } else {
                this.transform.position = new Vector3(this.transform.position.x, Positions.y, this.transform.position.z);
            }
        }
	}

    void FixedUpdate() {
        if(moving){
            if (Tate) {
                // Direction flips only after a bound has been passed. With a start of y = 0 and
                // limit 5, the floor rises until y > 5, then falls until y < 0. In horizontal
                // mode, "up" means rightward.
                if (this.transform.position.y > Positions.y + limit) {
                    up = false;
                }
                if (this.transform.position.y < Positions.y) {
                    up = true;
                }
            } else {
                if (this.transform.position.x > Positions.x + limit) {
                    up = false;
                }
                if (this.transform.position.x < Positions.x) {
                    up = true;
                }
            }

            if (up) {
                this.rigidbody2D.velocity = velo * Speed;
            } else {
                this.rigidbody2D.velocity = -velo * Speed;
            }
        }
    }
}
