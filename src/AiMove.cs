/*
 * Each frame while isMoving is set, moves the object straight toward destination by at most speed
 * times the frame time; AllStop freezes it.
 */
using UnityEngine;

public class AiMove : MonoBehaviour {

	public float speed = 15;
	public Vector3 destination;
	public bool isMoving = false;

	void Update () {
		if (isMoving) {
			transform.position = Vector3.MoveTowards (transform.position, destination, speed * Time.deltaTime);
		}
	}

	public void AllStop () {
		isMoving = false;
	}
}
