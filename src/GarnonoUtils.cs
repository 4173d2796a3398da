using UnityEngine;

public static class GarnonoUtils {

	// A random int from 0 to n - 1.
	public static int nbRandom (int n) {
		return Random.Range (0, n);
	}
}
