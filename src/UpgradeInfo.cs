/*
 * Saved upgrade slot and level; index starts as Define.INVALID_INDEX until assigned.
 */
using UnityEngine;

[System.Serializable]
public class UpgradeInfo
{
    public int index;
    public int lv;

    public UpgradeInfo()
    {
        index = Define.INVALID_INDEX;
    }
}
