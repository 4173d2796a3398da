/*
 * Mission tests for the round-up, where opt1 1 is the wolves and 2 the sheep, and for the copter
 * chase. Each scene comes from a Scene helper and is entered, then Program plays it. The tests
 * assert Config.Step, the stars, the score and the HUD text in Host.drawn.
 */
using System;
using UnityEngine;
using Xunit;

public class MissionTests : HostTest
{
	// Plays the example's round-up after the player has hurt the first animals.
	static StartMission RoundUp(int opt1, int hurts, float star2)
	{
		StartMission start = Scene.RoundUp(opt1);
		// Overriding star2 lets each case pick the threshold that decides two stars.
		start.star2 = star2;
		Scene.Enter(start);
		Host.Frame(0.05f);
		WolfOne[] animals = GameObject.Find("Mission").GetComponentsInChildren<WolfOne>();
		// Each hurt is an OnCollisionEnter from the Player object, sent to one of the first
		// animals before Program plays out the rest.
		for (int i = 0; i < hurts; i++) animals[i].gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.Find("Player") });
		Program.RoundUp();
		return start;
	}

	[Fact]
	public void WolvesLeaveAndTheMissionIsWonWithThreeStars()
	{
		StartMission start = Scene.RoundUp(1);
		Scene.Enter(start);
		Host.Frame(0.05f);
		Assert.Equal("Find and frightens the 5 wolves : 0 / 5", Host.drawn[0]);
		Assert.Equal(40, GameObject.Find("Beacon").transform.position.z);
		Program.RoundUp();
		Assert.Equal(2, Config.Step);
		Assert.Equal(3, Config.winNbStar);
		Assert.InRange(float.Parse(Config.winScore), 20, 90);
		Assert.Equal("Good !! The Wolfs have left the property", Host.drawn[0]);
	}

	[Fact]
	public void SheepBleatAndTheirHurtsAreTheScore()
	{
		// One hurt among the sheep gives a score of "1", and with star2 at 2 that is worth two
		// stars.
		RoundUp(2, 1, 2);
		var bird = GameObject.Find("Mission").GetComponent<BirdExt>();
		Assert.Contains(bird.GetComponent<AudioSource>().clip, new[] { bird.clip1, bird.clip2, bird.clip3 });
		Assert.Equal("1", Config.winScore);
		Assert.Equal(2, Config.winNbStar);
	}

	[Theory]
	[InlineData(1, 1, 90, 2)]  // wolves: a hurt within star2
	[InlineData(1, 0, 10, 1)]  // wolves: slower than star2
	[InlineData(2, 0, 2, 3)]   // sheep: no more hurts than star3
	[InlineData(2, 3, 2, 1)]   // sheep: more hurts than star2
	public void RoundUpStarsFollowTheRules(int opt1, int hurts, float star2, int stars)
	{
		RoundUp(opt1, hurts, star2);
		Assert.Equal(2, Config.Step);
		Assert.Equal(stars, Config.winNbStar);
	}

	[Theory]
	[InlineData(9, 3)]
	[InlineData(15, 2)]
	public void ChasedCopterScoresTheFarthestDistanceThenLands(float distance, int stars)
	{
		// A farthest distance of 9 earns three stars and 15 earns two. The score is currentScore
		// at one decimal, the copter lands near z 219, and after 400 frames (20 s) its rotor speed
		// settles between 20 and 21.
		Scene.Enter(Scene.Chase());
		Program.Chase(distance);
		Assert.Equal(1, Config.Step);
		Assert.Equal(stars, Config.winNbStar);
		Assert.Equal(Config.currentScore.ToString("F1"), Config.winScore);
		Assert.InRange(GameObject.Find("AI").transform.position.z, 218, 220);
		var rotor = GameObject.Find("ai_pale1").GetComponent<HeliRotateY>();
		for (int i = 0; i < 400; i++) Host.Frame(0.05f);
		Assert.InRange(rotor.getSpeed(), 20, 21);
	}

	[Fact]
	public void ChaseIsLostWhenThePlayerFallsTooFarBehind()
	{
		Scene.Enter(Scene.Chase());
		// The player is given a no-op control and left behind; play stops once Step leaves 1, and
		// Step 3 means lost.
		Program.Play(() => { }, () => Config.Step != 1);
		Assert.Equal(3, Config.Step);
		Assert.Equal("The copter has outrun you !", Host.drawn[0]);
	}
}
