/*
 * When a collider tagged "Mine" enters this trigger, it flags the car as blasted, spawns the blast
 * effect as a child here and shows the first child.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Object = UnityEngine.Object;

public class BombBlastCheck : MonoBehaviour
{
    public GameObject blastPrefab;
    bool firstTime = true;

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Mine"))
        {
            EndPoint.carBlasted = true;
            Instantiate(blastPrefab, transform);
            transform.GetChild(0).gameObject.SetActive(true);

            // Later mine hits still spawn blasts, but the loss is reported only once.
            if (firstTime)
            {
                firstTime = false;
                GameManager.Instance.GameStatus = "Loose";
                GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelManager>().OnLevelCheck();
            }
        }
    }
    
}
