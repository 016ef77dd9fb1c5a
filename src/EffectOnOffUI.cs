/*
 * Toggle button for effects: Awake reads the saved state from GameOption, images[0] is shown when
 * on and images[1] when off, and a click flips the state and reports it back.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class EffectOnOffUI : MonoBehaviour
{
    Button btn;
    bool isOn;
    public Image [] images;

    void Awake() 
    {
        btn = GetComponent<Button>();
        btn.onClick.AddListener(OnClicked);
        isOn = SingletonMonoBehaviour<GameOption>.Instance.IsEffOn();
        Active();
    }

    void Active()
    {
        // Every image is hidden first, so only the one matching the state stays visible.
        Array.ForEach( images, (i) =>
        {
            i.enabled = false;
        });
        if (isOn) images[0].enabled = true;
        else images[1].enabled = true;   
    }

    void OnClicked()
    {
        isOn = !isOn;
        SingletonMonoBehaviour<AudioMgr>.Instance.OnButtonClicked();
        SingletonMonoBehaviour<GameOption>.Instance.ActiveEff(isOn);
        Active();
    }
}
