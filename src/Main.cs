/*
 * App-wide entry object that survives scene loads, keeps the screen awake and drives SceneMgr
 * every frame once OnStart has created it. LoadMain runs the one-time data setup, guarded by
 * isLoaded, in a fixed order. LoadingScene records the target scene in GameOption and opens the
 * "loading" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public enum SceneType
{
    TITLE,
    GAMEMAIN,
    COUNT,
}

public class Main : SingletonMonoBehaviour<Main> {

    private SceneMgr scenemgr;
    private static Main main;

    private bool isLoaded;

	void Awake() {
        main = SingletonMonoBehaviour<Main>.Instance;
        DontDestroyOnLoad(this);
    }

    void OnApplicationQuit()
    {
        // On quit, stores a completion marker under the "HT_INGAME" key.
        PlayerPrefs.SetString("HT_INGAME", "COMPLETE");
        PlayerPrefs.Save();
    }
	
    // Use this for initialization
	void Start () {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

	// Update is called once per frame
	void Update () {
        // scenemgr stays null until OnStart, so Update does nothing before that.
        if(null != scenemgr)
        {
            scenemgr.Update();
        }
	}

    public void ChangeScene(SceneType type)
    {
        scenemgr.ChangeScene(type);
    }

    public void OnStart()
    {
        scenemgr = new SceneMgr();
        scenemgr.Initialize();
        LoadingScene("main");
    }

    public void LoadMain()
    {
        if(isLoaded)
        {
            return;
        }
        isLoaded = true;

        Singleton<ScriptMgr>.Instance.LoadMain();
        InAppPurchaser.Instance.InitializePurchasing();
        // DataInit runs before the managers' Init calls, so a first-run PlayerPrefs.DeleteAll
        // happens before they start.
        DataInit();
        GameOption.Instance.Init();
        Singleton<QuestMgr>.Instance.Init();
        Singleton<PotionMgr>.Instance.Init();
        Singleton<UpgradeMgr>.Instance.Init();
        Singleton<InvenMgr>.Instance.Init();

        string regist = PlayerPrefs.GetString("REGIST");
        bool isRegist = !string.IsNullOrEmpty(regist);

        // The database refresh runs only when the "REGIST" key holds a non-empty value.
        if(isRegist)
        {
            UpdateDB.Instance.RefreshDB();
        }
    }


    private void DataInit()
    {
        string first = PlayerPrefs.GetString("FIRST");

        // A missing "FIRST" key means a first launch: all prefs are wiped and the starting unlocks
        // are seeded.
        if (string.IsNullOrEmpty(first))
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetString("FIRST", "COMPLETE");
            PlayerPrefs.SetString("SKILL_UN_LOCK1", "GET");
            PlayerPrefs.SetString("STAGE_CLEARSELECT" + 0 + "STAGE" + -1, "CLEAR");
            PlayerPrefs.SetString("SKIN_GET" + 0, "GET");
        }

        //backgrund
        PlayerPrefs.SetString("BACK_GROUND_BUYED" + 0, "BUYED");
        // Background 0 is marked as bought on every launch, not only the first, before the prefs
        // are saved.
        PlayerPrefs.Save();
    }

    public void LoadingScene(string load)
    {
        GameOption.Instance.SetLoad(load);
        UnityEngine.SceneManagement.SceneManager.LoadScene("loading");
    }

    public void MainScene()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("main");
    }
}
