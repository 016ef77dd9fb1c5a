using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sound toggle button: Awake reads the current state from AudioMgr, images[0] is shown when on and
/// images[1] when off, and a click flips the state and toggles the audio.
/// </summary>
public class SoundOnOffUI : MonoBehaviour
{
    Button btn;
    bool isOn;
    public Image [] images;

    void Awake() 
    {
        btn = GetComponent<Button>();
        btn.onClick.AddListener(OnClicked);
        isOn = SingletonMonoBehaviour<AudioMgr>.Instance.IsAudioOn();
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
        // ActiveAudio receives no state, so the icon follows the local flag that was read from
        // IsAudioOn at Awake.
        SingletonMonoBehaviour<AudioMgr>.Instance.ActiveAudio();
        Active();
    }
}
