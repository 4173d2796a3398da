using UnityEngine;

/// <summary>
/// An animal of the round-up mission, child of "Mission". The copter close by pushes it along its
/// checkpoints; past the last one it leaves.
/// </summary>
public class WolfOne : MonoBehaviour {

	public bool isOut = false;
	public bool isAlmostOut = false;

	public Transform[] checkpoints;
	public float speed = 8;

	private int nextCheck = 0;

	public void GoNextCheck () {
		Vector3 goal = checkpoints[nextCheck].position;
		transform.position = Vector3.MoveTowards (transform.position, goal, speed * Time.deltaTime);
		if (transform.position == goal && ++nextCheck == checkpoints.Length) {
			isAlmostOut = true;
			Invoke ("GoOut", 1);
		}
	}

	void GoOut () {
		isOut = true;
		GameObject.Find ("Mission").GetComponent<BirdExt> ().OneMore ();
	}

	public void Attack () {
		transform.LookAt (GameObject.Find ("Player").transform.position, Vector3.up);
	}

	void OnCollisionEnter (Collision collision) {
		if (collision.gameObject.name == "Player") {
			GameObject.Find ("Mission").GetComponent<BirdExt> ().TouchObject ();
		}
	}
}
