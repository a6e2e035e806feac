/*
 * Each physics step casts a 1.5-unit ray along the object's local down. The first time that ray
 * hits nothing, it switches the RCC camera and slows time to 0.4, then starts a coroutine chosen
 * by StageSelection.stageCategory. Category 1 later disables the car, sets activatePolice and
 * reports a loss; category 2 only disables the car.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CheckForGround : MonoBehaviour
{
    RCC_Camera carCameraScript;
    public GameObject policeCar;
    public GameObject policeSpawn;
    public bool activatePolice;
    public bool check;
    bool firstTime = true;

    // Start is called before the first frame update
    void Start()
    {
        carCameraScript = FindObjectOfType<RCC_Camera>();
    }

    private void FixedUpdate()
    {
        Vector3 downSide = transform.TransformDirection(Vector3.down);
        if (!Physics.Raycast(transform.position, downSide, 1.5f))
        {
            // This class never clears check, so the airborne reaction runs once.
            if (!check)
            {
                check = true;
                Debug.Log("here");
                if (firstTime)
                {
                    firstTime = false;
                    carCameraScript.ChangeCamera();
                }

                // For categories other than 1 and 2, the time scale stays unchanged.
                if (StageSelection.stageCategory == 2)
                {
                    Time.timeScale = 0.4f;
                    StartCoroutine(StopSlowMotionOnly());
                }
                else if (StageSelection.stageCategory == 1)
                {
                    Time.timeScale = 0.4f;
                    StartCoroutine(StopSlowMotion());
                }
            }
        }
    }

    IEnumerator StopSlowMotion()
    {
        EndPoint.carBlasted = true;
        // WaitForSeconds counts scaled time, so at a 0.4 scale this 2.5 s wait lasts about 6.25
        // real seconds.
        yield return new WaitForSeconds(2.5f);
        ActionPoint.carReference.transform.GetChild(0).gameObject.SetActive(true);
        ActionPoint.carReference.GetComponent<RCC_CarControllerV3>().canControl = false;
        ActionPoint.carReference.GetComponent<RCC_CarControllerV3>().enabled = false;
        Time.timeScale = 1f;
        activatePolice = true;

        // The scale is back to 1 here, so the loss comes 5.5 s later.
        yield return new WaitForSeconds(5.5f);
        GameManager.Instance.GameStatus = "Loose";
        GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelManager>().OnLevelCheck();
    }

    IEnumerator StopSlowMotionOnly()
    {
        yield return new WaitForSeconds(2.5f);
        ActionPoint.carReference.GetComponent<RCC_CarControllerV3>().canControl = false;
        ActionPoint.carReference.GetComponent<RCC_CarControllerV3>().enabled = false;
        Time.timeScale = 1f;
    }
}
