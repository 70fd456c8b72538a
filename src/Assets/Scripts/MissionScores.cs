using UnityEngine;

public class MissionScores : MonoBehaviour {
	/// <summary>
	/// Four rows of ten values each, indexed as [row, column] from zero.
	/// </summary>
	public int[,] MissionScoresArray = new[,] {{9500,9500,9300,9200,9200,9200,9000,9300,9000,9000},
		{9300,9200,9200,9100,8900,8500,8500,8500,8400,8300},
		{8000,9000,8000,9200,8000,8500,7500,8000,7500,9000},
		{8800,8800,9000,7000,7700,7700,8200,9900,7000,7000}};
		  // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
