/*
 * Holds static flags about the garage message and a counter of later actions, logging each event.
 * Awake restores the flags from PlayerPrefs and sets gameplayTime to 600.
 */
using UnityEngine;


using System;
public class GarageAnalytics : MonoBehaviour {
	public static bool visitedGarage;
	
	public static float gameplayTime;
	
	public static bool showedGarage;
	
	/// <summary>
	/// Counts buy and colour actions made after the message; JustExitGarage logs only while it is
	/// still 0.
	/// </summary>
	public static int stepAction;
	
	public static bool startSession;
	public static int heliName;
	public static void ShowMessage()
	{
		showedGarage = true;
		PlayerPrefs.SetInt("GarageMessageShowed", 1);
		Debug.Log("Showed Garage Message");
	}
	
	public static void messageOk()
	{
		startSession = true;
		Debug.Log("MessageOk");
	}
	
	public static void messageCancel()
	{
		Debug.Log("MessageCancel");
	}
	
	public static void buyCarAfterMessage(int numberCar)
	{
		stepAction++;
		// The car index is logged plus one, so index 0 appears as car 1.
		Debug.Log("Action After Garage Message Action Number Step "+stepAction +" Buy a new car Number "+(numberCar+1));
	}
	
	
	public static void buyCarAfterMessageIAP(int numberCar)
	{
		stepAction++;
		Debug.Log("Action After Garage Message Action Number Step "+stepAction +" Buy a new car Number "+(numberCar+1));
	}
	
	public static void ChangeColorAfterMessage(int numberCar)
	{
		stepAction++;
		Debug.Log("Action After Garage Message Action Number Step "+stepAction +" Change Color Car Number "+(numberCar+1));
	}
	
	public static void JustExitGarage()
	{
		if(stepAction == 0)
		{
			Debug.Log("Just ExitGarage");
		}
	}
	
	private void Awake()
	{
		Application.backgroundLoadingPriority = ThreadPriority.Low;

		// Only the presence of each key is checked, not its stored value.
		if (PlayerPrefs.HasKey("GarageMessageShowed"))
		{
			showedGarage = true;
		}
		
		
		if(PlayerPrefs.HasKey("visitedGarage"))
		{
			visitedGarage = true;
		}
		gameplayTime = 600.0f;
	}
}
