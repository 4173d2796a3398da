// The start: plays one mission, or makes the minimap, with the stand-in engine's frame loop.
// Usage: dotnet run --project example -- roundup | sheep | chase | map
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		string run = args.Length > 0 ? args[0] : "";
		if (run == "map")
		{
			Scene.Map();
			Host.Click(50, 25);
			Host.Frame(0.05f);
			Console.WriteLine("Minimap written to " + Path.GetFullPath(Application.dataPath + "/../Minimap.png"));
			return;
		}
		if (run == "roundup" || run == "sheep")
		{
			Scene.Enter(Scene.RoundUp(run == "roundup" ? 1 : 2));
			RoundUp();
		}
		else if (run == "chase")
		{
			Scene.Enter(Scene.Chase());
			Chase(9);
		}
		else
		{
			Console.WriteLine("Usage: dotnet run --project example -- roundup | sheep | chase | map");
			return;
		}
		Console.WriteLine("Step " + Config.Step + ", stars " + Config.winNbStar + ", score " + Config.winScore);
	}

	// The player flies to each animal in turn until the mission ends.
	public static void RoundUp()
	{
		Play(() => Scene.Fly(Scene.NextAnimal() ?? GameObject.Find("Player").transform, 6, 20), () => Config.Step != 1);
	}

	// The player follows the copter, no closer than distance, until the mission ends or the copter has landed.
	public static void Chase(float distance)
	{
		Rigidbody ai = GameObject.Find("AI").GetComponent<Rigidbody>();
		Play(() => Scene.Fly(ai.transform, distance, 16), () => Config.Step != 1 || ai.isKinematic);
	}

	// Steps frames of 50 ms with the player's input until done, for five minutes at most, and prints
	// what the GUI drew whenever the top-left message changes.
	public static void Play(Action input, Func<bool> done)
	{
		string message = null;
		for (int frame = 0; frame < 6000 && !done(); frame++)
		{
			input();
			Host.Frame(0.05f);
			if (Host.drawn.Count > 0 && Host.drawn[0] != message)
			{
				message = Host.drawn[0];
				Console.WriteLine(Time.time.ToString("F1") + "s: " + string.Join(" | ", Host.drawn));
			}
		}
	}
}
