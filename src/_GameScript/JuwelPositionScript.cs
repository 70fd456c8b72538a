/*
 * Grows a jewel effect at this object's position. Once PiyoFloor sets _startMaking and
 * G_StatusManager's _Juwel is positive, it spawns _GUIJuwel as a child at zero scale. It then
 * scales it linearly to full size over the next 30 frames and stops.
 */
using UnityEngine;

public class JuwelPositionScript : MonoBehaviour {
    public Transform _GUIJuwel;

    public bool _startMaking = false;

    int _Count = 0;

    //スクリプト参照関係
    GameObject _GameScript;
    G_StatusManager _GSM;

    //エフェクトを生成したらデストロイするための変数
    Transform _Juwel;


    // Use this for initialization
    void Start() {
        _GameScript = GameObject.Find("GameScript");
        if (_GameScript != null) _GSM = _GameScript.GetComponent<G_StatusManager>();
        if (_GSM == null) Destroy(gameObject);
    }

    // Update is called once per frame
    void Update() {
        //つけるのが原則だった場合
        if (_startMaking && _GSM._Juwel > 0) {
            JuwelSyori();
        }
    }

    void JuwelSyori() {
        // _Count runs 1..31: frame 1 creates the effect, and frames 2..31 set the scale to
        // _Count/30 (for example 15 gives 0.5), with 31/30 clamped to 1 by Lerp.
        if (_Count <= 30) {
            _Count++;

            if (_Count == 1) {
                //リング枠を生成し
                _Juwel = Instantiate(_GUIJuwel) as Transform;

                //座標を調整し
                _Juwel.position = transform.position;
                _Juwel.localScale = Vector3.zero;

                //親を確定
                _Juwel.parent = transform;
            } else {
                //段々大きく

                float size = Mathf.Lerp(0.0f, 1.0f, _Count / 30.0f);
                _Juwel.localScale = new Vector3(size, size, 1.0f);
            }
        }

    }
}
