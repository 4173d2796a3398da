using UnityEngine;

public class AiPointToPointMove : MonoBehaviour {

	// Sends the copter toward goal and tells how far it still is.
	public float go (Vector3 goal) {
		AiMove aiMove = GetComponent<AiMove> ();
		aiMove.destination = goal;
		aiMove.isMoving = true;
		return Vector3.Distance (transform.position, goal);
	}
}
