/*
 * Holds the title screen's shared state: _Mode (0 title, 1 menu), _doAnimation and _canChange,
 * which the other title scripts read from the "TitleScript" object. On first launch
 * ("Setting_Syoki" is 0) it sets the language to 1, spawns the "ini" prefab and leaves animation
 * off. While animation is off, Update does nothing. Once animation is on, Update handles click and
 * Escape, builds the title GUI through T_GUIManager once, and plays sounds through the "SE"
 * object. The _Go methods are button targets that change scene, through FadeManager when it
 * exists.
 */
using UnityEngine;

public class T_StatusManager : MonoBehaviour {
    //SE番号
    const int SE_Decide = 1;
    const int SE_Cancel = 2;
    const int SE_Juwel = 3;
    const int SE_Setsudan = 4;
    const int SE_Bomb = 5;
    const int SE_StageClear = 6;
    const int SE_SelectStage = 7;
    const int SE_Fanfale = 8;

    //0->TitleMode
    //1->MainMenuMode
    public int _Mode = 0;

    GameObject _TitleScript;
    T_GUIManager _TGM;
    GameObject _SE;

    /// <summary>
    /// Gates all of Update here and is also read by TitleBeanCharactors and TitleTouchToStart; it
    /// stays false on first launch.
    /// </summary>
    public bool _doAnimation = false;
    bool _makeGUI = false;

    /// <summary>
    /// When false, a click in title mode does not open the menu; this class never changes it.
    /// </summary>
    public bool _canChange = true;


    // Use this for initialization
    void Start() {
        if (PlayerPrefs.GetInt("Setting_Syoki") == 0) {
            _doAnimation = false;
            PlayerPrefs.SetInt("Setting_Language", 1);
            Transform iniPrefab = (Transform)Resources.Load("Title/ini/ini", typeof(Transform));
            Transform ini = Instantiate(iniPrefab) as Transform;
        } else {
            _doAnimation = true;
        }


        _TitleScript = GameObject.Find("TitleScript");
        if (_TitleScript != null) _TGM = _TitleScript.GetComponent<T_GUIManager>();
        if (_TGM == null) Destroy(gameObject);
    }

    void Update() {
        if (_doAnimation) {
            // Escape quits from title mode, while from menu mode it returns to mode 0, which makes
            // every TitleButtonScript slide out and destroy itself; the cancel sound is requested
            // in both cases.
            if (Input.GetKeyDown(KeyCode.Escape)) {
                if (_Mode == 0) {
                    Application.Quit();
                } else {
                    _Mode = 0;
                }
                _PlaySE(SE_Cancel);
            }

            // Opening the menu is allowed only from mode 0, so a second click while in mode 1
            // spawns no duplicate buttons.
            if (Input.GetMouseButtonDown(0) && _Mode == 0 && _canChange) {
                _PlaySE(SE_Decide);
                _Mode = 1;
                _TGM._DisplayButtons();
            }


            // Runs after the click check, so the logo and banner are built exactly once, on the
            // first frame where _doAnimation is true.
            if (_makeGUI == false) {
                _TGM.makemoromoro();
                _makeGUI = true;
            }
        }
    }

    public void _PlaySE(int num) {
        // The "SE" object is looked up lazily and cached; if it is absent, the sound is skipped
        // and the lookup repeats on the next call.
        if (_SE == null) {
            _SE = GameObject.Find("SE");
        }
        if (_SE != null) {
            _SE.GetComponent<PlaySE>().Play_SE(num);
        }

    }

    /// <summary>
    /// 各ボタン配置用関数
    /// </summary>

    //ステージ選択へ
    public void _GoStageSelect() {
        //スコア削除
        if (GameObject.Find("StageNum") != null) Destroy(GameObject.Find("StageNum"));

        //移動
        if (GameObject.Find("FadeManager") != null) {
            // When a FadeManager exists, a request made during a running fade is ignored, so
            // repeated presses start only one load; without a FadeManager the scene loads
            // immediately with no fade.
            if (!GameObject.Find("FadeManager").GetComponent<FadeManager>()._isFading) SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("StageSelect", 0.1f);
        } else {
            Application.LoadLevel("StageSelect");
        }
    }

    //遊び方へ
    public void _GoHowTo() {
        //移動
        if (GameObject.Find("FadeManager") != null) {
            // Same fade-or-direct pattern as _GoStageSelect, for the "HowTo" scene.
            if (!GameObject.Find("FadeManager").GetComponent<FadeManager>()._isFading) SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("HowTo", 0.1f);
        } else {
            Application.LoadLevel("HowTo");
        }
    }

    //設定へ
    public void _GoOption() {
        //移動
        if (GameObject.Find("FadeManager") != null) {
            // Loads the scene named "Setting" for the option button.
            if (!GameObject.Find("FadeManager").GetComponent<FadeManager>()._isFading) SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Setting", 0.1f);
        } else {
            Application.LoadLevel("Setting");
        }
    }

    //クレジットへ
    public void _GoCredit() {
        //移動
        if (GameObject.Find("FadeManager") != null) {
            if (!GameObject.Find("FadeManager").GetComponent<FadeManager>()._isFading) SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("Credit", 0.1f);
        } else {
            Application.LoadLevel("Credit");
        }
    }

    //エディターへ
    public void _GoEditor() {
        //移動
        if (GameObject.Find("FadeManager") != null) {
            // Loads "EditorSelect" for the editor button.
            if (!GameObject.Find("FadeManager").GetComponent<FadeManager>()._isFading) SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("EditorSelect", 0.1f);
        } else {
            Application.LoadLevel("EditorSelect");
        }
    }
}
