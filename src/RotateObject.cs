using UnityEngine;

/// <summary>
/// Adds one degree per frame, so spin speed follows frame rate.
/// </summary>
public class RotateObject : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		
		//Rotate Objects with Power Ups
    gameObject.transform.eulerAngles = gameObject.transform.eulerAngles + new Vector3(0, 1, 0);
	}
}
