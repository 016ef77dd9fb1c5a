/*
 * Keeps a saved count for each potion type in PlayerPrefs under "POTION" plus the index, plus an
 * auto-use flag that is held only in memory. Init must run before any other call, because the
 * array stays null until then. Every change to a count is written to PlayerPrefs straight away,
 * and the potion panel is told to redraw that slot.
 */
using UnityEngine;

public class PotionMgr : Singleton<PotionMgr>
{
    private int[] potions = null;
    private bool isAuto = false;

    public void Init()
    {
        int count = Singleton<ScriptMgr>.Instance.potionScript.Count;
        potions = new int[count];
        for (int i = 0; i < count; i++)
        {
            potions[i] = PlayerPrefs.GetInt("POTION" + i);
        }
    }

    public bool IsAuto()
    {
        return isAuto;
    }

    public void ActiveAuto()
    {
        isAuto = isAuto == false;
    }

    public void Use(int index)
    {
        Add(index, -1);
    }

    public void Add(int index, int add)
    {
        potions[index] += add;
        PlayerPrefs.SetInt("POTION" + index, potions[index]);
        PlayerPrefs.Save();
        SingletonMonoBehaviour<PotionMgrUI>.Instance.Renew(index);
    }

    public void AllAdd(int add)
    {
        for (int i = 0; i < potions.Length; i++)
            Add(i, add);
        SingletonMonoBehaviour<PotionMgrUI>.Instance.Renew();
    }

    public void RandAdd(int add)
    {
        int rand = Util.Rand(0, potions.Length);
        Add(rand, add);
    }

    public bool IsValidUseReward(int v)
    {
        // True only when every count is at least v. For an empty array, TrueForAll returns true.
        return System.Array.TrueForAll(potions, p => p >= v);
    }
}
