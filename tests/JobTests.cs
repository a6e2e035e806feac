/*
 * Xunit tests that build levels through Program and check the outcome by object names, the Text,
 * the RCC camera mode, PlayerPrefs coins and static fields. The scene, the static fields such as
 * EndPoint.carBlasted and the in-memory coins carry over between tests, so coin checks read a
 * baseline first and a test that needs a clear flag sets it itself. Enter drops a trigger box with
 * a chosen tag onto a named object and runs one frame, so the host's trigger pass pairs it with
 * the boxes there.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class: the tests share the engine's static scene, so they run one at a time.
public class JobTests
{
	static GameObject Car => ActionPoint.carReference;
	static int Coins => PlayerPrefs.GetInt("Coins");
	/// <summary>
	/// Keeps the given order and drops names that Find misses, which includes inactive objects;
	/// with none shown it gives an empty string, e.g. only Stunt props active gives "Stunt props".
	/// </summary>
	static string Shown(params string[] names) => string.Join(", ", System.Array.FindAll(names, n => GameObject.Find(n) != null));

	static void Enter(string tag, string at)
	{
		var o = new GameObject(tag) { tag = tag };
		o.AddComponent<BoxCollider>().isTrigger = true;
		o.transform.position = GameObject.Find(at).transform.position;
		Host.Frame();
	}

	[Theory, InlineData(1), InlineData(2)]
	public void PersonGetsInAndHandsTheCarOver(int category)
	{
		Program.Run(category, "finish");
		Assert.Equal("Get in the car", GameObject.FindObjectOfType<Text>().text);
		Assert.Equal("Controller Buttons", Shown("insPanel", "Controller Buttons", "Mobile controls", "Main Camera", "Person"));
		Assert.True(GameObject.FindObjectOfType<policeSpawn>().nowCheck && Car.GetComponent<BoxCollider>().enabled
			&& GameObject.Find("Traffic car").GetComponent<RCC_CarControllerV3>().enabled);
		// The first child's first child is the Wreck's Frame, built kinematic; it must stay
		// kinematic only on the chase stage.
		Assert.Equal(category == 1, Car.transform.GetChild(0).GetChild(0).GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(category == 1, GameObject.Find("Body").GetComponent<BoxCollider>().isTrigger);
	}

	[Fact]
	public void OnlyTheCarEnterCheckerLetsThePersonIn()
	{
		Program.Build(1, "jump");
		GameObject.Find("carEnterChecker").name = "Door";
		// A 1 by 1 box at x -2 meets the checker but not the Body trigger, which spans x -1 to 1,
		// since 4 > 2 + 1.
		GameObject.Find("Person").transform.position = GameObject.Find("Door").transform.position;
		Host.Frame();
		Assert.Equal("insPanel, Main Camera", Shown("insPanel", "Controller Buttons", "Main Camera"));
	}

	[Theory, InlineData(0, "Chase props, Stunt props"), InlineData(1, "Chase props"), InlineData(2, "Stunt props")]
	public void StagePropsFollowTheCategory(int category, string shown)
	{
		Program.Build(category, "jump");
		Assert.Equal(shown, Shown("Chase props", "Stunt props"));
	}

	[Fact]
	public void FinishPaysAndWins() =>
		Assert.Equal($"level complete; coins {Coins + 100}; camera mode 1; police cars 0; car drivable True", Program.Run(1, "finish"));

	[Fact]
	public void FinishIgnoresOthersAndBlastedCars()
	{
		Program.Build(2, "finish");
		int coins = Coins;
		// An untagged visitor, then the Player with carBlasted already set, must leave coins and
		// camera mode unchanged.
		Enter("Untagged", "finish");
		EndPoint.carBlasted = true;
		Enter("Player", "finish");
		Assert.Equal((coins, 0), (Coins, GameObject.FindObjectOfType<RCC_Camera>().cameraMode));
	}

	[Fact]
	public void MineBlastsAndReportsTheLossOnce()
	{
		// Cleared first because FinishIgnoresOthersAndBlastedCars leaves it true.
		EndPoint.carBlasted = false;
		Assert.StartsWith("level failed", Program.Run(2, "mine"));
		Assert.True(EndPoint.carBlasted && Car.transform.GetChild(0).gameObject.activeSelf);
		// Reset so the check below shows that the repeat mine entry did not report the loss again.
		GameManager.Instance.GameStatus = "Playing";
		Enter("Untagged", "Car");
		Enter("Mine", "Car");
		Assert.Equal(5, Car.transform.childCount);
		Assert.Equal("Playing", GameManager.Instance.GameStatus);
	}

	[Theory, InlineData(1, "failed", 1), InlineData(2, "undecided", 0)]
	public void JumpStopsTheCarAndOnTheChaseStageBringsOnePoliceCarAndLoses(int category, string result, int police)
	{
		// Coins is read before Run, so the jump must pay nothing.
		Assert.Equal($"level {result}; coins {Coins}; camera mode 1; police cars {police}; car drivable False", Program.Run(category, "jump"));
		Assert.Equal(category == 1, Car.transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LevelResultPutsTheLossBeforeTheObjectives()
	{
		Program.Build(1, "jump");
		// One frame runs LevelManager.Start, which sets "Playing", before the status is changed by
		// hand.
		Host.Frame();
		var level = GameObject.FindObjectOfType<LevelManager>();
		string Check() { level.OnLevelCheck(); return Shown("Level complete", "Level failed"); }
		Assert.Equal("", Check());
		(level.Objectives, GameManager.Instance.GameStatus) = (0, "Loose");
		Assert.Equal("Level failed", Check());
	}

	[Theory, InlineData(true), InlineData(false)]
	public void JointPieceLeavesWhenItsBodyIsGone(bool joint)
	{
		Host.NewLevel();
		var parent = new GameObject("Car").transform;
		var piece = new GameObject("Piece");
		piece.transform.parent = parent;
		var body = new GameObject("Body").AddComponent<Rigidbody>();
		if (joint) piece.AddComponent<FixedJoint>().connectedBody = body;
		var check = piece.AddComponent<CheckingForce>();
		Host.Frame();
		Assert.Equal(joint, check.enabled);
		// Marks the body's object dead, so its Rigidbody equals null on the next frame.
		Object.Destroy(body.gameObject);
		Host.Frame();
		Assert.Equal((false, joint ? null : parent), (check.enabled, piece.transform.parent));
	}

	[Fact]
	public void PowerUpSpinsOneDegreeAFrame()
	{
		Host.NewLevel();
		var powerUp = new GameObject("Power up");
		powerUp.AddComponent<RotateObject>();
		Host.Frame();
		Host.Frame();
		Assert.Equal(2, powerUp.transform.eulerAngles.y);
	}
}
