using UnityEngine;

/// <summary>
/// The mission's text on screen: the top-left message, the distance and the score.
/// </summary>
public class Write : MonoBehaviour {

	public bool hasFailedExplication = false;
	public string failedExplication = "";

	private string topLeft = "";
	private string textFin = "";

	// Writes message at the top left. The style and the flag are for the skin's art.
	public void ecrireTopLeft (string message, int style, bool inMission) {
		topLeft = message;
	}

	// Moves the scene's beacon over target.
	public void changeBeacon (Transform target) {
		Transform beacon = GameObject.Find ("Beacon").transform;
		beacon.position = new Vector3 (target.position.x, beacon.position.y, target.position.z);
	}

	public void changeTextFin () {
		textFin = "Mission complete : " + Config.winNbStar + " stars - Score : " + Config.winScore;
	}

	void OnGUI () {
		GUI.skin = Config.guiskin;
		GUI.Label (new Rect (10, 10, 600 * Config.WidthRatio, 60 * Config.HeightRatio), topLeft, "GameLabelMission");
		if (textFin != "") {
			GUI.Label (new Rect (10, 40, 600 * Config.WidthRatio, 30 * Config.HeightRatio), textFin, "GameLabelMission");
		}
		if (Config.currentScore2 >= 0) {
			GUI.Label (new Rect (10, 70, 300 * Config.WidthRatio, 30 * Config.HeightRatio), "Distance : " + Config.currentScore2.ToString ("F1"), "GameLabelDist");
		}
		GUI.Label (new Rect (10, 100, 300 * Config.WidthRatio, 30 * Config.HeightRatio), "Score : " + Config.winScore, "GameLabelSpeed");
	}
}
