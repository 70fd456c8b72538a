/*
 * Stretches the curtain to twice the visible world width and 1.6 times twice the height, then sets
 * it at the origin with a depth chosen by flags.
 */
using UnityEngine;

public class curtainScript : MonoBehaviour
{
    public bool isRightorLeft = true;
    public bool isUpside;
    public bool isLight;
    Vector3 vec = new Vector3();

    void Start()
    {
        vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
        transform.localScale = new Vector3(vec.x * 2, vec.y * 2 * 1.6f, 1);

        Vector3 _vec = Vector3.zero;

        // Flags are checked in order, so isRightorLeft wins over isUpside, giving z of 20 or 70;
        // otherwise z stays 0.
        if (isRightorLeft == true)
        {
            _vec.z = 20;
        }
        else if (isUpside == true)
        {
            _vec.z = 70;
        }
        else if (isLight == true)
        {
            _vec.z = 0;
        }

        transform.position = _vec;
    }
}
