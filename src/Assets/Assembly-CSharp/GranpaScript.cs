/*
 * Limits the number of child blocks. num is not raised here. When num exceeds Limit, slot 0 is
 * flagged and every child whose ParentScript.myNum is 0 is destroyed. For each flagged index below
 * Limit, higher-numbered children then shift down by one and num drops by one. Example: with Limit
 * 3 and num 4, child 0 is destroyed, children 1–3 become 0–2 and num returns to 3.
 */
using UnityEngine;

public class GranpaScript : MonoBehaviour {
    public int num =0;//ブロックの総数
    public int Limit = 3;//限界値
    public int[] DeleteFlag = new int[12];//ブロックを消す判定(0～11で文に使うので最大12にする)
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        //もし総数が限界値を超えたとき
        if (num > Limit) {
            //1つ目の削除フラグを立てる
            DeleteFlag[0] = 1;

            //ペアレントを持つやつを探して削除&１つずらす(全体)
            foreach (Transform child_b in gameObject.transform) {
                // Every child must carry a ParentScript, or this lookup fails.
                int myNum = child_b.transform.GetComponent<ParentScript>().myNum;
                //もし0だったら消す
                if (myNum == 0) {
                    // Destroy takes effect at the end of the frame, so the removed child is still
                    // visited in the loop below. Its myNum of 0 is never above i = 0, so it is
                    // left unchanged.
                    GameObject.Destroy(child_b.gameObject);
                }
            }
        }

        //DeleteFlgがたっていたら、その番号のブロックを削除し、ナンバー、数も下げる
        for (int i = 0; i < Limit; i++) {
            if (DeleteFlag[i] > 0) {
                foreach (Transform child_b in gameObject.transform) {
                    int myNum = child_b.transform.GetComponent<ParentScript>().myNum;
                    if (myNum > i) {
                        child_b.transform.GetComponent<ParentScript>().myNum--;
                    }
                }
                DeleteFlag[i] = 0;
                num--;
        }
        }
	}
}
