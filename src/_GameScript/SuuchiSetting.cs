/*
 * Builds a number or a rank label from per-digit prefabs once jikkougo is set, then clears the
 * flag so it builds only once. kindOfBlock chooses the source. Kinds up to 7 show num. Kinds 8, 9
 * and 10 read the stored stage values ending "_0", "_1" and "_2" for the current world and stage
 * from PlayerPrefs. Kinds above 10 show the _ranks prefab for num. Digits are spawned as children,
 * least significant first, each place 0.8 further left. Red digits plus an info label replace
 * green ones when G_StatusManager's _Junni matches the block.
 */
using UnityEngine;

public class SuuchiSetting : MonoBehaviour {
    public Transform[] _Gnums = new Transform[11];
    public Transform[] _Rnums = new Transform[11];
    public Transform[] _ranks = new Transform[4];
    public Transform[] _Info = new Transform[3];
    public int num;
    public int keta = 4;
    public int kindOfBlock = 0;
    int count = 0;

    public bool jikkougo = false;
    Transform MakeNumber;
    Transform InfoStrings;


    //スクリプト参照関係
    GameObject _GameScript;
    G_StatusManager _GSM;
    // Use this for initialization
    void Start() {
        _GameScript = GameObject.Find("GameScript");
        if (_GameScript != null) _GSM = _GameScript.GetComponent<G_StatusManager>();
        if (_GSM == null) Destroy(gameObject);
    }


    //数値生成
    void superMakeNumber(int digit, int keta) {

            // Red when _Junni is 1..3 and equals kindOfBlock - 7, so kinds 8, 9 and 10 pair with
            // _Junni 1, 2 and 3; for example kind 9 with _Junni 2 uses _Info[1].
            if (_GSM._Junni < 4 && _GSM._Junni > 0 && _GSM._Junni == kindOfBlock-7) {
                MakeNumber = Instantiate(_Rnums[digit]) as Transform;
                MakeNumber.parent = transform;
                MakeNumber.localScale = Vector3.one * 0.8f;

                if (kindOfBlock == 7) {
                    // The last parameter is the place index, not the field: kind 7 starts at x
                    // 3.5, others at 1.5, so place 2 of another kind sits at 1.5 - 1.6 = -0.1.
                    MakeNumber.transform.localPosition = new Vector3(3.5f - (keta * 0.8f), 0.2f, 0.0f);
                } else {
                    MakeNumber.transform.localPosition = new Vector3(1.5f - (keta * 0.8f), 0.2f, 0.0f);
                }

                // Place 0 is drawn first, so the info label is added exactly once per highlighted
                // number.
                if(keta == 0){
                    InfoStrings = Instantiate(_Info[_GSM._Junni-1]) as Transform;
                    InfoStrings.parent = transform;
                    InfoStrings.localScale = Vector3.one * 5.0f;
                    InfoStrings.localPosition = new Vector3(0.0f, 1.0f, 0.0f);
                }
            } else {
                MakeNumber = Instantiate(_Gnums[digit]) as Transform;
                MakeNumber.parent = transform;
                MakeNumber.localScale = Vector3.one * 0.8f;

                if (kindOfBlock == 7) {
                    MakeNumber.transform.localPosition = new Vector3(3.5f - (keta * 0.8f), 0.2f, 0.0f);
                } else {
                    MakeNumber.transform.localPosition = new Vector3(1.5f - (keta * 0.8f), 0.2f, 0.0f);
                }
            }
        }

    //順位生成
    void superMakeRank() {
        // num 1..4 selects _ranks[0..3], shown large at the block's centre.
        MakeNumber = Instantiate(_ranks[num - 1]) as Transform;
        MakeNumber.parent = transform;
        MakeNumber.localScale = Vector3.one * 2.5f;
        MakeNumber.transform.localPosition = Vector3.zero;
    }


    // Update is called once per frame
    void Update() {
        //開始
        if (jikkougo) {
            int serchTime = 0;
            //今回生成するのが数字だったら
            if (kindOfBlock <= 10) {

                //レインボーベーン及び実績目標タイムの表示だったら

                //生成する数値の調整
                if (kindOfBlock <= 7) {
                    //数値指定
                    serchTime = num;
                } else if (kindOfBlock == 8) {

                    //レインボーベーン
                    serchTime = PlayerPrefs.GetInt("stage" + _GSM._WorldNum + "_" + _GSM._StageNum + "_0");
                } else if (kindOfBlock == 9) {
                    //5球
                    serchTime = PlayerPrefs.GetInt("stage" + _GSM._WorldNum + "_" + _GSM._StageNum + "_1");
                } else if (kindOfBlock == 10) {
                    //4球
                    serchTime = PlayerPrefs.GetInt("stage" + _GSM._WorldNum + "_" + _GSM._StageNum + "_2");
                }

                //keta以上生成しない
                for (int i = 0; i < keta; i++) {
                    // Takes the last digit, then drops it: 1234 with keta 4 gives 4, 3, 2, 1 at
                    // places 0..3. The early break means 0 still draws one "0", no leading zeros
                    // appear, and digits beyond keta are dropped (12345 shows 2345).
                    superMakeNumber(serchTime % 10, i);
                    serchTime = serchTime / 10;
                    if (serchTime <= 0) {
                        break;
                    }
                }

                // Cleared so the digits are created only once per trigger; setting jikkougo again
                // would add a second set on top.
                jikkougo = false;
            } else {
                //1位とかいう文字の生成
                superMakeRank();
                jikkougo = false;
            }
        }
    }
}
