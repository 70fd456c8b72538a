/*
 * Loads a stage prefab from Resources and spawns it. The path is built from the world and stage
 * numbers: world 2, stage 5 gives "World2/stage2_5". Start only finds the G_StatusManager.
 */
using UnityEngine;

public class G_CreateStage : MonoBehaviour {

	private GameObject _GameScript;
	private G_StatusManager _GSM;

	// Use this for initialization
	void Start () {
		
		_GameScript = GameObject.Find("GameScript");
		if (_GameScript != null) {
			 _GSM = _GameScript.GetComponent<G_StatusManager>();
		}

		if (_GSM != null && _GSM._WorldNum != 0 && _GSM._StageNum != 0) {
				}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void _CreateStage(int worldNum, int stageNum){

		Transform stage;
		stage = (Transform)Resources.Load ("World" + worldNum + "/stage" + worldNum + "_" + stageNum, typeof(Transform));
						Instantiate (stage);
		

	}
}
