/*
 * Runs a five-animal herding mission: wolves to frighten when Config.currentMISSION.opt1 is 1, and
 * sheep to bring back otherwise. Start resets the shared Config scores, finds the Write HUD, the
 * WolfOne animals, the player and ManageMission by name, and schedules the first animal sound.
 * During Config.Step 1 or 5, each frame measures the distance from the player to each remaining
 * animal, triggers nearby animals, retargets the beacon about once per second and, in step 1 only,
 * advances the timer. OneMore counts each animal that leaves; once all are out it awards stars and
 * calls missionEnd after a delay. TouchObject counts hurts.
 */
using UnityEngine;

public class BirdExt : MonoBehaviour {

	private Write myWrite;

	public bool isFinished = false;

	private float mytime = 0;

    private WolfOne[] allChildren;

    private Transform myHover;

	private ManageMission manageMission;

    public AudioSource audioHurt, audioOk;
    public AudioClip clip1, clip2, clip3;
    public AudioClip succes;

    private int nbWolfFind = 0;

    /// <summary>
    /// Starts at 1 so that the very first Update retargets the beacon.
    /// </summary>
    private float refreshDist = 1;  // where i calculate the distance
	// Use this for initialization
	void Start () {

        // Clears the shared score, time and star-related fields so that values from an earlier run
        // do not remain.
        Config.winScore      = "0";
        Config.currentScore  = 0;
        Config.currentScore2 = 0;
        
        isFinished = false;

        nbWolfFind = 0;

        // GameObject.Find returns null when no object has that name, which makes the chained
        // GetComponent call throw.
        myWrite = (Write)GameObject.Find ("Main Camera").GetComponent (typeof(Write));

        allChildren = GameObject.Find ("Mission").GetComponentsInChildren<WolfOne> ();

        myHover        = GameObject.Find ("Player").transform;

		manageMission = GameObject.Find ("Missions").GetComponent<ManageMission>();



        if (Config.currentMISSION.opt1 == 1)
        {
            myWrite.ecrireTopLeft ("Find and frightens the 5 wolves : " + nbWolfFind + " / " + 5, 0, true);
        }
        else
        {

            myWrite.ecrireTopLeft("Find and bring back the 5 sheep : " + nbWolfFind + " / " + 5, 0, true);
        }

          // The first sound plays after 2 seconds; after that, PlayWolf reschedules itself.
          Invoke("PlayWolf", 2);


    }
    /// <summary>
    /// Plays the sound and schedules itself again after 7 seconds plus GarnonoUtils.nbRandom(5),
    /// only while in step 1 or 5 and unfinished; nothing else in this class restarts the chain once
    /// it stops.
    /// </summary>
    void PlayWolf()
    {
		if (Config.Step == 1 || Config.Step == 5)
        {
        
            if (!isFinished)
            {
                // Sheep mode picks one of three clips by random index, while wolf mode keeps
                // whatever clip the AudioSource already holds.
                if (Config.currentMISSION.opt1 == 2)
                {
                    int clipIndex = GarnonoUtils.nbRandom(3);
                    if(clipIndex==0)
                    {
                        GetComponent<AudioSource>().clip = clip1;
                    }
                    else
                    if (clipIndex == 1)
                    {
                        GetComponent<AudioSource>().clip = clip2;
                    }
                    else
                    {
                        GetComponent<AudioSource>().clip = clip3;
                    }
                }
                GetComponent<AudioSource>().Play();
                Invoke("PlayWolf", 7 + GarnonoUtils.nbRandom(5));

            }
        }
    }
	// Update is called once per frame
	void Update () {
		if (Config.Step == 1 || Config.Step == 5) {
		
			if (!isFinished) {
                // refreshDist sums frame times; when it reaches 1 it resets and flags this frame
                // to retarget the beacon.
                bool refreshBeacon = false;
                refreshDist += Time.deltaTime;
                if(refreshDist >= 1)
                {
                    refreshDist = 0;
                    refreshBeacon = true;
                }

                // 1000 stands in for "none found": if every animal is out or almost out,
                // currentScore2 becomes 1000 / 1.8, about 555.6.
                float winDist = 1000f;
                float beaconDist = 1000f;

                foreach (WolfOne animal in allChildren)
                {
                    // Animals that are out or almost out are skipped completely.
                    if ((!animal.isOut) && (!animal.isAlmostOut))
                    {
                        float dist = Vector3.Distance (myHover.position, animal.transform.position);

                        if (dist < winDist)
                            {
                                winDist = dist; 
                            }



                        if ((refreshBeacon) && (!animal.isAlmostOut))
                        {
                            // The beacon is repointed each time a closer animal appears, so by the
                            // end of the loop it targets the nearest one.
                            if (dist < beaconDist)
                            {
                                beaconDist = dist;
                                myWrite.changeBeacon(animal.transform);


                            }
                        }

                        // Under 10 units calls GoNextCheck, 10 up to 25 calls Attack, and farther
                        // away does nothing; for example, 18 units calls Attack.
                        if (dist < 10)
                        {
                            animal.GoNextCheck();
                        }
                        else
                        if (dist < 25)
                        {
                            animal.Attack();
                        }
                    }
                }



                // Example: a nearest distance of 36 gives 20.
                Config.currentScore2 = winDist / 1.8f;


				// Step 5 still tracks distances but never advances the timer.
				if (Config.Step == 5) {
                    return;
                }

                mytime += Time.deltaTime;
                // One decimal place, so 12.34 seconds shows as "12.3".
                Config.winScore = mytime.ToString ("F1");
			
            }
		
		}
	}

    /// <summary>
    /// Hurts count only in step 1 and before the mission finishes.
    /// </summary>
    public void TouchObject()
    {
        if (Config.Step == 1)
        {
			if (!isFinished) {
                if (Config.currentMISSION.opt1 == 1)
                {
                    myWrite.ecrireTopLeft("You have hurt a wolf !", 1, true);
                }
                else
                {
                    myWrite.ecrireTopLeft("You have hurt a sheep !", 1, true);
                }
                audioHurt.Play();

                Config.currentScore++;
			}
        }
    }

    /// <summary>
    /// Increments the count and updates the HUD every time, then ends the mission only when every
    /// animal reports isOut.
    /// </summary>
    public void OneMore()
    {
        bool everyOneIsOut = true;
        nbWolfFind++;
        if (Config.currentMISSION.opt1 == 1)
        {
            myWrite.ecrireTopLeft("Find and frightens the 5 wolves : " + nbWolfFind + " / " + 5, 0, true);
        }
        else
        {

            myWrite.ecrireTopLeft("Find and bring back the 5 sheep : " + nbWolfFind + " / " + 5, 0, true);
        }


        foreach (WolfOne animal in allChildren)
        {
            if (!animal.isOut)
            {
                // A single animal that is not out is enough to stop the scan.
                everyOneIsOut = false;break;
            }
        }
        // isFinished prevents stars from being awarded, or missionEnd scheduled, a second time.
        if (everyOneIsOut && (!isFinished))
        {
            audioOk.clip = succes;
            audioOk.Play();

            isFinished = true;

            // Update stops overwriting this value once isFinished is true.
            Config.currentScore2 = -1;

            if (Config.currentMISSION.opt1 == 1)
            {

                myWrite.ecrireTopLeft("Good !! The Wolfs have left the property", 2, false);

                // Wolf mode rounds time to tenths: at or under star2 with no hurts gives 3 stars,
                // at or under star2 with hurts gives 2, and slower gives 1. For example, 41.26
                // becomes 41.3, which is 2 stars with star2 at 45 and one hurt.
                float roundedTime = Mathf.Round(mytime * 10) / 10;
                if (roundedTime <= Config.currentMISSION.star2 && Config.currentScore == 0)
                {
                    Config.winNbStar = 3;
                }
                else
                if (roundedTime <= Config.currentMISSION.star2)
                {
                    Config.winNbStar = 2;
                }
                else
                {
                    Config.winNbStar = 1;
                }
                Config.winScore = roundedTime.ToString("F1");
            
            }
            else
            {
                myWrite.ecrireTopLeft("Good !! The Sheep are in the farm", 2, false);


                // Sheep mode rates by hurt count: star3 0, star2 2 and 1 hurt give 2 stars.
                float hurts = Config.currentScore;
                if (hurts <= Config.currentMISSION.star3)
                {
                    Config.winNbStar = 3;
                }
                else
                if (hurts <= Config.currentMISSION.star2)
                {
                    Config.winNbStar = 2;
                }
                else
                {
                    Config.winNbStar = 1;
                }
                Config.winScore = hurts.ToString();

            }
            Invoke("missionEnd", 3.5f);
        }
        else
        {
            // A non-final animal plays audioOk with whatever clip it currently holds.
            audioOk.Play();
        }

    }
    /// <summary>
    /// Reports the win only if the game is still in step 1 when the 3.5-second delay ends.
    /// </summary>
    void missionEnd()
    {
		if (Config.Step != 1) {
			return;
		}
        manageMission.WinMission();
    }

}
