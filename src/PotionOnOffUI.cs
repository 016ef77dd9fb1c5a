/*
 * Toggle for automatic potion use. It mirrors PotionMgr's auto flag in its own isOn, shows
 * images[0] when on and images[1] when off, and clicks every potion button as soon as it is
 * switched on.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PotionOnOffUI : MonoBehaviour
{
    private Button btn = null;
    private bool isOn = false;
    public Image[] images = null;

    private void Awake()
    {
        btn = GetComponent<Button>();
        btn.onClick.AddListener(() => OnClicked());

        isOn = Singleton<PotionMgr>.Instance.IsAuto();
        Active();
    }

    private void Active()
    {
        // Needs at least two images. All of them are hidden first so that only the chosen one
        // shows.
        Array.ForEach(images, i => i.enabled = false);
        if (isOn)
            images[0].enabled = true;
        else
            images[1].enabled = true;
    }

    private void OnClicked()
    {
        // isOn and PotionMgr's flag are flipped separately, so they match only because Awake
        // copied one from the other.
        isOn =  isOn == false;

        SingletonMonoBehaviour<AudioMgr>.Instance.OnButtonClicked();

        Singleton<PotionMgr>.Instance.ActiveAuto();
        Active();

        if (isOn)
            SingletonMonoBehaviour<PotionMgrUI>.Instance.OnAuto();
    }
}
