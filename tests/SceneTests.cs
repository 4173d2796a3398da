/*
 * Scene tests for small scripts: menu buttons, beacon rings, kinematic release, billboards, the
 * minimap writer, linear curves and give-way. Tests share the static scene and Config, so parallel
 * runs are disabled, and each test starts from HostTest's fresh "Test" scene with its flags
 * cleared.
 */
using System;
using System.IO;
using System.IO.Compression;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds its scene anew with the example's scene builder, then steps frames.
public abstract class HostTest
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this reset runs before every one.
	/// </summary>
	protected HostTest()
	{
		SceneManager.LoadScene("Test");
		FPLocalization.replaceFonts = false;
		Config.Step = 0;
		Config.LOW_FPS = Config.VERY_LOW_FPS = Config.forceLOWFPS = Config.DEBUG = false;
	}
}

public class SceneTests : HostTest
{
	[Fact]
	public void MenuButtonsLoadTheirScenes()
	{
		var menu = Scene.Add("Menu", 0, 0).AddComponent<BackToMenu>();
		Scene.Load();
		menu.ToStandard();
		Assert.Equal("Presentation - Standard", SceneManager.loadedScene);
		// Loading another scene clears the scene, so the menu object is gone.
		Assert.Null(GameObject.Find("Menu"));
		menu.ToRacer();
		Assert.Equal("Presentation - Racer", SceneManager.loadedScene);
		menu.Back();
		Assert.Equal("Menu", SceneManager.loadedScene);
	}

	[Fact]
	public void BeaconRingsScrollDownAndWrapBelowMinY()
	{
		var beacon = Scene.Add("Beacon", 0, 0).AddComponent<Beacon>();
		// The ring starts at y 1 and moves down 2 each 0.01 s frame. The first frame takes it
		// below minY 0, and it reappears at 9; the second frame gives 7.
		beacon.minY = 0; beacon.maxY = 10;
		var ring = Scene.Add("Ring", 0, 0, beacon.gameObject);
		ring.AddComponent<BeaconRing>();
		ring.transform.position = new Vector3(0, 1, 0);
		Scene.Load();
		Host.Frame(0.01f);
		Assert.Equal(9, ring.transform.position.y, 3);
		Host.Frame(0.01f);
		Assert.Equal(7, ring.transform.position.y, 3);
	}

	[Fact]
	public void OnlyLayer8ReleasesAKinematicBody()
	{
		var body = Scene.Add("Crate", 0, 0);
		body.AddComponent<Rigidbody>().isKinematic = true;
		body.AddComponent<BeginKine>();
		Scene.Load();
		// A collider on the default layer leaves the body kinematic; only a collider on layer 8
		// releases it.
		body.SendMessage("OnCollisionEnter", new Collision { gameObject = Scene.Add("Wall", 0, 0) });
		Assert.True(body.GetComponent<Rigidbody>().isKinematic);
		var ground = Scene.Add("Ground", 0, 0);
		ground.layer = 8;
		body.SendMessage("OnCollisionEnter", new Collision { gameObject = ground });
		Assert.False(body.GetComponent<Rigidbody>().isKinematic);
	}

	static Transform Camera(Quaternion rotation)
	{
		// The camera sits away from the board at (5, 5), so the board's rotation cannot match by
		// position alone.
		var camera = Scene.Add("Main Camera", 5, 5);
		camera.AddComponent<Camera>();
		camera.transform.rotation = rotation;
		return camera.transform;
	}

	[Fact]
	public void BillBoardTakesTheCameraRotation()
	{
		Transform camera = Camera(Quaternion.AngleAxis(30, Vector3.up));
		var board = Scene.Add("Board", 0, 0);
		board.AddComponent<BillBoard>();
		Scene.Load();
		Host.Frame(0.1f);
		Assert.Equal(camera.rotation, board.transform.rotation);
	}

	[Fact]
	public void BillboardLookLiesParallelToTheViewPlane()
	{
		Transform camera = Camera(Quaternion.AngleAxis(30, Vector3.up) * Quaternion.AngleAxis(20, Vector3.right));
		var board = Scene.Add("Board", 0, 0);
		board.AddComponent<BillboardLook>();
		Scene.Load();
		Host.Frame(0.1f);
		// Matching forward and up axes mean the board lies parallel to the camera's view plane,
		// tilt included.
		Assert.True(camera.rotation * Vector3.forward == board.transform.rotation * Vector3.forward);
		Assert.True(camera.rotation * Vector3.up == board.transform.rotation * Vector3.up);
	}

	[Fact]
	public void BillboardOneShowsMeshBillboardOrNeither()
	{
		var one = Scene.Add("Tree", 0, 0).AddComponent<BillboardOne>();
		one.theMesh = Scene.Add("Mesh", 0, 0, one.gameObject);
		one.theBB = Scene.Add("BB", 0, 0, one.gameObject);
		Scene.Load();
		one.SetMESH();
		Assert.True(one.theMesh.activeSelf && !one.theBB.activeSelf);
		one.SetBB();
		Assert.True(!one.theMesh.activeSelf && one.theBB.activeSelf);
		one.SetNO();
		Assert.True(!one.theMesh.activeSelf && !one.theBB.activeSelf);
	}

	[Fact]
	public void GenerateMapButtonWritesARedCrossAtEachMission()
	{
		// Pointing dataPath at a temp folder makes the map land in temp/minimap/Minimap.png.
		Application.dataPath = Path.Combine(Path.GetTempPath(), "minimap", "Assets");
		Directory.CreateDirectory(Application.dataPath);
		Scene.Map();
		Host.Click(50, 25);
		Host.Frame(0.05f);
		byte[] png = File.ReadAllBytes(Application.dataPath + "/../Minimap.png");
		var pixels = new MemoryStream();
		// This slice assumes a single IDAT chunk. It drops the 8-byte signature, the 25-byte IHDR
		// and the IDAT length and type (41 bytes), and the IDAT CRC plus the 12-byte IEND (16
		// bytes), leaving only the zlib stream to inflate.
		new ZLibStream(new MemoryStream(png, 41, png.Length - 41 - 16), CompressionMode.Decompress).CopyTo(pixels);
		// The mission at the origin is the pixel (256, 256): PNG row 255, after each row's filter byte.
		Func<int, int, byte[]> at = (x, y) => pixels.ToArray()[((511 - y) * 2049 + 1 + 4 * x)..((511 - y) * 2049 + 5 + 4 * x)];
		Assert.Equal(new byte[] { 255, 0, 0, 255 }, at(256, 256));
		Assert.Equal(new byte[] { 255, 0, 0, 255 }, at(256, 257));
		// Two pixels to the right is still clear, which bounds the cross's width.
		Assert.Equal(new byte[] { 0, 0, 0, 0 }, at(258, 256));
	}

	[Fact]
	public void SetCurveLinearSetsEachTangentToTheSlope()
	{
		var curve = new AnimationCurve();
		curve.AddKey(new Keyframe { time = 0, value = 0 });
		curve.AddKey(new Keyframe { time = 2, value = 4 });
		curve.AddKey(new Keyframe { time = 3, value = 4 });
		// Segment slopes are (4-0)/(2-0) = 2 and (4-4)/(3-2) = 0. Each key takes the slope before
		// it as its in tangent and the slope after as its out tangent, and the open ends get 0.
		Keyframe[] keys = new animation_curve_math_class().set_curve_linear(curve).keys;
		Assert.Equal(new[] { 0f, 2f, 2f, 0f, 0f, 0f }, new[] { keys[0].inTangent, keys[0].outTangent, keys[1].inTangent,
			keys[1].outTangent, keys[2].inTangent, keys[2].outTangent });
	}

	[Fact]
	public void GiveWayStopsTheCarEightUnitsAside()
	{
		var car = Scene.Add("Car", 0, 0);
		var traffic = car.AddComponent<TrafficCar>();
		var ai = car.AddComponent<CarAIControlLighto>();
		var way = Scene.Add("GiveWay", 3, 3, car).AddComponent<giveWay>();
		way.trafficControl = traffic; way.aiControl = ai;
		Scene.Load();
		Host.Frame(0.1f);
		Assert.Equal(new Vector3(0, 0, 1), car.transform.position);
		// The collider sits on the give-way object itself, and SendMessage reaches only that
		// object's scripts.
		way.gameObject.SendMessage("OnTriggerEnter", way.gameObject.AddComponent<Collider>());
		// Twenty frames are 2 s, enough for the car to reach x 8 and stop; the give-way then
		// disables both drivers and removes itself.
		for (int i = 0; i < 20; i++) Host.Frame(0.1f);
		Assert.Equal(new Vector3(8, 0, 1), car.transform.position);
		Assert.False(traffic.enabled || ai.enabled);
		Assert.Null(way.gameObject.GetComponent<giveWay>());
	}
}
