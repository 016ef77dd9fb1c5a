using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Enemy buffs this character carries on its attacks: while one lasts, every hit puts it on the
/// target (ApplyBuff, called from OnDamaged). An isOnce buff is used up by its first hit.
/// </summary>
public class AddAttBuffMgr : MonoBehaviour
{
    class Item
    {
        public BuffScript script;
        public float time;
        public float value;
    }

    List<Item> items = new List<Item>();

    public void Add(BuffScript script, BaseCharacter caster)
    {
        Add(script, caster, script.time, script.value);
    }

    public void Add(BuffScript script, BaseCharacter caster, float time, float value)
    {
        items.RemoveAll(i => i.script.index == script.index);
        items.Add(new Item { script = script, time = time, value = value });
    }

    public void ApplyBuff(BaseCharacter target, BaseCharacter caster)
    {
        Item[] arr = items.ToArray();
        for (int i = 0; i < arr.Length; i++)
        {
            Singleton<BuffFactory>.Instance.Create(arr[i].script, target, caster, arr[i].script.time, arr[i].value);
            if (arr[i].script.isOnce)
            {
                items.Remove(arr[i]);
            }
        }
    }

    public void Clear()
    {
        items.Clear();
    }

    void Update()
    {
        items.ForEach(i => i.time -= Time.deltaTime);
        items.RemoveAll(i => i.time <= 0f);
    }
}
