/*
 * Score pickup. When it touches a collider tagged "MainBalls", it adds Score to _PointObjectScore,
 * plays sound 3, spawns a MinusScores display showing Score at its own position and destroys
 * itself. It destroys itself at Start if no G_StatusManager is found.
 */
using UnityEngine;

public class PointObjectScript : MonoBehaviour {
    public Transform MinusScores;
    public AudioClip Point100SE;
    private GameObject _GameScript;
    private G_StatusManager _GSM;
    public int Score = 100;
    private PlaySE _PS;
    
    // Use this for initialization
    void Start () {
        _GameScript = GameObject.Find("GameScript");
        if (_GameScript != null) {
            _GSM = _GameScript.GetComponent<G_StatusManager>();
        }
        if (_GSM == null) {
            Destroy(this.gameObject);
        }
    }


    //当たり判定のスクリプト
    void OnTriggerEnter2D(Collider2D other) {

        if (other.CompareTag("MainBalls")) {//方が違ったらダメ
            _GSM._PointObjectScore += Score;
            _GSM._PlaySE(3);

            // The display is created at this object's position and then told the value and
            // position to show.
            Transform _ms = Instantiate(MinusScores) as Transform;
            _ms.name = "minus";
            _ms.position = this.transform.position;
            if (_ms.GetComponent<MinusScoreScript>() != null) {
                _ms.GetComponent<MinusScoreScript>()._MakeNumber(Score,this.transform.position);
            }

            Destroy(this.gameObject);
        }
    }
}
