using UnityEngine;

public class AiPointToPointMove : MonoBehaviour {

	private AiMove aiMove;

	void Awake () {
		aiMove = GetComponent<AiMove> ();
	}

	// Sends the copter toward goal and tells how far it still is.
	public float go (Vector3 goal) {
		aiMove.destination = goal;
		aiMove.isMoving = true;
		return Vector3.Distance (transform.position, goal);
	}
}
