using UnityEngine;

/// <summary>
/// A mission's start point, child of "Missions". Flying into it starts the mission.
/// </summary>
public class StartMission : MonoBehaviour {

	// The mission's kind, for missions that have several (round-up: 1 wolves, 2 sheep).
	public int opt1 = 1;
	// The score that still gives 2 stars, and the one that gives 3.
	public float star2, star3;
	// The mission's root object, inactive until the mission starts.
	public GameObject mission;

	void OnTriggerEnter (Collider other) {
		Config.currentMISSION = this;
		Config.Step = 1;
		mission.SetActive (true);
	}
}
