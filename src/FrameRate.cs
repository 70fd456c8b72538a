/*
 * Asks Unity for 60 frames per second as soon as the object wakes.
 */
using UnityEngine;

public class FrameRate : MonoBehaviour
{
    void Awake()
    {
        Application.targetFrameRate=60;
    }
}
