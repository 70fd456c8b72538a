using UnityEngine;

// クレジットの進行の合図
public class InstantiateSign : MonoBehaviour {
	// ひよこが止まったらクレジット開始
	public bool Startflag = false;
	// 全員出し終わったらクレジット終了
	public bool endflag = false;
	// 名前が流れたら役職も動かす
	public bool go_yakusyoku = false;
}
