/*
 * Persistent singleton that downloads the ranking table as plain text, one comma-separated line
 * per player, and fills a list of RankingListInfo. The entry whose id matches the current login
 * name is recorded as myInfo. GetRanking clears the old list and stops any running download before
 * starting a new one. It then calls the success or failed callback once the request ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boomlagoon.JSON;
using UnityEngine;

public class GetRankingList : SingletonMonoBehaviour<GetRankingList>
{
    Action success, failed;
    string url = "http://game-server.example/kicker/loadRanking.php";
    List<RankingListInfo> list = new List<RankingListInfo>();
    public RankingListInfo myInfo { get; private set; }

    void Awake()
    {
        DontDestroyOnLoad(this);
    }
    public List<RankingListInfo> GetReadyList()
    {
        return list;
    }
    public void GetRanking(Action _success, Action _failed)
    {
        list.Clear();
        // Stopping the running download first keeps an earlier request from appending rows to the
        // freshly cleared list.
        StopAllCoroutines();
        success = _success;
        failed = _failed;
        StartCoroutine("StartRankingDB");
    }
    IEnumerator StartRankingDB()
    {
        WWW www = new WWW(url);
        yield return www;
        string id = SingletonMonoBehaviour<GSGSLoginMgr>.Instance.GetNameGPGS();
        if (www.error == null)
        {
            string[] delimiters = { "\n" };
            var lines = www.text.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < lines.Length; i++)
            {
                // Fields are read in this order: id, nick, currProj, maxProj, equips, score. For
                // example, "a,b,3,7,1|2|,150" gives currProj 3, maxProj 7, equips "1|2|" and score
                // 150.
                var fields = lines[i].Split(',');
                RankingListInfo info = new RankingListInfo();
                info.id = fields[0];
                info.nick = fields[1];
                info.currProj = int.Parse(fields[2]);
                info.maxProj = int.Parse(fields[3]);
                info.equips = fields[4];
                info.score = int.Parse(fields[5]);
                if (info.id == id)
                {
                    // myInfo is never cleared by GetRanking, so if no row matches it keeps the
                    // value from an earlier download.
                    myInfo = info;
                }
                list.Add(info);
            }
            success();
        }
        else
        {
            failed();
        }
    }
}
