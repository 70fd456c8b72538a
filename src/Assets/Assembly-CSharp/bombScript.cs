/*
 * Timed bomb whose Count drops once per physics step. On the step where Count becomes 150, it
 * attaches a Timer visual as a child at five times its scale. At zero or below, it plays sound 5,
 * spawns Explosion at ten times its scale, triggers the explosion effect and destroys itself. With
 * the default 151, detonation comes after 151 steps, and Explosion can set Count to 5 for an early
 * blast.
 */
using UnityEngine;

public class bombScript : MonoBehaviour {
    public int Count=151;
    public Transform Timer;
    public Transform Explosion;
    private GameObject _GameScript;
    private G_StatusManager _GSM;
    // Use this for initialization
    void Start() {
        _GameScript = GameObject.Find("GameScript");
        if (_GameScript != null) {
            _GSM = _GameScript.GetComponent<G_StatusManager>();
        }
        // The bomb only logs here and stays active; _GSM is needed at detonation.
        if (_GSM == null) {
            Debug.Log("ERROR!!");
        }
    }

    void FixedUpdate() {
        Count--;
        // The Timer appears only when Count passes exactly 150. A bomb starting at or below 150,
        // or one reset to 5 before that point, never shows one.
        if (Count == 150) {
            Transform _Timer = Instantiate(Timer)as Transform;
            _Timer.position = this.transform.position;
            
            _Timer.transform.parent = this.transform;
            _Timer.transform.localScale = this.transform.localScale*5;
            _Timer.transform.localRotation = this.transform.localRotation;
        }

        if(Count<=0){
            _GSM._PlaySE(5);

            Transform _Explosion = Instantiate(Explosion) as Transform;
            _Explosion.position = this.transform.position;

            _Explosion.localScale = this.transform.localScale*10;

            SpecialEffectsHelper.Instance.ExplosionP(this.transform.position);
            Destroy(this.gameObject);
        }
    }

}
