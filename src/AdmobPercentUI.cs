/*
 * Each click rolls Util.Rand with the rand field, and an AdMob interstitial ad is shown only when
 * that roll succeeds.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdmobPercentUI : MonoBehaviour
{
    public float rand;
    Button btn;

    void Awake() 
    {
        btn = GetComponent<Button>();
        btn.onClick.AddListener(OnClicked);
    }

    public void OnClicked()
    {
        if( Util.Rand( rand ) )
        {
            SingletonMonoBehaviour<AdmobInterstitialScript>.Instance.Show();
        }
    }
}
