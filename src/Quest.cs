/*
 * Counter for one quest id, stored in PlayerPrefs under "QUEST_VALUE" plus the id. The constructor
 * reads the stored value, which is 0 when absent, and Add and Subtract write and save straight
 * away.
 */
using UnityEngine;

[System.Serializable]
public class Quest
{
    public int id;
    public int value;

    public Quest(int _id)
    {
        id = _id;
        value = PlayerPrefs.GetInt("QUEST_VALUE" + id);
    }

    public void Add()
    {
        ++value;
        PlayerPrefs.SetInt("QUEST_VALUE" + id, value);
        PlayerPrefs.Save();
    }

    public void Subtract(int v)
    {
        // There is no lower bound, so subtracting more than value makes it negative.
        value -= v;
        PlayerPrefs.SetInt("QUEST_VALUE" + id, value);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Writes the in-memory value back to PlayerPrefs without saving; QuestMgr.Load saves once
    /// after every quest.
    /// </summary>
    public void Load()
    {
        PlayerPrefs.SetInt("QUEST_VALUE" + id, value);
    }
}
