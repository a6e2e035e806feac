/*
 * Moves the player from walking to driving: Start caches scene objects and hides the driving
 * buttons, entering the car's trigger swaps the control sets and camera, and openTheDoor starts a
 * timed chain of closeTheDoor then hidePerson that removes the walker and starts traffic and
 * police checks.
 */
using UnityEngine;
using UnityEngine.UI;

public class thirdPerson : MonoBehaviour {
	

	public GameObject mobControl;


	public GameObject carControls;
	public GameObject my_panel;
	public GameObject fadePanel;
	public Text my_Text;
	public bool openDoor;
	public bool openDoorCheck;
	public bool closeDoor;
	public bool closeDoorCheck;
	public GameObject[] trafficCars;

	// Use this for initialization
	void Start () {
		trafficCars = GameObject.FindGameObjectsWithTag ("trafficCars");		

		carControls = GameObject.FindGameObjectWithTag ("mobileControls");

		openDoorCheck = true;
		closeDoorCheck = true;
		// GameObject.Find only sees active objects, so the buttons are found and kept in this
		// field before they are hidden.
		mobControl = GameObject.Find ("Controller Buttons");
		mobControl.SetActive (false);
		my_panel = GameObject.Find ("insPanel");	

		my_Text = GameObject.FindGameObjectWithTag ("myText").GetComponent<Text>();
		my_Text.text = "Get in the car";
	}
	
	// Update is called once per frame
	void Update () {
		// Each check flag starts true and is cleared once, so each of these branches runs at most
		// once.
		if(openDoor && openDoorCheck)
		{
			openDoorCheck = false;
		}

		if(closeDoor && closeDoorCheck)
		{
			closeDoorCheck = false;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name == "carEnterChecker")
		{
			my_panel.SetActive (false);
			Debug.Log ("Enter in the car");

			mobControl.SetActive(true);
			carControls.SetActive(false);
			GameObject.FindGameObjectWithTag("MainCamera").SetActive(false);
        }
	}

	public void disable1()
	{
	}


	public void openTheDoor()
	{
		openDoor = true;
		// Invoke takes the method name as a string, so renaming closeTheDoor or hidePerson
		// silently breaks the chain; from openTheDoor to hidePerson takes 3 seconds.
		Invoke ("closeTheDoor", 2f);
	}

	public void closeTheDoor()
	{
		closeDoor = true;
		Invoke ("hidePerson", 1f);
	}

	public void hidePerson()
	{
		this.gameObject.SetActive (false);

		foreach (GameObject c in this.trafficCars) {
			c.GetComponent<RCC_CarControllerV3>().enabled = true;
		}
		
		// Lets policeSpawn start watching the player's activatePolice flag.
		GameObject.Find ("Canvas").GetComponent<policeSpawn> ().nowCheck = true;
		// Category 1 enables the player's box collider; category 2 instead makes the body's
		// rigidbody non-kinematic and its collider solid.
		if(StageSelection.stageCategory == 1){
			GameObject.FindGameObjectWithTag("Player").GetComponent<BoxCollider>().enabled = true;
		}
		if(StageSelection.stageCategory == 2){
			GameObject.FindGameObjectWithTag("Body").transform.root.GetChild(0).GetChild(0).GetComponent<Rigidbody>().isKinematic = false;
			GameObject.FindGameObjectWithTag("Body").GetComponent<BoxCollider>().isTrigger = false;

		}
	}
}
