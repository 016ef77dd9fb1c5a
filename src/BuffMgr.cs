using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The buffs running on this character; each ends after its time. A buff marked isOnce does not
/// stack: adding it again only restarts its time.
/// </summary>
public class BuffMgr : MonoBehaviour
{
    List<Buff> buffs = new List<Buff>();

    public void Add(Buff buff)
    {
        Buff same = buffs.Find(b => b.script.index == buff.script.index);
        if (same != null && buff.script.isOnce)
        {
            same.time = Mathf.Max(same.time, buff.time);
            return;
        }
        buffs.Add(buff);
        buff.Start();
    }

    /// <summary>
    /// Only the character's own buffs count; a poison of type ATT does not raise its damage.
    /// </summary>
    public bool IsActive(BuffType type)
    {
        return buffs.Exists(b => b.script.type == type && !b.IsPoison);
    }

    public void Clear()
    {
        List<Buff> list = buffs;
        buffs = new List<Buff>();
        list.ForEach(b => b.End());
    }

    void Update()
    {
        // A poison tick can kill the character, and its death clears the list, so a copy is walked.
        Buff[] arr = buffs.ToArray();
        for (int i = 0; i < arr.Length; i++)
        {
            if (buffs.Contains(arr[i]) && arr[i].Update(Time.deltaTime))
            {
                buffs.Remove(arr[i]);
                arr[i].End();
            }
        }
    }
}
