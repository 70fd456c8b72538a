/*
 * Pulses the title logo's scale around a base size taken from the visible world width, placed left
 * of center at z = -1. The counter gains 2 degrees a frame, so one ±0.1 swing takes 180 frames.
 */
using UnityEngine;

public class animationTitleLogo : MonoBehaviour
{
    float _count;
    float _scale;

    void Start()
    {
        //ロゴがフレーム外に出ないようにする準備
        Vector3 size = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));

        transform.localScale = Vector3.one * (size.x*4/5f);   //大きさの設定
        _scale = transform.localScale.x;

        transform.position = new Vector3(-size.x*3/5f , size.y/2 , -1);
    }

    void Update()
    {        
        _count += 2;
        //大きさを変更
        transform.localScale = Vector3.one * (_scale + (0.1f * Mathf.Sin(_count * Mathf.Deg2Rad)));

        // Wrapping keeps the counter small.
        if (_count >= 360)
        {
            _count = 0;
        }
    }
}
