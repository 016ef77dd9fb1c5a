/*
 * Data record tying a productID to a reward type and integer gold, add and money amounts.
 */
using UnityEngine;

public class ShopGoldScript
{
    [EditorGUI(enable = false)]
    public int index;
    public string productID;
    public RewardType rewardType;
    public int gold;
    public int add;
    public int money;
}
