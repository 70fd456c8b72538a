/*
 * Debris fragment that gets a random launch velocity and spin in Start, both scaled by _BoxSize.
 * It then rotates every frame, fades linearly from opaque to transparent over _Timer frames and
 * destroys itself at zero. BreakableBoxScript assigns _BoxSize right after Instantiate, before
 * this Start runs.
 */
using UnityEngine;

public class BreakPieceScript : MonoBehaviour {
    public int _Timer = 150;
    private int _MaxTimer;
    public float _BoxSize = 1f;
    public bool _isRandomSize=false;
    private float _eulerAngelvel;
    private GameObject _Me;
    // Use this for initialization
    void Start() {
        _MaxTimer = _Timer;
        _Me = this.gameObject;
        float vel_x= Random.Range(0f, 2f * _BoxSize);
        float vel_up = Random.Range(0f, 1f * _BoxSize);
        _eulerAngelvel = Random.Range(0f, 20f);

        // After the shifts, vel_x lies in [-1, 2*_BoxSize - 1], vel_up in [-0.3, _BoxSize - 0.3],
        // and the spin in [-1, 19] degrees per frame. With _BoxSize 1, for example, the fragment
        // can fly left or right and slightly downward.
        vel_x -= 1;
        vel_up -= 0.3f;
        _eulerAngelvel -= 1;

        if (_isRandomSize) {
            float scale = Random.Range(0.3f, 1f);
            _Me.transform.localScale = Vector3.one * scale;
        } else {
            _Me.transform.localScale = Vector3.one*0.09f*_BoxSize;
        }

        if (!_isRandomSize) {
            _Me.rigidbody2D.velocity = new Vector2(vel_x * 8, vel_up * 15);
        } else {
            _Me.rigidbody2D.velocity = new Vector2(vel_x * 14, vel_up * 20);
        }
        _Me.renderer.material.color = new Color(1, 1, 1, 1);
    }
	
    // Update is called once per frame
    void Update() {
        // Alpha is the fraction of time left: with _Timer 150, the fragment is at 0.5 after 75
        // frames.
        this.renderer.material.color = new Color(1, 1, 1, (float)_Timer / _MaxTimer);
        this.transform.Rotate(0, 0, _eulerAngelvel);
        _Timer--;
        if (_Timer <= 0) {
            Destroy(this.gameObject);
        }
    }
}
