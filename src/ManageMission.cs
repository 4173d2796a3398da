/*
 * Ends the running mission: a win sets Config.Step to 2 and shows the end text, a loss sets 3 and
 * shows any failure text; Start must have run first.
 */
using UnityEngine;

public class ManageMission : MonoBehaviour {

	private Write myWrite;

	void Start () {
		myWrite = (Write)GameObject.Find ("Main Camera").GetComponent (typeof(Write));
	}

	public void WinMission () {
		Config.Step = 2;
		myWrite.changeTextFin ();
	}

	public void LostMission () {
		Config.Step = 3;
		if (myWrite.hasFailedExplication) {
			myWrite.ecrireTopLeft (myWrite.failedExplication, 1, false);
		}
	}
}
