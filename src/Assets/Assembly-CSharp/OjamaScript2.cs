using UnityEngine;

// お邪魔ブロック
public class OjamaScript2 : MonoBehaviour {
    // 爆弾で壊せるかどうか
    public bool canDestroyWithBomb = false;
}
