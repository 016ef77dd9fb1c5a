/*
 * Data record pairing a reward type and gold amount with a list of abilities, one entry per index.
 */
using System.Collections.Generic;
using UnityEngine;

// 출력 화면
public class BackGroundScript
{
    [EditorGUI(enable = false)]
    public int index;
    public string name;
    public RewardType rewardType;
    public int gold;
    [EditorGUIAttributeWindow]
    public List<AbilityScript> list = new List<AbilityScript>();
}
