/*
 * Binds a Slider to the background music volume: it starts at the current bgAudio volume and
 * forwards every change to AudioMgr.SetBGVolume.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetBGVolumeUI : MonoBehaviour 
{
    Slider slider;

    void Awake() 
    {
        slider = GetComponent<Slider>();
        // The value is set before the listener is added, so loading the current volume does not
        // call SetBGVolume.
        slider.value = SingletonMonoBehaviour<AudioMgr>.Instance.bgAudio.volume;
        slider.onValueChanged.AddListener( (f) => {
            OnChanged(f);
        });
    }

    void OnChanged( float f )
    {
        SingletonMonoBehaviour<AudioMgr>.Instance.SetBGVolume(f);
    }
}
