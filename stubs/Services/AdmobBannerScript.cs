// Stand-in for the banner ad service: Show/Hide log and keep the visible flag (kept across scenes).
using UnityEngine;

public class AdmobBannerScript : SingletonMonoBehaviour<AdmobBannerScript>
{
    public bool visible;

    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(gameObject);
    }

    public void Show()
    {
        visible = true;
        Debug.Log("banner ad: shown");
    }

    public void Hide()
    {
        visible = false;
        Debug.Log("banner ad: hidden");
    }
}
