/*
 * On the first Instance read, finds a scene object of type T and caches it; logs an error if none
 * exists.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour {
    private static T instance;
 
    public static T Instance {
        get {		
            if (instance == null) {//まだインスタンスが1つも生成されていなかったら
                instance = (T)FindObjectOfType(typeof(T));//アタッチされたゲームオブジェクトから探す
				
                if (instance == null) {
                    Debug.LogError(typeof(T) + "is nothing");//それでも見つからなかったら諦める
                }
            }
            return instance;
        }
    }
}
