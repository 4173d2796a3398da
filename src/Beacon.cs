/*
 * Scrolls every BeaconRing child downward at Speed units per second and, once a ring drops below
 * minY, lifts it by the span maxY minus minY, so the rings cycle endlessly.
 */
using UnityEngine;

public class Beacon : MonoBehaviour {

    public float    minY, maxY;
    public float Speed = 200;

    private BeaconRing[] allRing;

    Vector3 pos = Vector3.zero;

	// Use this for initialization
	void Start () {

        allRing = GetComponentsInChildren<BeaconRing>();
	
	}
	
	// Update is called once per frame
	void Update () {
        foreach (BeaconRing ring in allRing)
        {
            pos = ring.transform.position;
            pos.y = pos.y - Time.deltaTime * Speed;
            if(pos.y < minY)
            {
                // Example: minY 0 and maxY 100 turn a y of -3 into 97, keeping the overshoot.
                pos.y = pos.y + (maxY-minY);
            }
            ring.transform.position = pos;
        }

	}
}
