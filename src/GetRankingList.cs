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
        StopAllCoroutines();
        success = _success;
        failed = _failed;
        StartCoroutine("StartRankingDB");
    }
    IEnumerator StartRankingDB()
    {
        WWW www = new WWW(url);
        yield return www;
        string id = string.Empty;
        id = SingletonMonoBehaviour<GSGSLoginMgr>.Instance.GetNameGPGS();
        if (www.error == null)
        {
            string[] delimiters2 = { "\n" };
            var arr = www.text.Split(delimiters2, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < arr.Length; i++)
            {
                var infoArr = arr[i].Split(',');
                RankingListInfo info = new RankingListInfo();
                info.id = infoArr[0];
                info.nick = infoArr[1];
                info.currProj = int.Parse(infoArr[2]);
                info.maxProj = int.Parse(infoArr[3]);
                info.equips = infoArr[4];
                info.score = int.Parse(infoArr[5]);
                if (info.id == id)
                {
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
