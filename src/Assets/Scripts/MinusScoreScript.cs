/*
 * Shows a score change such as -105 as number sprites under this object, then destroys the object,
 * digits included, after _DisplaySecond seconds.
 */
using UnityEngine;

// 「-10」「+100」などの点数の増減を数字で出して、しばらくしたら消える
public class MinusScoreScript : MonoBehaviour {

	// 0～9の数字
	public Transform[] _Nums = new Transform[10];
	// 「-」と「+」
	public Transform _Minus;
	public Transform _Plus;
	// 何秒出しておくか
	public float _DisplaySecond = 1.0f;

	// score = どの点数を、position = どこに出すか
	public void _MakeNumber(int score, Vector3 position){
		transform.position = position;
		int _score = Mathf.Abs(score);
		int keta = 0;
		// The do-while puts at least one digit, so 0 shows as +0; for -105, digits 5, 0, 1 land at
		// x -1, -2, -3 and the minus at -4.
		do {
			putNum(_Nums[_score % 10], keta);
			_score /= 10;
			keta++;
		} while(_score != 0);
		putNum(score < 0 ? _Minus : _Plus, keta);
		Destroy(gameObject, _DisplaySecond);
	}

	//	num = どの数字を、
	//	keta = 何桁目に置くのか
	private void putNum(Transform num, int keta){
		Transform _putThing = Instantiate(num) as Transform;
		_putThing.parent = transform;
		_putThing.localPosition = new Vector3(-1.0f*(keta+1),0,0);
		_putThing.localScale = Vector3.one;
	}
}
