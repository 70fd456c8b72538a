/*
 * Short-lived blast trigger. Start sets power from the x-scale and a decay of one tenth of it, so
 * FixedUpdate brings power to about zero and destroys the blast after about ten physics steps,
 * whatever its size. While the blast lives, OnTriggerEnter2D pushes balls and created blocks
 * straight away from its centre with the current power. Objects that enter later therefore get a
 * weaker push. It also handles some block types specially and flags breakable boxes.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {
    public float power=100000;				// 爆発の威力
    public float r=1.7f;
    public float power_minus = 5f;

    //---------------------------------------------------
	// Use this for initialization
	void Start () {
        // bombScript spawns this at ten times the bomb's scale. A bomb of scale 0.5 gives x = 5,
        // power 750 and a decay of 75 per step.
        power = this.transform.localScale.x * 150f;
        power_minus = power / 10f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void FixedUpdate() {
        power -= power_minus;
        if (power <= 0f) {
            Destroy(this.gameObject);
        }
    }

    //爆発の影響を受けるもの(タグで分ける)
    void OnTriggerEnter2D(Collider2D other){
        //MainBall型
        if (other.gameObject.CompareTag("MainBalls")) {
            float posX_o = other.transform.position.x;
            float posY_o = other.transform.position.y;
            float posX_g = this.transform.position.x;
            float posY_g = this.transform.position.y;
            //距離の計算
            float dis = Mathf.Sqrt((posX_o - posX_g) * (posX_o - posX_g) + (posY_o - posY_g) * (posY_o - posY_g));

            //プレイヤーに加える力
            float _exY = (posY_o - posY_g) / dis * power;
            float _exX = (posX_o - posX_g) / dis * power;
            Vector2 _addPower = new Vector2(_exX, _exY);
            other.rigidbody2D.AddForce(_addPower);
        }
        if (other.gameObject.CompareTag("CreatedBlocks")) {
            float posX_o = other.transform.position.x;
            float posY_o = other.transform.position.y;
            float posX_g = this.transform.position.x;
            float posY_g = this.transform.position.y;
            //距離の計算
            float dis = Mathf.Sqrt((posX_o - posX_g) * (posX_o - posX_g) + (posY_o - posY_g) * (posY_o - posY_g));

            //プレイヤーに加える力
            float _exY = (posY_o - posY_g) / dis * power;
            float _exX = (posX_o - posX_g) / dis * power;
            Vector2 _addPower = new Vector2(_exX, _exY);
            // The first matching case wins. ObjectScript_GY pushes the parent's body. A
            // bomb-destroyable OjamaScript2 is removed with an effect. A bombScript gets Count 5,
            // so it detonates five physics steps later as a chain reaction. Anything else with its
            // own Rigidbody2D is pushed directly, and the rest push their parent's body.
            if(other.GetComponent<ObjectScript_GY>()!=null){
                other.transform.parent.rigidbody2D.AddForce(_addPower);
            } else if (other.GetComponent<OjamaScript2>() != null && other.GetComponent<OjamaScript2>().canDestroyWithBomb) {
                SpecialEffectsHelper.Instance.ExplosionP(other.transform.position);
                Destroy(other.gameObject);
            } else if (other.GetComponent<bombScript>() != null) {
                other.GetComponent<bombScript>().Count = 5;
            } else if (other.GetComponent<Rigidbody2D>() != null) {
                other.rigidbody2D.AddForce(_addPower);
            } else {
                other.transform.parent.rigidbody2D.AddForce(_addPower);
            }
        }
        // Boxes tagged "OjamaBlock" get no force; they are only flagged to break on their next
        // Update.
        if (other.gameObject.CompareTag("OjamaBlock")) {
            if (other.GetComponent<BreakableBoxScript>() != null) {
                other.GetComponent<BreakableBoxScript>()._Break = true;
            }
        }
    }
}
