/*
 * Update is empty, so this component adds no behavior.
 */
using UnityEngine;

// SEが入っているPrefabにつける。 シーンにもっていくだけ。
public class S_PlaySE : MonoBehaviour {

	void Update () {
	}
}
