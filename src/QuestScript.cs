/*
 * Data record for a quest: name, image, reward name and type, an integer value and a reward
 * amount.
 */
using UnityEngine;

// 퀘스트
public class QuestScript
{
    [EditorGUI(enable = false)]
    public int index;
    public string name;
    public string rewardName;
    public int value;
    public RewardType type;
    public string questImage;
    public int reward;
}
