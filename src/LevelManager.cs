/*
 * Shows levelFailed when GameManager.Instance.GameStatus is "Loose", otherwise levelComplete once
 * Objectives is zero or less; Start resets the status to "Playing".
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
	public int Objectives = 1;
	public GameObject levelComplete;
	public GameObject levelFailed;

	void Start()
	{
		// Each level starts with a fresh status.
		GameManager.Instance.GameStatus = "Playing";
	}

	public void OnLevelCheck()
	{
		if (GameManager.Instance.GameStatus == "Loose")
			levelFailed.SetActive(true);
		else if (Objectives <= 0)
			levelComplete.SetActive(true);
	}
}
