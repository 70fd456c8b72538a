/*
 * Places a translucent panel at a fixed position and size, chosen by the first true flag in the
 * order left, right, up, down, each with its own tint. With no flag set, position and scale stay
 * zero.
 */
using UnityEngine;

public class EditorWhiteScript : MonoBehaviour
{
	//どこに配置するか指定する
	
	public bool _isLeft;			//左
	public bool _isRight;			//右
	public bool _isUp;				//上
	public bool _isDown;			//下

	private Vector3 _position;
	private Vector3 _scale;
	private float _x;
	private float _y;

	private float _alpha = 0.6f;
	
	void Start ()
	{
		//左に配置する場合
		if(_isLeft)
		{
		
			//xy座標と、xy大きさを代入
			_x = -15;
			_y = 4;
		
			//スケールと座標
			_scale = new Vector3(6.6f,10.25f,1);
			_position = new Vector3(_x,_y,0);
			
			//白   透明度6割に設定
			renderer.material.color = new Color(1,1,1,_alpha);
		}
	
		//右に配置する場合
		else if(_isRight)
		{
		
			_x = 15;
			_y = 0;

			//スケールと座標
			_scale = new Vector3(6.6f,20,1);
			_position = new Vector3(_x,_y,0);
			
			//青   透明度6割
			renderer.material.color = new Color(0.5f,0.5f,1,_alpha);
		}
		
		//上に配置する場合
		else if(_isUp)
		{
		
			_x = 0;
			_y = 10;
		
			//スケールと座標
			_scale = new Vector3(8.4f,3.75f,1);
			_position = new Vector3(_x,_y,0);
			
			//白   透明度6割
			renderer.material.color = new Color(1,1,1,_alpha);
		}
		
		//下に配置する場合
		else if(_isDown)
		{

			_x = -10;
			_y = -10;
		
			//スケールと座標
			_scale = new Vector3(18.4f,3.75f,1);
			_position = new Vector3(_x,_y,0);
			
			//赤   透明度6割
			renderer.material.color = new Color(1,0.5f,0.5f,_alpha);
		}
		
		//場所、スケール適用
		transform.position = _position;
		// Scale is doubled when applied, so the left panel's 6.6 by 10.25 becomes 13.2 by 20.5.
		transform.localScale = _scale * 2f;
	}
}
