using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// First-run help panel of the main scene (MainUI shows it while TUTO_MAIN is empty); closing it
/// stores TUTO_MAIN so it stays closed for good.
/// </summary>
public class HowToUIButtonExplain : MonoBehaviour {

	public Button closeBtn = null;

	void Awake(){
		closeBtn.onClick.AddListener (() => { OnClose (); });
	}

	void OnClose(){
		SingletonMonoBehaviour<AudioMgr>.Instance.OnButtonClicked ();
		PlayerPrefs.SetString ("TUTO_MAIN", "COMPLETE");
		PlayerPrefs.Save ();
		gameObject.SetActive (false);
	}
}
