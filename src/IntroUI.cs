/*
 * Starts the game from the intro only once. It fades out and then calls Main.OnStart, and repeated
 * taps are ignored.
 */
using UnityEngine;

public class IntroUI : SingletonMonoBehaviour<IntroUI> {

	public SceneFadeInOut fade = null;

	bool isClicked = false;

	public void OnStart(){
		if (isClicked) {
			return;
		}

		isClicked = true;

		fade.FadeOut (() => {
			SingletonMonoBehaviour<Main>.Instance.OnStart ();
		}, 1f);
	}
}
