// Stand-in for the rewarded-video ad service: the ad "plays" at once and completes, or fails when
// env KICK_ADS_FAIL=1 or a test sets UnityAdsRewarded.fail.
using System;
using UnityEngine;

public class UnityAdsRewarded : SingletonMonoBehaviour<UnityAdsRewarded>
{
    public static bool fail = Environment.GetEnvironmentVariable("KICK_ADS_FAIL") == "1";

    public void OnShowAds(Action done, Action failed)
    {
        Debug.Log("rewarded ad: " + (fail ? "failed" : "completed"));
        if (fail)
        {
            failed();
            return;
        }
        done();
    }
}
