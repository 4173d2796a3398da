using UnityEngine;

/// <summary>
/// Spins a rotor about its X axis, speed in degrees a second.
/// </summary>
public class HeliRotateX : HeliRotateY {

	protected override Vector3 axis {
		get { return Vector3.right; }
	}
}
