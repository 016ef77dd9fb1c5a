/*
 * Wires the attached Button to the AudioMgr singleton's sound toggle, and keeps the off image
 * visible whenever audio is off, both on enable and after each click.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioUI : MonoBehaviour {

	Button btn = null;

	public Image off = null;

	void Awake(){
		btn = GetComponent<Button> ();
		btn.onClick.AddListener (()=>{OnClicked();});
	}

	void OnEnable(){
		off.enabled = !SingletonMonoBehaviour<AudioMgr>.Instance.IsAudioOn ();
	}

	void OnClicked()
	{
		SingletonMonoBehaviour<AudioMgr>.Instance.OnButtonClicked ();
		SingletonMonoBehaviour<AudioMgr>.Instance.ActiveAudio ();
		// This reads the state after ActiveAudio has run, so the icon shows the state that was
		// just switched to.
		off.enabled = !SingletonMonoBehaviour<AudioMgr>.Instance.IsAudioOn ();
	}
}
