using UnityEngine;

public class policeSpawn : MonoBehaviour {
	

	public GameObject policeCar;
	public GameObject ji;
	public bool check;
	public bool nowCheck;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(nowCheck){
			if(GameObject.FindGameObjectWithTag("Player").GetComponent<CheckForGround>().activatePolice)
			{
				// Latch: after the first spawn, later frames spawn nothing unless check is
				// cleared.
				if(check == false)
				{
					check = true;
					Instantiate(policeCar, ji.transform);
				}
			}
			
		}
	}

}
