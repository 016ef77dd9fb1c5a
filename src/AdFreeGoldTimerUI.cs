/*
 * An ad-rewarded gold or potion button whose reward grows with a rank kept in PlayerPrefs under
 * "AdFreeGoldTimerUI" plus the type. Awake parses the base amount from publicGoldStr and, for
 * gold, shows gold + rank²·add. Reward pays that amount and raises the rank up to max.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Numerics;

public class AdFreeGoldTimerUI : PlayerPrefsTimer
{
    public Text goldStr;
    public Text imageGoldStr;

    public RewardType type;
    public BigInteger gold = new BigInteger("0");
    public string publicGoldStr;
    public int add;
    public int max;

    protected override void Awake()
    {
        base.Awake();
        gold = new BigInteger(publicGoldStr);
        goldStr.text = string.Format("+ {0}", gold);

        switch (type)
        {
            case RewardType.GOLD:
                int rank = PlayerPrefs.GetInt( "AdFreeGoldTimerUI" + type );
                // For example, with gold 100, add 10 and rank 3, this gives 100 + 9·10 = 190.
                BigInteger value = gold + (BigInteger)(rank * rank * add);
                goldStr.text = string.Format("+ {0}", value);
                imageGoldStr.text = string.Format("x {0}", value);
            break;
        }
    }

    protected override void Reward()
    {
        int rank = PlayerPrefs.GetInt( "AdFreeGoldTimerUI" + type );
        // Only the POTION case uses this linear form, gold + rank·add, and it never changes the
        // rank.
        BigInteger value = gold + (BigInteger)(rank * add);
        switch (type)
        {
            case RewardType.GOLD:
                value = gold + (BigInteger)(rank * rank * add);
                SingletonMonoBehaviour<GameOption>.Instance.AddGold(value);
                SingletonMonoBehaviour<UImgr>.Instance.ShowEx( string.Format("골드 +{0}", value), Color.yellow );
                // Once rank equals max, the rank stays where it is and the reward stops growing.
                if (rank < max)
                {
                    PlayerPrefs.SetInt( "AdFreeGoldTimerUI" + type, ++rank );
                    PlayerPrefs.Save();
                }
                // This is recomputed after the increment so the labels show the next reward; with
                // the numbers above, rank 3 becoming 4 changes 190 to 260.
                value = gold + (BigInteger)(rank * rank * add);
                goldStr.text = string.Format("+ {0}", value);
                imageGoldStr.text = string.Format("x {0}", value);
            break;
            case RewardType.POTION:
                Singleton<PotionMgr>.Instance.AllAdd(int.Parse(value.ToString()));
                SingletonMonoBehaviour<UImgr>.Instance.ShowEx( string.Format("물약 +{0}", value), Color.white );
            break;
        }
    }
}
