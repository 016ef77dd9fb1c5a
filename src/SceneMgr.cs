using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Made by Main.OnStart and ticked from Main.Update. Each time the "loading" scene becomes active it
/// loads the data, managers and pools once, then opens the scene GameOption.SetLoad named.
/// </summary>
public class SceneMgr {

	/// <summary>
	/// Set while the current "loading" scene has been handled; cleared by any other scene.
	/// </summary>
	bool isLoading;

	public void Initialize(){
		isLoading = false;
	}

	public void Update(){
		if (SceneManager.GetActiveScene ().name != "loading") {
			isLoading = false;
			return;
		}

		if (isLoading)
			return;
		isLoading = true;

		SingletonMonoBehaviour<Main>.Instance.LoadMain ();

		ObjectPoolMgr pool = SingletonMonoBehaviour<ObjectPoolMgr>.Instance;
		pool.PreloadIngame ();
		// PreloadWindowBuff adds pool 0 on every call, so it runs only while that pool is missing.
		if (!pool.windowBuffList.ContainsKey (0))
			pool.PreloadWindowBuff ();

		Singleton<ScriptMgr>.Instance.LoadIngame ();

		SceneManager.LoadScene (SingletonMonoBehaviour<GameOption>.Instance.GetLoad ());
	}

	public void ChangeScene(SceneType type){
		switch (type) {
		case SceneType.TITLE:
			SceneManager.LoadScene ("intro");
			break;
		case SceneType.GAMEMAIN:
			SingletonMonoBehaviour<Main>.Instance.LoadingScene ("main");
			break;
		}
	}
}
