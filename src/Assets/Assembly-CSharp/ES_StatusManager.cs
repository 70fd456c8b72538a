/*
 * Runs the editor-select screen. Start builds three button rows from a Resources prefab, passing
 * each its slot number 1–3 through _putBtns, and then fills the labels StageName1..3 from
 * PlayerPrefs. Update returns to "Title" on Escape unless a popup or form is showing, fading
 * through FadeManager when one exists. MakePopUp opens a popup, and its result arrives in
 * _popupAnswer, which GetPopUpAnswer hands out once.
 */
using UnityEngine;

public class ES_StatusManager : MonoBehaviour {
    public bool _DisplayPopUp = false;//ポップアップ表示中か
    public bool _DisplayForm = false;//フォーム表示中か
    private Transform _popup;
    public int _popupAnswer;
    private GameObject _SE;

    // Use this for initialization
    void Start() {
        //エディタセレクトボタンセットをプレファブから生成
        for (int i = 1; i <= 3; i++) {
            //ロード
            Transform EditorSelectBtns = Instantiate(Resources.Load("EditorSelect/Buttons/EditorSelectBtnSet", typeof(Transform))) as Transform;
            // _putBtns renames the row's label to "StageName" + i. That rename has to happen
            // before the second loop can find the label by name.
            if (EditorSelectBtns.GetComponent<EditorSelectBtnSetScript>() != null) {
                EditorSelectBtns.GetComponent<EditorSelectBtnSetScript>()._putBtns(i);
            }
        }

        //セーブデータからエディタステージ名をテキストメッシュにいれていく
        for (int i = 1; i <= 3; i++) {
            GameObject _ptext = GameObject.Find("StageName" + i);
            if (_ptext != null) {
                if (_ptext.GetComponent<TextMesh>() != null) {
                    // _putBtns has already stored a default name for empty slots, so this shows
                    // either the saved name or "Editor" + i.
                    _ptext.GetComponent<TextMesh>().text = PlayerPrefs.GetString("Editor" + i + "_StageName");
                }
            }
        }
    }

    // Update is called once per frame
    void Update() {
        // GetKey stays true on every frame the key is held. The _isFading check below keeps a held
        // key from starting a second transition.
        if (Input.GetKey(KeyCode.Escape)&&!_DisplayForm&&!_DisplayPopUp) {
            if (GameObject.Find("FadeManager") != null) {
                if (GameObject.Find("FadeManager").GetComponent<FadeManager>()._isFading==false) {
                    _PlaySE(2);
                    FadeManager.Instance.LoadLevel("Title", 0.5f);
                }
            } else {
                  //タイトルシーンへ
                Application.LoadLevel("Title");
            }

        }
    }




    //--------------------------------------------------------------
    //SEを再生
    public void _PlaySE(int num) {
        // The "SE" object is looked up lazily and cached. It must carry a PlaySE component.
        if (_SE == null) {
            _SE = GameObject.Find("SE");
        }
        if (_SE != null) {
            _SE.GetComponent<PlaySE>().Play_SE(num);
        }
    }



    //ポップアップ表示
    public void MakePopUp(int Kind) {
        // Setting the flag first makes Escape ignored while the popup is open.
        _DisplayPopUp = true;
        //ポップアップ表示
        Transform PopUp = Resources.Load("Popup/popup", typeof(Transform)) as Transform;
        _popup = Instantiate(PopUp) as Transform;
        _popup.GetComponent<PopUpScript>()._Kind = Kind;
        _popup.GetComponent<PopUpScript>()._isinEditorSelect = true;
    }
    //ポップアップの結果を受け取る
    public int GetPopUpAnswer() {
        // Zero means no answer yet. A nonzero answer is returned once and reset, so if a popup
        // stores 2, the first call returns 2 and the next returns 0.
        int back = 0;
        back = _popupAnswer;
        if (back != 0) {
            _popupAnswer = 0;
        }
        return back;
    }
}
