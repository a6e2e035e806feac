using UnityEngine;

// On the player's car, which sets itself as carReference when it starts.
public class ActionPoint : MonoBehaviour
{
	public static GameObject carReference;

	void Start()
	{
		carReference = gameObject;
	}
}
