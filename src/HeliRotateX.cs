using UnityEngine;

/// <summary>
/// Spins a rotor about its X axis, speed in degrees a second.
/// </summary>
public class HeliRotateX : MonoBehaviour {

	public float speed = 1000;

	void Update () {
		transform.rotation = transform.rotation * Quaternion.AngleAxis (speed * Time.deltaTime, Vector3.right);
	}

	public void setSpeedAbs (float newSpeed) {
		speed = newSpeed;
	}

	public float getSpeed () {
		return speed;
	}
}
