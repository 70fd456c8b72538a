/*
 * Pickup that, on trigger contact with a collider tagged "MainBalls", adds one to _BombNum on the
 * shared G_StatusManager and destroys itself. It logs and destroys itself at Start if no status
 * manager is found.
 */
using UnityEngine;

public class BombObjectScript : MonoBehaviour {
    public Transform MinusScores;
    private GameObject _GameScript;
    private G_StatusManager _GSM;
    public int Score = 100;

    // Use this for initialization
    void Start() {
        _GameScript = GameObject.Find("GameScript");
        if (_GameScript != null) {
            _GSM = _GameScript.GetComponent<G_StatusManager>();
        }
        if (_GSM == null) {
            Debug.Log("ERROR!!");
            Destroy(this.gameObject);
        }
    }


    //当たり判定のスクリプト
    void OnTriggerEnter2D(Collider2D other) {
        
        if (other.CompareTag("MainBalls")) {//方が違ったらダメ
            _GSM._BombNum++;
            Destroy(this.gameObject);
        }
    }
}
