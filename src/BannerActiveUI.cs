/*
 * Shows the AdMob banner while this object is enabled and hides it whenever the object is
 * disabled.
 */
using UnityEngine;

public class BannerActiveUI : MonoBehaviour 
{
    void OnEnable() 
    {
        SingletonMonoBehaviour<AdmobBannerScript>.Instance.Show();
    }

    void OnDisable()
    {
        SingletonMonoBehaviour<AdmobBannerScript>.Instance.Hide();
    }
}
