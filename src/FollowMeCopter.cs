/*
 * Runs a chase mission in which the player must stay close to an AI helicopter that this object
 * steers through a chain of ParcoursInit waypoints. Start resets the shared Config score fields
 * and finds the scene objects by name. While Config.Step is 1, Update measures the horizontal gap,
 * fails the mission when the gap grows too large, and moves the AI goal on each time it is
 * reached. A waypoint flagged isLastScoring freezes the score and awards stars. A waypoint with no
 * successors ends the flight and winds the rotors down.
 */
using UnityEngine;

public class FollowMeCopter : MonoBehaviour {

	// Trajectoire de l'heli
	private ParcoursInit currentPos;
	// ScriptAI
	private AiPointToPointMove myPointToPointMove;
	private AiMove aiMove;
	// Goal Position for the AI
	private Vector3 vGoal;

	private Transform myHeli;

	private Transform aiHeli;
	/// <summary>
	/// Largest gap seen after the grace period; it becomes Config.currentScore, so a lower value is
	/// better.
	/// </summary>
	private float maxDistance;

	// Is mission Finnished
	private bool isFinnished = false;

	private Write myWrite;
	private string Msg1 = "Try to follow the copter !";
	private string Msg10 = "Nobody can outrun you !\nGo to the parking Pad";

	private bool once;
	private float wait1sec;
	private Vector2 v2Heli;

	private Vector2 v2AiHeli;
	// Set Up
	public float DistanceFailed = 2f;

	private float distance = 1000;
	// Stop Scoring
	private bool StopScoring = false;
	public AudioClip heliStop;

	private HeliRotateY rotatePale1;
	private HeliRotateX rotatePale2;
	private float velocityPale1;
	private float velocityPale2;
	/// <summary>
	/// Seconds Update waits before the mission logic runs, counted only while Config.Step is 1; 0
	/// turns the wait off.
	/// </summary>
	public float waitBegin = 0f;
	private float countBegin = 0f;
	private ManageMission manageMission;
	// Start is called before the first frame update
	private void Start () {
		wait1sec = 0f;
		StopScoring = false;

		Config.winScore = "0";
		Config.currentScore = -1.0f;

		distance = 1000;
		isFinnished = false;
		maxDistance = 0f;

		GetComponent<AudioSource>().volume = 0.8f;
		once = false;

		currentPos = (ParcoursInit) GameObject.Find("ParcoursPos1").GetComponent(typeof(ParcoursInit));
		aiHeli = GameObject.Find("AI").transform;
		myHeli = GameObject.Find("Player").transform;

		myPointToPointMove = (AiPointToPointMove) gameObject.GetComponent(typeof(AiPointToPointMove));
		aiMove = (AiMove) gameObject.GetComponent(typeof(AiMove));
		// Get First Goal
		vGoal = currentPos.transform.position;
		myWrite = (Write) GameObject.Find("Main Camera").GetComponent(typeof(Write));

		v2Heli = new Vector2(0f,0f);
		v2AiHeli = new Vector2(0f,0f);

		rotatePale1 = (HeliRotateY) GameObject.Find("ai_pale1").GetComponent(typeof(HeliRotateY));
		rotatePale2 = (HeliRotateX) GameObject.Find("ai_pale2").GetComponent(typeof(HeliRotateX));

		myWrite.ecrireTopLeft(FPLocalization.Instance.ArrayStrings["level_help_message_chase_copter"][0],0,true);
		manageMission = GameObject.Find("Missions").GetComponent<ManageMission>();

	}
	// Update is called once per frame

	private void Update ()
	{
		// Wait
		if(waitBegin != 0.0f && countBegin != waitBegin && Config.Step == 1)
		{
			countBegin += Time.deltaTime;
			if(countBegin>waitBegin)
			{
				// Clamping makes countBegin equal waitBegin, which switches the wait check off on
				// later frames.
				countBegin = waitBegin;
			}
			else
			{
				return ;
			}
		}

		if (Config.Step == 1 && !isFinnished)
		{
			if(!once)
			{
				once = true;
				aiHeli.GetComponent<AudioSource>().Play();
			}
			
			// Distance AI / Player
			v2Heli.x = myHeli.position.x;
			v2Heli.y = myHeli.position.z;
			v2AiHeli.x = aiHeli.position.x;
			v2AiHeli.y = aiHeli.position.z;

			// Only x and z count, so altitude is ignored; e.g. a gap of 4.9 floors to 4 and
			// divides to 2.67, which is above the default DistanceFailed of 2.
			distance = Mathf.Floor(Vector2.Distance(v2Heli, v2AiHeli)) / 1.5f;

			if(!StopScoring)
			{
				// The first 3 seconds of the chase are a grace period with no failure check and no
				// scoring.
				if(wait1sec < 3.0f)
				{
					wait1sec += Time.deltaTime;
				}
				else
				{
					if (distance > DistanceFailed && Config.Step == 1) { missionFailed(); }

					if(distance > maxDistance){ maxDistance = distance;}

					Config.currentScore = maxDistance;
					Config.winScore = distance.ToString("F1");
				}
			}

			//......Moove AI
			//Get Next Goal
			// Then moove toward goal!

			float d = myPointToPointMove.go(vGoal);

			// go returns the AI's remaining distance to vGoal. Once that is within the waypoint's
			// minDistanceOK, a successor is picked: a random one of several, the only one, or
			// none, which ends the flight.
			if (d < currentPos.minDistanceOK)	// standard
			{
				if (currentPos.nextId.Length > 1)
				{
					// RANDOM
					int r = Random.Range(0,currentPos.nextId.Length);
					currentPos =(ParcoursInit) currentPos.nextId[r].GetComponent(typeof(ParcoursInit));
				}
				else if(currentPos.nextId.Length == 1)
				{
					// SUITE
					if(currentPos.isLastScoring)
					{
						StopScoring = true;
						myWrite.ecrireTopLeft(FPLocalization.Instance.ArrayStrings["level_help_message_chase_copter"][1],0,false);
						// Compute Star
						float thisScore = maxDistance;
						
						// Smaller maximum gaps earn more stars; e.g. with star3 at 1 and star2 at
						// 1.5, a maximum of 1.2 gives 2 stars.
						if(thisScore <= Config.currentMISSION.star3)
						{
							Config.winNbStar = 3;
						}
						else if(thisScore <= Config.currentMISSION.star2)
						{
							Config.winNbStar = 2;
						}
						else
						{
							Config.winNbStar = 1;
						}

						Config.winScore = thisScore.ToString("F1");
						
						myWrite.changeTextFin();
					}
					currentPos =(ParcoursInit) currentPos.nextId[0].GetComponent(typeof(ParcoursInit));
				}
				else
				{
					// FIN
					isFinnished = true;
					aiMove.AllStop();
					GetComponent<Rigidbody>().isKinematic = true;
					GetComponent<AudioSource>().clip = heliStop;

					GetComponent<AudioSource>().volume = 0.8f;
					GetComponent<AudioSource>().loop = false;
					GetComponent<AudioSource>().pitch = 1.0f;
					GetComponent<AudioSource>().Play();					
					
				}
				vGoal = currentPos.transform.position;

			}

		}
		// fin if mission
		else
		{
			if(isFinnished)
			{
				// After the finish the AI rotor speeds ease toward 20 with a 1.8 second smoothing
				// time; the velocity fields carry the damping state from one frame to the next.
				rotatePale1.setSpeedAbs(Mathf.SmoothDamp(rotatePale1.getSpeed(), 20.0f, ref velocityPale1, 1.8f));
				rotatePale2.setSpeedAbs(Mathf.SmoothDamp(rotatePale2.getSpeed(), 20.0f, ref velocityPale2, 1.8f));
			}
		}
	}

	private void missionFailed()
	{
		myWrite.hasFailedExplication = true;
		myWrite.failedExplication = FPLocalization.Instance.GetTS("msg_outrun");
		manageMission.LostMission();
		return ;
	}
}
