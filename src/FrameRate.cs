using UnityEngine;

public class frameRate : MonoBehaviour
{
    void Awake()
    {
        Application.targetFrameRate=60;
    }
}
