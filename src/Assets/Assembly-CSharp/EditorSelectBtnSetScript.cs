/*
 * Builds one row of editor-slot buttons for slot num: a slot button plus three buttons whose
 * prefabs depend on the Setting_Language value. All four are parented to this row, and each gets
 * num through EditorSelectBtns._EditorNum. The slot button's "StageName" child is renamed so that
 * ES_StatusManager can find it per slot. The label is then filled from PlayerPrefs, storing a
 * default name when the slot has none, and the row is moved to its vertical place.
 */
using UnityEngine;

public class EditorSelectBtnSetScript : MonoBehaviour {

    public void _putBtns(int num) {
        // PlayerPrefs.GetInt returns 0 when the key is unset, so the prefab names end in "_0" by
        // default.
        int lang = PlayerPrefs.GetInt("Setting_Language");

        Transform EditorSelectBtn0 = Instantiate(Resources.Load("EditorSelect/Buttons/EditorSelectBtn0", typeof(Transform))) as Transform;
        EditorSelectBtn0.localScale = Vector3.one * 2;
        EditorSelectBtn0.parent = this.transform;
        // Position is set after parenting, so the x offsets -3.5, 1.7, 4.2 and 6.7 are relative to
        // the row.
        EditorSelectBtn0.localPosition = new Vector3(-3.5f, 0f, 0f);
        if (EditorSelectBtn0.Find("StageName") != null) {
            // A unique name per slot lets Find("StageName" + num) below, and in ES_StatusManager,
            // reach the right label among the three rows.
            EditorSelectBtn0.Find("StageName").name = "StageName" + num;
        }
        if (EditorSelectBtn0.GetComponent<EditorSelectBtns>() != null) {
            EditorSelectBtn0.GetComponent<EditorSelectBtns>()._EditorNum = num;
        }

        Transform EditorSelectBtn1 = Instantiate(Resources.Load("EditorSelect/Buttons/EditorSelectBtn1_" + lang, typeof(Transform))) as Transform;
        EditorSelectBtn1.localScale = Vector3.one * 1.8f;
        EditorSelectBtn1.parent = this.transform;
        EditorSelectBtn1.localPosition = new Vector3(1.7f, 0f, 0f);
        if (EditorSelectBtn1.GetComponent<EditorSelectBtns>() != null) {
            EditorSelectBtn1.GetComponent<EditorSelectBtns>()._EditorNum = num;
        }

        Transform EditorSelectBtn2 = Instantiate(Resources.Load("EditorSelect/Buttons/EditorSelectBtn2_" + lang, typeof(Transform))) as Transform;
        EditorSelectBtn2.localScale = Vector3.one * 1.8f;
        EditorSelectBtn2.parent = this.transform;
        EditorSelectBtn2.localPosition = new Vector3(4.2f, 0f, 0f);
        if (EditorSelectBtn2.GetComponent<EditorSelectBtns>() != null) {
            EditorSelectBtn2.GetComponent<EditorSelectBtns>()._EditorNum = num;
        }

        Transform EditorSelectBtn3 = Instantiate(Resources.Load("EditorSelect/Buttons/EditorSelectBtn3_" + lang, typeof(Transform))) as Transform;
        EditorSelectBtn3.localScale = Vector3.one * 1.8f;
        EditorSelectBtn3.parent = this.transform;
        EditorSelectBtn3.localPosition = new Vector3(6.7f, 0f, 0f);
        if (EditorSelectBtn3.GetComponent<EditorSelectBtns>() != null) {
            EditorSelectBtn3.GetComponent<EditorSelectBtns>()._EditorNum = num;
        }

        //セーブデータからエディタステージ名を表示する
        GameObject _ptext = GameObject.Find("StageName" + num);
        if (_ptext != null) {
            if (_ptext.GetComponent<TextMesh>() != null) {
                //名前を入れていく、名前が入っていなかったら適応
                if (PlayerPrefs.GetString("Editor" + num + "_StageName").Length < 1) {
                    _ptext.GetComponent<TextMesh>().text = "Editor" + num;
                    PlayerPrefs.SetString("Editor" + num + "_StageName", "Editor" + num);
                } else {
                    _ptext.GetComponent<TextMesh>().text = PlayerPrefs.GetString("Editor" + num + "_StageName");
                }
            }

            //位置調整
            this.transform.position = new Vector3(0f, 1.1f - (num - 1) * 2.4f, 0f);
        }
    }
}
