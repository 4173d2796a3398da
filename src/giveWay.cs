/*
 * On the first trigger contact, moves this marker 8 units along its parent's local x and detaches
 * it. It then makes the marker aiControl's stop target, disables traffic control and removes this
 * component.
 */
using UnityEngine;

public class giveWay : MonoBehaviour {
	public TrafficCar trafficControl;
	public CarAIControlLighto aiControl;
	
	void Awake() {
		transform.localPosition = new Vector3(0,0,0);
	}
	
	void OnTriggerEnter(Collider giveWayObj) {
		transform.localPosition = new Vector3(8,0,0);
		trafficControl.enabled = false;
		transform.parent = null;
		aiControl.target = transform;
		aiControl.stopWhenTargetReached = true;
		Destroy(this);
	}
	
	
}
