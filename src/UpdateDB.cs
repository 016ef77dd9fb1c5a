/*
 * Persistent singleton that posts player progress to the server. RefreshDB snapshots currProj,
 * maxProj and the equipped item levels, then posts them with the login id. RefreshScore posts a
 * score with the login id. Both requests only log their outcome; nothing is retried or reported
 * back to the caller.
 */
using System.Collections;
using System.Collections.Generic;
using Boomlagoon.JSON;
using UnityEngine;

public class UpdateDB : SingletonMonoBehaviour<UpdateDB>
{
    int currProj;
    int maxProj;
    string equips;
    string nick;
    string url = "http://game-server.example/kicker/updateDB.php";
    string scoreUrl = "http://game-server.example/kicker/updateScore.php";
    void Awake()
    {
        DontDestroyOnLoad(this);
    }
    void Set()
    {
        nick = PlayerPrefs.GetString("NICK");
        currProj = SingletonMonoBehaviour<GameOption>.Instance.currProj;
        maxProj = SingletonMonoBehaviour<GameOption>.Instance.maxProj;
        var equipped = Singleton<InvenMgr>.Instance.equips;
        // The string is reset on each call, and levels are joined with a trailing bar, so levels
        // 3, 0 and 5 give "3|0|5|".
        equips = string.Empty;
        for (int i = 0; i < equipped.Length; i++)
        {
            ItemInfo item = equipped[i];
            equips += string.Format("{0}|", item.lv);
        }
    }
    public void RefreshDB()
    {
        // Set must run first, because the coroutine only sends the fields that Set fills.
        Set();
        StartCoroutine("StartRefreshDB");
    }
    IEnumerator StartRefreshDB()
    {
        WWWForm form = new WWWForm();
        string id = SingletonMonoBehaviour<GSGSLoginMgr>.Instance.GetNameGPGS();
        form.AddField("id", id);
        form.AddField("currProj", currProj);
        form.AddField("maxProj", maxProj);
        form.AddField("equips", equips);

        WWW www = new WWW(url, form);
        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);
        }
        else
        {
            Debug.Log("updateDB");
        }
    }

    public void RefreshScore(int score)
    {
        Debug.Log("updateScore");
        // The coroutine is started by name, so the score travels through StartCoroutine's single
        // object parameter.
        StartCoroutine("StartRefreshScore", score);
    }
    IEnumerator StartRefreshScore(int score)
    {
        WWWForm form = new WWWForm();
        string id = SingletonMonoBehaviour<GSGSLoginMgr>.Instance.GetNameGPGS();
        form.AddField("id", id);
        form.AddField("score", score);

        WWW www = new WWW(scoreUrl, form);
        yield return www;

        JSONObject json = JSONObject.Parse(www.text);
        if (json != null)
        {
            double error = json.GetNumber("error");
            // A zero error ends quietly. Any other error logs the raw reply, and a reply that does
            // not parse is ignored.
            if (error == 0)
            {
                yield break;
            }
            else
            {
                Debug.Log(www.text);
            }
        }
    }
}
