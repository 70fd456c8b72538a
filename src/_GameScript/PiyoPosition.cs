/*
 * Placeholder that, once G_StatusManager's _Rank is positive, spawns the matching _PiyoRank prefab
 * at its own position under the same parent at half its scale, then destroys itself.
 */
using UnityEngine;

public class PiyoPosition : MonoBehaviour {

    GameObject _GameScript;
    G_StatusManager _GSM;

    public Transform[] _PiyoRank = new Transform[30];

    // Use this for initialization
    void Start() {
        _GameScript = GameObject.Find("GameScript");
        if (_GameScript != null) _GSM = _GameScript.GetComponent<G_StatusManager>();
        if (_GSM == null) {
            Debug.Log("ERROR!!");
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update() {
        if (_GSM._Rank > 0) {
            int ballNum = PlayerPrefs.GetInt("BallNum");
            // Four rank slots per ball count: for example _Rank 2 with BallNum 3 gives 1 + 2·4 =
            // 9.
            int rank = ((_GSM._Rank - 1) + (ballNum - 1) * 4);
            Transform moveObjects = Instantiate(_PiyoRank[rank]) as Transform;
            moveObjects.position = this.transform.position;
            moveObjects.parent = this.transform.parent;
            moveObjects.localScale = transform.localScale * 0.5f;

            Destroy(this.gameObject);
        }
    }
}
