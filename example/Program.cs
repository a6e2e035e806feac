// The start: the host's and the player's part in one level.
// Arguments: the stage category (1 chase, 2 stunt) and the ending (finish, mine or jump).
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args) => Console.WriteLine(Run(int.Parse(args[0]), args[1]));
	public static string Run(int category, string ending) => Play(Build(category, ending));

	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
	{
		var o = new GameObject(name) { tag = tag };
		o.transform.parent = parent?.transform;
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	static BoxCollider Box(GameObject o, float x, float z, bool trigger)
	{
		var box = o.AddComponent<BoxCollider>();
		box.size = new Vector3(x, 1, z);
		box.isTrigger = trigger;
		return box;
	}

	// Builds a level with the names and tags that the scripts look up; returns the car.
	public static GameObject Build(int category, string ending)
	{
		Host.NewLevel();
		StageSelection.stageCategory = category;
		var canvas = Make("Canvas");
		canvas.AddComponent<fadeInScript>();
		var police = canvas.AddComponent<policeSpawn>();
		police.policeCar = Make("Police car");
		police.ji = Make("Police spawn point");
		Make("Controller Buttons", canvas);
		Make("insPanel", canvas);
		Make("Mobile controls", canvas, "mobileControls");
		Make("Text", canvas, "myText").AddComponent<Text>();
		var level = Make("Game controller", null, "GameController").AddComponent<LevelManager>();
		(level.levelComplete = Make("Level complete", canvas)).SetActive(false);
		(level.levelFailed = Make("Level failed", canvas)).SetActive(false);
		Make("Main Camera", null, "MainCamera");
		Make("RCC Camera").AddComponent<RCC_Camera>();
		Make("Traffic car", null, "trafficCars").AddComponent<RCC_CarControllerV3>().enabled = false;
		var props = Make("Stage props");
		Make("Chase props", props);
		Make("Stunt props", props);
		props.AddComponent<CheckingStageLevel>();

		var car = Make("Car", null, "Player");
		var wreck = Make("Wreck", car);
		Make("Frame", wreck).AddComponent<Rigidbody>().isKinematic = true;
		wreck.SetActive(false);
		Box(Make("Body", car, "Body"), 2, 4, true);
		Box(Make("carEnterChecker", car, x: -2), 1, 2, true);
		Box(car, 2, 4, false).enabled = category != 1;
		car.AddComponent<RCC_CarControllerV3>();
		car.AddComponent<CheckForGround>();
		car.AddComponent<BombBlastCheck>().blastPrefab = Make("Blast");
		car.AddComponent<ActionPoint>();

		// The road ends early for a jump; a finish or a mine stands on it ahead of the car.
		Box(Make("Road", y: -1), 10, ending == "jump" ? 20 : 60, false);
		var goal = Make(ending, null, ending == "mine" ? "Mine" : "Untagged", z: 8);
		if (ending != "jump") Box(goal, 4, 1, true);
		if (ending == "finish") goal.AddComponent<EndPoint>();
		Box(Make("Person", x: -6), 1, 1, false).gameObject.AddComponent<thirdPerson>();
		return car;
	}

	// Walks the person into the car and presses the door button, then holds the throttle
	// until the level is decided or 20 game seconds have passed.
	static string Play(GameObject car)
	{
		var person = GameObject.Find("Person");
		var control = car.GetComponent<RCC_CarControllerV3>();
		var level = GameObject.FindObjectOfType<LevelManager>();
		for (int i = 0; i < 40; i++, Host.Frame()) person.transform.position += new Vector3(0.1f, 0, 0);
		person.GetComponent<thirdPerson>().openTheDoor();
		while (person.activeSelf) Host.Frame();
		bool Drivable() => control.enabled && control.canControl;
		string Result() => level.levelComplete.activeSelf ? "complete" : level.levelFailed.activeSelf ? "failed" : "undecided";
		for (; Result() == "undecided" && Time.time < 20; Host.Frame())
			if (Drivable()) car.transform.position += new Vector3(0, 0, 0.2f);
		return $"level {Result()}; coins {PlayerPrefs.GetInt("Coins")}; camera mode {GameObject.FindObjectOfType<RCC_Camera>().cameraMode}; " +
			$"police cars {GameObject.FindObjectOfType<policeSpawn>().ji.transform.childCount}; car drivable {Drivable()}";
	}
}
