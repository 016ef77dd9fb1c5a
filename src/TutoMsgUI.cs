/*
 * Shows msg only the first time: when no value is stored under prefsStr, it stores "COMPLETE",
 * saves, and asks UImgr to show the message.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutoMsgUI : MonoBehaviour {

	public string prefsStr;
	public string msg;

	void Awake(){
		string str = PlayerPrefs.GetString (prefsStr);
		if (string.IsNullOrEmpty (str)) {
			PlayerPrefs.SetString (prefsStr, "COMPLETE");
			PlayerPrefs.Save ();

			SingletonMonoBehaviour<UImgr>.Instance.ShowEx (msg);
		}
	}
}
