/*
 * Holds a creatable object reference. Its trigger handler does nothing; Explosion checks for this
 * component to push the parent's body instead.
 */
using UnityEngine;

public class ObjectScript_GY : MonoBehaviour {
    public Transform MadeObject_1;//作ることができるオブジェクト

    void OnTriggerEnter2D(Collider2D other) {
    }
}
