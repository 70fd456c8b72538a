/*
 * Places the object at fractions of the screen's top-right world corner, each given as a numerator
 * and denominator, with a fixed z.
 */
using UnityEngine;

public class putPositionScript : MonoBehaviour
{
 
    public float _xBunshi, _xBunbo, _yBunshi,_yBunbo, _z;
	
    void Start()
    {
        // A zero denominator becomes 1 to avoid dividing by zero.
        if (_xBunbo == 0) _xBunbo = 1;
        if (_yBunbo == 0) _yBunbo = 1;

		//スクリーンを世界の位置に変換
        Vector3 vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height , 0));
		
		//動かすことでスケール更新
        transform.position = new Vector3(vec.x * _xBunshi / _xBunbo, vec.y *_yBunshi/ _yBunbo, _z);
    }
}
