/*
 * Tracks cooldowns by index. AddCoolTime stores a countdown, Update subtracts the frame time and
 * removes expired entries, and CheckValidCoolTime reports an index as ready once no entry for it
 * remains. Update must run every frame for the countdowns to progress.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class ColltimeInfo
{
    public int index;
    public float time;
    public float scriptTime;
}

public class CoolTime
{
    List<ColltimeInfo> cooltimeList = new List<ColltimeInfo>();
    public void Update()
    {
        int i = 0;
        // i advances only when nothing was removed, because RemoveAt moves the next entry into
        // slot i.
        while(i < cooltimeList.Count)
        {
            ColltimeInfo info = cooltimeList[i];
            info.time -= Time.deltaTime;

            if (info.time <= 0)
            {
                cooltimeList.RemoveAt(i);
                continue;
            }
            ++i;
        }

    }

    public void Clear()
    {
        cooltimeList.Clear();
    }

    /// <summary>
    /// Adding an index that is already cooling keeps both entries, so the index stays blocked until
    /// the longer one expires.
    /// </summary>
    public void AddCoolTime(int index, float time)
    {
        var colltimeInfo = new ColltimeInfo();
        colltimeInfo.index = index;
        colltimeInfo.time = time;
        colltimeInfo.scriptTime = time;
        cooltimeList.Add(colltimeInfo);
    }

    public bool CheckValidCoolTime(int index)
    {
        ColltimeInfo info = cooltimeList.Find((cool) => { return cool.index == index; });
        return info == null;
    }
}
