using UnityEngine;

/// <summary>
/// Drives its car straight ahead.
/// </summary>
public class TrafficCar : MonoBehaviour {

	public float speed = 10;

	void Update () {
		transform.position = transform.position + transform.rotation * Vector3.forward * speed * Time.deltaTime;
	}
}
