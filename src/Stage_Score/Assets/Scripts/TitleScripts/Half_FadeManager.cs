/*
 * Fades a LoadingScreen1 prefab out to reveal the scene, without loading one. LoadLevel2 spawns it
 * at the screen's centre and starts FadeIn, which destroys it when done.
 */
using System.Collections;
using UnityEngine;

// FadeManager のフェードインの半分だけ（ロゴ用。シーンはロードしない）
public class Half_FadeManager : SingletonMonoBehaviour<Half_FadeManager> {
    private Transform _FadeScreen;//フェードインに使う物
    private float fadeAlpha = 1;		//透明度

    //------------------------------------------------------
    //フェードインを始める
    //フェードする時間
    public void LoadLevel2(float interval) {
        //ロード画像取得
        string prefabname = "Loading/LoadingScreen1";
        _FadeScreen = Instantiate(Resources.Load(prefabname, typeof(Transform))) as Transform;

        //カメラの近くに置く
        Vector3 vec;
        vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        vec.z = -5;
        _FadeScreen.position = vec;

        StartCoroutine(FadeIn(interval));
    }
    private IEnumerator FadeIn(float interval) {
        //だんだん明るく
        float time = 0;
        while (time <= interval) {
            // Alpha falls linearly with elapsed time, e.g. interval 2 at time 0.5 gives 0.75.
            fadeAlpha = Mathf.Lerp(1f, 0f, time / interval);
            time += Time.deltaTime;
            _FadeScreen.renderer.material.color = new Color(1, 1, 1, fadeAlpha);
            // Enumerating a Transform yields only its direct children, so grandchildren keep their
            // colour.
            foreach (Transform child in _FadeScreen) {
                child.renderer.material.color = new Color(1, 1, 1, fadeAlpha);
            }
            yield return 0;
        }
        Destroy(_FadeScreen.gameObject);
    }
}
