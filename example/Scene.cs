// The engine's part for a run: builds the scenes that the scripts look up by name, sets their
// inspector fields, and stands in for the player's input. No game logic lives here.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scene
{
	static readonly List<GameObject> loaded = new List<GameObject>();

	// A mission's root object, inactive until the mission starts.
	static GameObject Root(string name)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	// A new object of the scene, inactive until Load.
	public static GameObject Add(string name, float x, float z, GameObject parent = null)
	{
		var go = Root(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = new Vector3(x, 0, z);
		loaded.Add(go);
		return go;
	}

	// Activates the scene's objects, as the end of a scene load does.
	public static void Load()
	{
		foreach (var go in loaded) go.SetActive(true);
		loaded.Clear();
	}

	// What every mission scene holds: camera, player, localization and the missions' start points.
	static GameObject Common()
	{
		SceneManager.LoadScene("Level");
		Add("Managers", 0, 0).AddComponent<FPLocalization>();
		Add("Player", 0, 0).AddComponent<Collider>();
		var camera = Add("Main Camera", 0, 0);
		camera.AddComponent<Camera>();
		camera.AddComponent<Write>();
		var missions = Add("Missions", 0, 0);
		missions.AddComponent<ManageMission>();
		return missions;
	}

	static StartMission Start(GameObject missions, GameObject root, int opt1, float star2, float star3)
	{
		var start = Add("StartMission", 0, 0, missions).AddComponent<StartMission>();
		start.opt1 = opt1; start.star2 = star2; start.star3 = star3; start.mission = root;
		return start;
	}

	// Round-up: five animals, each with two checkpoints that lead away from the farm.
	public static StartMission RoundUp(int opt1)
	{
		var missions = Common();
		var beacon = Add("Beacon", 0, 0).AddComponent<Beacon>();
		beacon.minY = 0; beacon.maxY = 10; beacon.Speed = 5;
		Add("Ring", 0, 0, beacon.gameObject).AddComponent<BeaconRing>();
		var root = Root("Mission");
		var round = root.AddComponent<BirdExt>();
		round.audioHurt = root.AddComponent<AudioSource>();
		round.audioOk = root.AddComponent<AudioSource>();
		round.clip1 = new AudioClip(); round.clip2 = new AudioClip(); round.clip3 = new AudioClip();
		for (int i = 0; i < 5; i++)
		{
			var animal = Add("Animal", 40 * i - 80, 40, root).AddComponent<WolfOne>();
			animal.checkpoints = new[] { Add("Check", 40 * i - 80, 60, root).transform, Add("Check", 40 * i - 80, 80, root).transform };
		}
		var start = Start(missions, root, opt1, opt1 == 1 ? 90 : 2, 0);
		Load();
		return start;
	}

	// Chase: the copter's route forks after its first point, scores up to ParcoursPos4 and ends at the pad.
	public static StartMission Chase()
	{
		var missions = Common();
		var root = Root("ChaseMission");
		var ai = Add("AI", 0, 10, root);
		ai.AddComponent<FollowMeCopter>().DistanceFailed = 20;
		ai.AddComponent<AiPointToPointMove>();
		ai.AddComponent<AiMove>();
		ai.AddComponent<Rigidbody>();
		ai.AddComponent<AudioSource>();
		Add("ai_pale1", 0, 10, ai).AddComponent<HeliRotateY>();
		Add("ai_pale2", 0, 10, ai).AddComponent<HeliRotateX>();
		var route = new[] { Add("ParcoursPos1", 0, 60), Add("ParcoursPos2", -40, 120), Add("ParcoursPos3", 40, 120),
			Add("ParcoursPos4", 0, 180), Add("ParcoursPos5", 0, 220) }.Select(p => p.AddComponent<ParcoursInit>()).ToArray();
		route[0].nextId = new[] { route[1].gameObject, route[2].gameObject };
		route[1].nextId = route[2].nextId = new[] { route[3].gameObject };
		route[3].nextId = new[] { route[4].gameObject };
		route[3].isLastScoring = true;
		var start = Start(missions, root, 1, 12, 8);
		Load();
		return start;
	}

	// The map: three mission start points and the map generator.
	public static void Map()
	{
		SceneManager.LoadScene("Map");
		var missions = Add("Missions", 0, 0);
		foreach (var x in new[] { -1000, 0, 1000 }) Add("StartMission", x, x / 2, missions).AddComponent<StartMission>();
		Add("Map", 0, 0).AddComponent<GenerateMap>();
		Load();
	}

	// The player flies into the mission's start point.
	public static void Enter(StartMission start)
	{
		GameObject.Find("Player").transform.position = start.transform.position;
		start.gameObject.SendMessage("OnTriggerEnter", GameObject.Find("Player").GetComponent<Collider>());
	}

	// The player's input: fly at speed toward target, no closer than distance.
	public static void Fly(Transform target, float distance, float speed)
	{
		Transform player = GameObject.Find("Player").transform;
		if (Vector3.Distance(player.position, target.position) > distance)
			player.position = Vector3.MoveTowards(player.position, target.position, speed * Time.deltaTime);
	}

	// The nearest animal that is still on the property.
	public static Transform NextAnimal()
	{
		Transform player = GameObject.Find("Player").transform;
		return GameObject.Find("Mission").GetComponentsInChildren<WolfOne>().Where(a => !a.isAlmostOut)
			.OrderBy(a => Vector3.Distance(a.transform.position, player.position)).FirstOrDefault()?.transform;
	}
}
