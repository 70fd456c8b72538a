/*
 * Scene transitions through a singleton that persists across scene loads. LoadLevel spawns a
 * loading-screen prefab, keeps it across loads and sets _isFading. It then runs a coroutine that
 * fades the screen and its direct children in over interval seconds, loads the scene, moves the
 * screen in front of the new main camera, fades it out over the same interval, clears _isFading
 * and destroys the screen. Callers such as ES_StatusManager check _isFading first so that fades do
 * not overlap.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FadeManager : SingletonMonoBehaviour<FadeManager> {
    private Transform _FadeScreen;//フェードアウト・インに使う物
    private float fadeAlpha = 0;		//透明度
    public bool _isFading = false;//フェード中かどうか
    public int RandomRange = 3;//ランダムな値

    //------------------------------------------------------
    public void Awake() {
        //シーンが破棄されても破壊しない
        if (this != Instance) {
            Destroy(this);
            return;
        }
        // The coroutine runs on this component, so the component has to survive the scene load it
        // triggers.
        DontDestroyOnLoad(this.gameObject);
    }

    //------------------------------------------------------
    //フェードを始める
    //ロードするシーン、フェードする時間
    public void LoadLevel(string scene, float interval) {//通常
        //ロード画像取得
        string prefabname = "Loading/LoadingScreen1";
        _FadeScreen = Instantiate(Resources.Load(prefabname, typeof(Transform))) as Transform;
        _FadeScreen.position = Vector3.zero;

        //DontDestroyする
        DontDestroyOnLoad(_FadeScreen.gameObject);

        //フェードを始める
        _isFading = true;
        StartCoroutine(TransScene(scene, interval));
    }
    /// <summary>
    /// Performs the same steps as the two-argument overload.
    /// </summary>
    public void LoadLevel(string scene, float interval, int kind) {//チュートリアル
        //ロード画像取得
        string prefabname = "Loading/LoadingScreen1";
        _FadeScreen = Instantiate(Resources.Load(prefabname, typeof(Transform))) as Transform;
        _FadeScreen.position = Vector3.zero;

        //DontDestroyする
        DontDestroyOnLoad(_FadeScreen.gameObject);

        //フェードを始める
        _isFading = true;
        StartCoroutine(TransScene(scene, interval));
    }
    private IEnumerator TransScene(string scene, float interval) {
        //だんだん暗く
        float time = 0;
        // Alpha follows time / interval. With interval 0.5, alpha reaches 0.5 after 0.25 s, and
        // Lerp clamps the final overshooting step to 1.
        while (time <= interval) {
            fadeAlpha = Mathf.Lerp(0f, 1f, time / interval);
            time += Time.deltaTime;
            _FadeScreen.renderer.material.color = new Color(1, 1, 1, fadeAlpha);
            // Only direct children are recoloured, and each of them needs a renderer.
            foreach (Transform child in _FadeScreen) {
                child.renderer.material.color = new Color(1, 1, 1, fadeAlpha);
            }
            yield return 0;
        }

        Application.LoadLevel(scene);

        //カメラの位置と向いている向きから、はっきり見えるように微調整
        Vector3 vec;
        vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        //カメラのクリーンにミスが起こる可能性があるので、
        //板三角形をカメラの近くに置く
        vec.z = -5;
        _FadeScreen.position = vec;


        //今度はだんだん明るく
        time = 0;
        while (time <= interval) {
            fadeAlpha = Mathf.Lerp(1f, 0f, time / interval);
            time += Time.deltaTime;
            _FadeScreen.renderer.material.color = new Color(1, 1, 1, fadeAlpha);
            foreach (Transform child in _FadeScreen) {
                child.renderer.material.color = new Color(1, 1, 1, fadeAlpha);
            }
            yield return 0;
        }
        // The flag is cleared only after the fade-out ends, so a new LoadLevel can start only from
        // this point.
        _isFading = false;
        Destroy(_FadeScreen.gameObject);
    }
}
