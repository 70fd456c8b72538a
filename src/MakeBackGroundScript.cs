/*
 * Spawns the background for the current world unless a persistent "BackGround" already exists.
 * Worlds 1–89 use prefab world - 1, and world 0 uses the first one. Any other world number uses
 * the index saved under the "Editor{n}_System_Background" key for the current edit number.
 */
using UnityEngine;

public class MakeBackGroundScript : MonoBehaviour {

	public Transform[] _backGround = new Transform[6];
	private GameObject _GameScript;
	private G_StatusManager _GSM;

	// Use this for initialization
	void Start () {

		_GameScript = GameObject.Find("GameScript");
		if (_GameScript != null) {
			_GSM = _GameScript.GetComponent<G_StatusManager>();
		}
		if (_GSM == null) {
			Destroy(this.gameObject);
			return;
		}

		int tempEditNum = PlayerPrefs.GetInt ("Editor_NowEditNum");

		if (GameObject.Find ("BackGround") == null) {
						int tempWorldNum = _GSM._WorldNum;
						if (tempWorldNum < 90 && tempWorldNum > 0) {
								Instantiate (_backGround [tempWorldNum - 1]);
						} else if (tempWorldNum == 0) {
								Instantiate (_backGround [0]);
						} else {
								Instantiate (_backGround [PlayerPrefs.GetInt ("Editor" + tempEditNum + "_System_Background")]);
						}
				}
	}
	
}
