/*
 * One ranking row. The ranking index is zero-based: it is displayed as ranking + 1, and only
 * indices 0, 1 and 2 get the gold, silver and bronze medal sprites, while all other rows hide the
 * medal.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankingUI : MonoBehaviour
{
    public Text idStr;

    public Text scoreStr;

    public Text rankingStr;

    public Image medal;

    public void Init(string _id , string str , int ranking)
    {
        idStr.text = _id;
        scoreStr.text = str;

        rankingStr.text = (ranking + 1).ToString();

        // Re-enabled on every Init because a reused row may have had its medal hidden before.
        medal.enabled = true;

        if (ranking == 0)
            medal.sprite = ScriptMgr.Instance.GetSprite("icon_gold", SpritesType.RANKING);
        else if (ranking == 1)
            medal.sprite = ScriptMgr.Instance.GetSprite("icon_silver", SpritesType.RANKING);
        else if (ranking == 2)
            medal.sprite = ScriptMgr.Instance.GetSprite("icon_bronze", SpritesType.RANKING);
        else
            medal.enabled = false;
    }
}
