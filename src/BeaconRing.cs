/*
 * Empty marker component that Beacon looks up among its children.
 */
using UnityEngine;

public class BeaconRing : MonoBehaviour {

}
