/*
 * Registers a player nickname in two server steps. On click, the text is checked locally for
 * length and banned substrings and then posted to a duplicate-check endpoint. Only if that reply
 * has error 0 and isalready 0 are the login id and nick posted to the account endpoint. On success
 * the nick and a completion flag are saved to PlayerPrefs and the panel hides itself. isChecking
 * blocks further clicks while a request runs and is cleared on each failure path.
 */
using System.Collections;
using System.Collections.Generic;
using Boomlagoon.JSON;
using UnityEngine;
using UnityEngine.UI;

public class IdAccountUI : MonoBehaviour
{
    public Button btn;
    public Text nameStr;
    string url = "http://game-server.example/kicker/account.php";
    string checkurl = "http://game-server.example/kicker/checkgameid.php";
    /// <summary>
    /// The limit counts string characters, so a 10-character name passes and an 11-character one
    /// fails.
    /// </summary>
    int maxIdLength = 10;
    bool isChecking;
    List<string> bannedWords = new List<string>();

    void Awake()
    {
        btn.onClick.AddListener(() => OnClicked());

        bannedWords.Add("섹");
        bannedWords.Add("좆");
        bannedWords.Add("운영자");
        bannedWords.Add("보지");
        bannedWords.Add("자지");
        bannedWords.Add("장애인");
        bannedWords.Add("병신");
        bannedWords.Add("&");
        // The space entry rejects any nickname containing a space, just as the ampersand entry
        // rejects any containing &.
        bannedWords.Add(" ");
    }
    void OnClicked()
    {
        if (isChecking)
        {
            return;
        }
        if (!CheckId())
        {
            SingletonMonoBehaviour<UImgr>.Instance.ShowEx("잘못된 아이디입니다");
            return;
        }
        // The flag is set before the coroutine starts. Only a failure path clears it; on success
        // the panel is hidden with the flag still set.
        isChecking = true;
        StartCoroutine("StartCheckGameID");
    }
    bool CheckId()
    {
        string str = nameStr.text;
        if (string.IsNullOrEmpty(str)) return false;
        if (str.Length > maxIdLength) return false;
        for (int i = 0; i < bannedWords.Count; i++)
        {
            if (str.Contains(bannedWords[i]))
            {
                return false;
            }
        }

        return true;
    }
    IEnumerator StartCheckGameID()
    {
        WWWForm form = new WWWForm();
        form.AddField("nick", nameStr.text);

        WWW www = new WWW(checkurl, form);
        yield return www;
        Debug.Log(www.text);
        JSONObject json = JSONObject.Parse(www.text);
        if (json != null)
        {
            double error = json.GetNumber("error");
            // Any nonzero error is treated as a failed check and only unlocks the button, with no
            // message shown.
            if (error == 0)
            {
                int isalready = (int)json.GetNumber("isalready");
                if (isalready > 0)
                {
                    SingletonMonoBehaviour<UImgr>.Instance.ShowEx("중복된 아이디입니다");
                    isChecking = false;
                }
                else
                {
                    // The account request is chained from inside this coroutine, so isChecking
                    // stays set across both requests.
                    StartCoroutine("StartAccountDB");
                }
            }
            else
            {
                Debug.Log(www.error);
                isChecking = false;
            }
        }
        else
        {
            Debug.Log(www.error);
            isChecking = false;
        }
    }
    IEnumerator StartAccountDB()
    {
        WWWForm form = new WWWForm();
        string id = SingletonMonoBehaviour<GSGSLoginMgr>.Instance.GetNameGPGS();
        form.AddField("id", id);
        form.AddField("nick", nameStr.text);

        WWW www = new WWW(url, form);
        yield return www;
        JSONObject json = JSONObject.Parse(www.text);
        if (json != null)
        {
            double error = json.GetNumber("error");
            if (error == 0)
            {
                Debug.Log("new account");
                PlayerPrefs.SetString("NICK", nameStr.text);
                PlayerPrefs.SetString("REGIST", "COMPLETE");
                PlayerPrefs.Save();
                SingletonMonoBehaviour<UImgr>.Instance.ShowEx("등록되었습니다", Color.white);
                gameObject.SetActive(false);
            }
            else
            {
                Debug.Log(www.error);
                isChecking = false;
            }
        }
        else
        {
            SingletonMonoBehaviour<UImgr>.Instance.ShowEx("DB 등록에 실패하였습니다");
            isChecking = false;
        }
    }
}
