using UnityEngine;

/// <summary>
/// State shared by the scripts: the running mission, its score and the device's display settings.
/// </summary>
public static class Config {

	// 1 while a mission runs, 2 once won, 3 once lost.
	public static int Step = 0;
	public static StartMission currentMISSION;

	public static string winScore = "0";
	public static float currentScore = 0;
	// The distance shown during a mission; negative hides it.
	public static float currentScore2 = -1;
	public static int winNbStar = 0;

	public static bool LOW_FPS = false;
	public static bool VERY_LOW_FPS = false;
	public static bool forceLOWFPS = false;
	// Under constLowFps1 frames a second is low, at most constLowFps2 very low.
	public static int constLowFps1 = 25;
	public static int constLowFps2 = 15;
	public static bool DEBUG = false;

	public static GUISkin guiskin = new GUISkin();
	public static float WidthRatio = 1;
	public static float HeightRatio = 1;
	public static bool Mini = false;
	public static bool Tablette = false;
	public static bool MiniTablette = false;
}
