using UnityEngine;

/// <summary>
/// Spins a rotor about its Y axis, speed in degrees a second.
/// </summary>
public class HeliRotateY : MonoBehaviour {

	public float speed = 1000;

	protected virtual Vector3 axis {
		get { return Vector3.up; }
	}

	void Update () {
		transform.rotation = transform.rotation * Quaternion.AngleAxis (speed * Time.deltaTime, axis);
	}

	public void setSpeedAbs (float newSpeed) {
		speed = newSpeed;
	}

	public float getSpeed () {
		return speed;
	}
}
