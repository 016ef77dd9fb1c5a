using UnityEngine;

/// <summary>
/// Background music (Resources "Sound/bgm", looping) and effect sounds. The on/off switch and both volumes are kept in PlayerPrefs;
/// while sound is off both sources are muted and no effect is played.
/// </summary>
public class AudioMgr : SingletonMonoBehaviour<AudioMgr> {

	public AudioSource bgAudio = null;
	public AudioSource effectAudio = null;

	bool isOn = true;

	protected override void Awake(){
		base.Awake ();
		bgAudio = gameObject.AddComponent<AudioSource> ();
		effectAudio = gameObject.AddComponent<AudioSource> ();

		isOn = PlayerPrefs.GetInt ("AUDIO_ON", 1) == 1;
		bgAudio.volume = PlayerPrefs.GetFloat ("BG_VOLUME", 1f);
		effectAudio.volume = PlayerPrefs.GetFloat ("EFF_VOLUME", 1f);
		Mute ();

		bgAudio.clip = Resources.Load<AudioClip> ("Sound/bgm");
		bgAudio.loop = true;
		bgAudio.Play ();
	}

	public bool IsAudioOn(){
		return isOn;
	}

	public void ActiveAudio(){
		isOn = !isOn;
		PlayerPrefs.SetInt ("AUDIO_ON", isOn ? 1 : 0);
		PlayerPrefs.Save ();
		Mute ();
	}

	void Mute(){
		bgAudio.mute = !isOn;
		effectAudio.mute = !isOn;
	}

	public void OnButtonClicked(){
		EffectPlay ("button");
	}

	public void OnDamaged(){
		EffectPlay ("damage");
	}

	/// <summary>
	/// Plays Resources "Sound/name" once.
	/// </summary>
	public void EffectPlay(string name){
		if (isOn)
			effectAudio.PlayOneShot (Resources.Load<AudioClip> ("Sound/" + name));
	}

	public void SetBGVolume(float volume){
		bgAudio.volume = volume;
		PlayerPrefs.SetFloat ("BG_VOLUME", volume);
		PlayerPrefs.Save ();
	}

	public void SetEffVolume(float volume){
		effectAudio.volume = volume;
		PlayerPrefs.SetFloat ("EFF_VOLUME", volume);
		PlayerPrefs.Save ();
	}
}
