/*
 * On the first Player entry while carBlasted is false, awards 100 saved coins, switches the
 * camera, and a second later lowers the LevelManager's objectives and rechecks the level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EndPoint : MonoBehaviour {

    RCC_Camera carCameraScript;
    /// <summary>
    /// Static, so every EndPoint shares it, and each one's Start resets it.
    /// </summary>
    public static bool carBlasted;
    bool finished;

    void Start()
    {
        carBlasted = false;
        carCameraScript = FindObjectOfType<RCC_Camera>();
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player") && !carBlasted && !finished)
        {
            // Set first so later entries award nothing.
            finished = true;
            Debug.Log(col.gameObject.name);
            
            // A missing key reads as 0, so the first award stores 100.
            PlayerPrefs.SetInt("Coins",  (PlayerPrefs.GetInt("Coins") + 100));
            carCameraScript.ChangeCamera();
            StartCoroutine(WaitForFinish());
        }
    }

    IEnumerator WaitForFinish()
    {
        yield return new WaitForSeconds(1);

        GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelManager>().Objectives--;
        GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelManager>().OnLevelCheck();
    }
}
