/*
 * Each time the object is enabled, it shows the first child for stage category 1 or the second for
 * category 2 and hides the other; other categories leave both unchanged.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Object = UnityEngine.Object;

public class CheckingStageLevel : MonoBehaviour
{
    void Awake()
    {
    }

    void OnEnable()
    {
        if (StageSelection.stageCategory == 1)
        {
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(false);
        }
        else if (StageSelection.stageCategory == 2)
        {
            transform.GetChild(1).gameObject.SetActive(true);
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
