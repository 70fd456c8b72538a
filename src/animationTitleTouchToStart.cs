/*
 * Centers the prompt horizontally at a quarter of screen height and pulses its scale between 0.6
 * and 0.7, repeating every 90 frames, since the absolute sine halves the period.
 */
using UnityEngine;

public class animationTitleTouchToStart : MonoBehaviour
{	
    float _count;

    void Start()
    {
        Vector3 posImage = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width/2, Screen.height*1/4,0));
        posImage.z = 0;

        transform.position = posImage;
    }

    void Update()
    {
        _count += 2;
        float _x = 0.6f + (0.1f * Mathf.Abs(Mathf.Sin(_count * Mathf.Deg2Rad)));
        transform.localScale = new Vector3(_x, _x, 1);

    }
}
