/*
 * Animates a title-screen character. It starts below the screen at one eighth or seven eighths of
 * the width, swoops up toward one eighth of the screen height, then idles and does a 60-frame hop
 * every 200 to 499 frames. Nothing moves until the T_StatusManager on the object named TitleScript
 * sets _doAnimation.
 */
using UnityEngine;

/// <summary>
/// タイトル画面のカメ鳥が飛んでいるアニメーション
/// </summary>

public class TitleAnimation : MonoBehaviour
{
	public bool _isSuzume;
	//カメ、鳥のみ(ペンギンはfalse)
	public bool _isPenguin = true;
	bool _startAnimation = true;
	
	//出現地点
	float _lastPosition_y;
	float _startPosition_y;
	
	//アニメーションの最初で経過する急こう下
	float _Lerp = 1.0f;
	
	//急こう下を回転させる変数？
	int _nextrand;
	int _count;
	bool _waiwaiAnimation;
	Vector3 _tempPosition;
	
	//ここちがうやん…(目が飛ばないように)
	GameObject _TitleScript;
	T_StatusManager _TSM;
	
	//始めのみ
	void Start() {
		//出現待機場所へ移動
		Vector3 tempPos = Vector3.zero;
		if (_isPenguin) {
			tempPos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 8, -1 * Screen.height / 4, 0f));
		} else {
			tempPos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 7 / 8, -1 * Screen.height / 4, 0f));
		}
		tempPos.z = -3.0f;
		_startPosition_y = tempPos.y;
		transform.position = tempPos;
		//出現待機場所へ移動終わり
		
		
		//急こう下終着地点
		tempPos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 5, Screen.height / 8, 0f));
		_lastPosition_y = tempPos.y;
		
		//ここちがうやん…(目が飛ばないように)
		_TitleScript = GameObject.Find("TitleScript");
		if(_TitleScript != null) {
			_TSM = _TitleScript.GetComponent<T_StatusManager>();
		}
	}
	
	void Update() {
		if(_TSM._doAnimation) {
			// 急こう下のアニメーション
			if (_startAnimation) {
				if (_Lerp > 0.005f) {
					// _Lerp is divided by 1.1 every frame, so the swoop covers most of its
					// distance early and then eases in; it ends after about 56 frames, when _Lerp
					// falls to 0.005 or below.
					_Lerp = _Lerp / 1.1f;
					float ypos = Mathf.Lerp (_startPosition_y, _lastPosition_y, 1.0f - _Lerp);
					transform.position = new Vector3 (transform.position.x, ypos, -3.0f);
				} else {
					//500frameくらいまで周期乱数作成
					_nextrand = Random.Range (200, 500);
					//動くフラグを消す
					_startAnimation = false;
				}
			} else if (!_waiwaiAnimation) {
				_count++;	//frameをレートに変換
				
				//乱数で決めたframe後にわたわたアニメーションをスタート(movement変数に移動位置保存)
				//その変数を軸にsin波みたいな動きをする(pos.xは軸のx座標、pos.yはy座標)
				if (_count == _nextrand) {
					_waiwaiAnimation = true;
					_tempPosition = transform.position;
					_count = 0;
					_nextrand = Random.Range (200, 500);
				}
			} else {
				waiwaiAnimation();
			}
		}	
	}
	
	// わたわたアニメーション
	void waiwaiAnimation() {
		_count ++;
		// The height offset is |2 sin(6° × count)|, two half-waves over the 60 frames, peaking at
		// 2 units at counts 15 and 45.
		float ypos = _tempPosition.y + Mathf.Abs(2 * Mathf.Sin(_count * 6 * Mathf.Deg2Rad));
		transform.position = new Vector3(_tempPosition.x, ypos, -3.0f);
		
		if(_count == 60) {
			_waiwaiAnimation = false;
		}
	}
} // eof
