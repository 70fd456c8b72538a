/*
 * Slides the title character in from off-screen right to a resting point while turning it from 200
 * to 360 degrees, but only once T_StatusManager's _doAnimation flag is true. Start works out both
 * endpoints from screen fractions and finds the manager on the TitleScript object, and Update
 * eases the motion.
 */
using UnityEngine;

public class AnimationTitlePiyo : MonoBehaviour
{
    private Vector3 _lastPosition;
    private Vector3 _startPostion;
    /// <summary>
    /// Shrinks toward zero, and 1 - _Lerp is the interpolation fraction, so 1.0 holds the start
    /// position.
    /// </summary>
    private float _Lerp = 1.0f;
	
	private GameObject _TitleScript;
	private T_StatusManager _TSM;
	
	
    void Start()
    {
        Debug.Log("kidoukaisu : " + PlayerPrefs.GetInt("Total_KidouKaisu"));

        //スクリーンを世界の位置に変換
        _startPostion = Camera.main.ScreenToWorldPoint(new Vector3( Screen.width * 1.5f , Screen.height * 3 / 4, 0));
        _lastPosition = Camera.main.ScreenToWorldPoint(new Vector3( Screen.width * 3 / 4 , Screen.height * 2 / 3, 0));
        _startPostion.z = 0;
        _lastPosition.z = 0;

		//画面外に設置
        transform.position = _startPostion;
        transform.eulerAngles = new Vector3(0, 0, 200);
		
		//TitleScriptを確保、確認
		_TitleScript = GameObject.Find("TitleScript");
		if(_TitleScript != null)
		{
			_TSM = _TitleScript.GetComponent<T_StatusManager>();
		}
		
		// Without the manager the object removes itself, because Update reads _TSM every frame.
		if(_TSM == null)
		{
			Debug.Log("ERROR!!");
			Destroy(this.gameObject);
		}
    }


    void Update()
    {
		//ピヨが動いてくるかの判定
        if(_TSM._doAnimation == true)
		{
	        if (_Lerp > 0.01f && _Lerp <= 2.0f)
	        {
	            // Dividing each frame gives ease-out: the first frame moves about 4.8% of the way,
	            // and motion stops after about 95 frames, once _Lerp reaches 0.01.
	            _Lerp /= 1.05f;		//移動量を指定

	            float posX = Mathf.Lerp(_startPostion.x, _lastPosition.x, 1.0f - _Lerp),
	            posY = Mathf.Lerp(_startPostion.y, _lastPosition.y, 1.0f - _Lerp),
	                q = Mathf.Lerp(200, 360, 1.0f - _Lerp);

	            transform.position = new Vector3(posX, posY, 0);
	            transform.eulerAngles = new Vector3(0, 0, q);
	        }
		}
    }
}
