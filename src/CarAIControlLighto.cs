using UnityEngine;

/// <summary>
/// Drives its car toward target; with stopWhenTargetReached it stops there.
/// </summary>
public class CarAIControlLighto : MonoBehaviour {

	public Transform target;
	public bool stopWhenTargetReached = false;
	public float speed = 10;

	void Update () {
		if (target == null) {
			return;
		}
		transform.position = Vector3.MoveTowards (transform.position, target.position, speed * Time.deltaTime);
		if (stopWhenTargetReached && transform.position == target.position) {
			enabled = false;
		}
	}
}
