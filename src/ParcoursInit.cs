using UnityEngine;

/// <summary>
/// A point of the chased copter's route. Several next points make a fork; none ends the route.
/// </summary>
public class ParcoursInit : MonoBehaviour {

	// How close the copter comes before it heads for the next point.
	public float minDistanceOK = 2;
	public GameObject[] nextId = new GameObject[0];
	// Scoring stops when the copter leaves this point.
	public bool isLastScoring = false;
}
