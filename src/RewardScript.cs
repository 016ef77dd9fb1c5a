/*
 * Data record giving a reward type with integer min and max values.
 */
using UnityEngine;

public class RewardScript
{
    [EditorGUI(enable = false)]
    public int index;
    public RewardType type;
    public int min;
    public int max;
}
