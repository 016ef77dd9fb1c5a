/*
 * Holds one Quest per QuestType value, indexed by the enum's integer value, so Init must run
 * before Add, Subtract or GetValue. Each change asks QuestMgrUI to refresh its notification.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class QuestMgr : Singleton<QuestMgr>
{
    public List<Quest> quests = new List<Quest>();

    public void Load()
    {
        quests.ForEach(q => q.Load());
        PlayerPrefs.Save();
    }

    public void Init()
    {
        quests.Clear();
        // Quest ids run from 0 to count-1, so indexing by (int)type works only when QuestType
        // values fall in that range.
        int count = Enum.GetValues(typeof(QuestType)).Length;
        for (int i = 0; i < count; ++i)
            quests.Add(new Quest(i));
    }

    public void Subtract(QuestType type, int v)
    {
        quests[(int)type].Subtract(v);
        SingletonMonoBehaviour<QuestMgrUI>.Instance.CheckValueNotify();
    }

    public void Add(QuestType type)
    {
        quests[(int)type].Add();
        SingletonMonoBehaviour<QuestMgrUI>.Instance.CheckValueNotify();
    }

    public int GetValue(QuestType type)
    {
        return quests[(int)type].value;
    }
}
