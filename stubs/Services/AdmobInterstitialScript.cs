// Stand-in for the interstitial ad service: showing one only logs it.
using UnityEngine;

public class AdmobInterstitialScript : SingletonMonoBehaviour<AdmobInterstitialScript>
{
    public void Show()
    {
        Debug.Log("interstitial ad: shown");
    }
}
