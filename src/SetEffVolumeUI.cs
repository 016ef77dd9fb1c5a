/*
 * Binds a Slider to the effect volume: it starts at the current effectAudio volume and forwards
 * every change to AudioMgr.SetEffVolume.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetEffVolumeUI : MonoBehaviour 
{
    Slider slider;

    void Awake() 
    {
        slider = GetComponent<Slider>();
        // The value is set before the listener is added, so loading the current volume does not
        // call SetEffVolume.
        slider.value = SingletonMonoBehaviour<AudioMgr>.Instance.effectAudio.volume;
        slider.onValueChanged.AddListener( (f) => {
            OnChanged(f);
        });
    }

    void OnChanged( float f )
    {
        SingletonMonoBehaviour<AudioMgr>.Instance.SetEffVolume(f);
    }
}
