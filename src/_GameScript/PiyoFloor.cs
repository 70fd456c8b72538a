/*
 * Stacking piece: when another PiyoFloor enters this trigger, that piece's body becomes kinematic
 * and stops moving. Once this piece's own body is kinematic, it spawns the S-rank effect once if
 * _makeSrank is set. If it is a ball, it also tells the "JuwelPosition" object to start its jewel.
 */
using UnityEngine;

public class PiyoFloor : MonoBehaviour {

    public bool _makeSrank = false;

    GameObject _JuwelPosition;
    JuwelPositionScript _JPS;

    //宝石がつくのは球だけ
    public bool _isBall = true;

    // Use this for initialization
    void Start() {
        _JuwelPosition = GameObject.Find("JuwelPosition");
        if (_JuwelPosition != null) _JPS = _JuwelPosition.GetComponent<JuwelPositionScript>();
    }

    // Update is called once per frame
    void Update() {
        //Sランクのときのエフェクト
        if (_makeSrank && transform.rigidbody2D.isKinematic) {
            // The flag is cleared straight after, so the effect spawns only once; z -5 places it
            // in front of the pieces.
            SpecialEffectsHelper.Instance.SrankP(new Vector3(transform.position.x, transform.position.y, -5.0f));
            _makeSrank = false;
        }

        //一番上の球に宝石をつける
        if (_isBall && transform.rigidbody2D.isKinematic && _JPS != null) {
            // Set again every frame while kinematic, which only repeats the same true value.
            _JPS._startMaking = true;
        }
    }

    //ピヨ同士の衝突判定
    void OnTriggerEnter2D(Collider2D other) {
        // Freezes the other piece, not this one, and only when that piece carries PiyoFloor and a
        // 2D body.
        if (other.GetComponent<PiyoFloor>() != null && other.rigidbody2D != null) {
            other.rigidbody2D.isKinematic = true;
        }
    }




}
