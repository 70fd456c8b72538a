/*
 * Spawns the title screen's language-specific prefabs, picking from each public array by the
 * "Setting_Language" preference. T_StatusManager, on the same "TitleScript" object, calls
 * makemoromoro once when the title animation begins, which shows the logo and an optional banner.
 * It calls _DisplayButtons after the first click in title mode, which spawns the five menu
 * buttons.
 */
using UnityEngine;

public class T_GUIManager : MonoBehaviour {
    public Transform[] _GUILogo = new Transform[11];
    public Transform[] _GUIStart = new Transform[11];
    public Transform[] _GUICredit = new Transform[11];
    public Transform[] _GUIOption = new Transform[11];
    public Transform[] _GUIHowTo = new Transform[11];
    public Transform[] _GUIEditor = new Transform[11];

    public Transform _GUITouchStart;
    Vector3 vec;

    Transform _BtnTouchStart;

    GameObject _TitleScript;
    T_StatusManager _TSM = null;

    // Use this for initialization
    public void makemoromoro() {
        _TitleScript = GameObject.Find("TitleScript");
        if (_TitleScript != null) _TSM = _TitleScript.GetComponent<T_StatusManager>();
        if (_TSM == null) Destroy(gameObject);

        // Resets the stored language to 0 when it falls outside 0..10, so it stays a valid index
        // into the eleven-slot arrays this class initializes.
        if (PlayerPrefs.GetInt("Setting_Language")>=11 || PlayerPrefs.GetInt("Setting_Language") < 0) {
            PlayerPrefs.SetInt("Setting_Language", 0);
        }

        // World position of the screen's top-right corner; negating its y puts the banner at the
        // bottom edge when the camera is centred on y 0.
        vec = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0.0f));
        Instantiate(_GUILogo[PlayerPrefs.GetInt("Setting_Language")]);


        //バナー
        Transform bannerPrefab = (Transform)Resources.Load("Title/Banner/Banner" + PlayerPrefs.GetInt("Setting_Language"), typeof(Transform));
        // The banner is optional: if no resource exists for the current language, nothing is
        // spawned.
        if (bannerPrefab != null) {
            Transform banner = Instantiate(bannerPrefab) as Transform;
            banner.position = new Vector3(0.0f, -vec.y, 0.0f);
        }
    }

    public void _DisplayButtons() {
        Instantiate(_GUIStart[PlayerPrefs.GetInt("Setting_Language")]);
        Instantiate(_GUIOption[PlayerPrefs.GetInt("Setting_Language")]);
        Instantiate(_GUICredit[PlayerPrefs.GetInt("Setting_Language")]);
        Instantiate(_GUIHowTo[PlayerPrefs.GetInt("Setting_Language")]);
        Instantiate(_GUIEditor[PlayerPrefs.GetInt("Setting_Language")]);
    }
}
