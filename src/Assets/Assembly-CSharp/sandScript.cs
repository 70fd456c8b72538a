/*
 * Particle that moves at _Speed and, every frame, loses 0.02 alpha and shrinks linearly; it is
 * destroyed after 50 frames. At _Counter 25, for example, alpha is 0.5 and scale is 0.1125.
 */
using UnityEngine;

public class sandScript : MonoBehaviour {
    public float _Counter=0f;
    public Vector2 _Speed = new Vector2(0,0.5f);
	// Use this for initialization
	void Start () {
        rigidbody2D.velocity = _Speed;
        this.transform.localScale = new Vector3(0.15f,0.15f,1);
	}
	
	// Update is called once per frame
	void Update () {
        this.renderer.material.color = new Color(1, 1, 1, 1 - 0.02f * _Counter);
        float scale = 0.15f*(100-_Counter)/100;
        this.transform.localScale = new Vector3(scale, scale, 0.1f);
        
        _Counter += 1;
        // This exact check is only reached if _Counter starts at a whole number below 50.
        if (_Counter == 50) {
            Destroy(this.gameObject);
        }
	}
}
