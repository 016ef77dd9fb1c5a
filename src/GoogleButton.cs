using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Button handlers for Google Play services.
/// </summary>
public class GoogleButton : MonoBehaviour
{
    // Event functions

    /// <summary>
    /// When "Show Leaderboard" button is clicked, play the click sound and open the leaderboard UI.
    /// </summary>
    public void OpenLeaderboard()
    {
        SingletonMonoBehaviour<AudioMgr>.Instance.OnButtonClicked();
#if !UNITY_EDITOR
        Social.ShowLeaderboardUI();
#endif
    }

    /// <summary>
    /// When "Show Achievements" button is clicked, play the click sound and open the achievements UI.
    /// </summary>
    public void OpenAchievement()
    {
        SingletonMonoBehaviour<AudioMgr>.Instance.OnButtonClicked();
#if !UNITY_EDITOR
        Social.ShowAchievementsUI();
#endif

    }

    /// <summary>
    /// When game is quitted, save the player preferences and call Quit().
    /// </summary>
    public void OnApplicationQuit()
    {
        PlayerPrefs.Save();
        Application.Quit();
    }

    public void SaveToCloud()
    {
        SingletonMonoBehaviour<GSGSLoginMgr>.Instance.SaveToCloud();
    }

    public void LoadFromCloud()
    {
        SingletonMonoBehaviour<GSGSLoginMgr>.Instance.LoadFromCloud();
    }
}
