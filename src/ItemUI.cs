/*
 * Upgrade button for one equipment part. Init shows the item's image and name. SetLv reads the
 * current level from InvenMgr by script index and derives the ability labels, the diamond cost and
 * the success chance. A click charges the cost and rolls the chance, and on success upgrades the
 * part in InvenMgr and refreshes the labels.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ItemUI : MonoBehaviour {

    private ItemScript script;

    public Image image;
    public Text nameStr;

    public Text currStr;
    public Text nextStr;

    public Button btn;

    public Text lvStr;
    private int lv;

    public Text goldStr;
    private int gold;

    public Text percentageStr;
    private int percentage;

    /// <summary>
    /// Cost grows by this amount per level: level 4 costs 100 + Convert.ToInt32(102.2) = 202
    /// diamonds.
    /// </summary>
    private float multi = 25.55f;

    void Awake()
    {
        btn.onClick.AddListener(() => { OnClicked(); });
    }

    //Upgrade Btn
    private void OnClicked()
    {
        if (lv >= script.max)
        {
            return;
        }

        // The cost is spent before the roll, so a failed upgrade still uses the diamonds.
        if (!Util.UseGoldRewardType(gold, RewardType.DIA))
        {
            return;
        }

        bool success = Util.Rand(percentage);

        if(!success)
        {
            UImgr.Instance.ShowEx("강화에 실패하였습니다", Color.red);
            return;
        }

        UImgr.Instance.ShowEx("강화에 성공하였습니다", Color.white);
        Singleton<InvenMgr>.Instance.Upgrade((ItemParts)script.index);
        lv++;

        SetLv();
    }

    //Add Script
    public void Init(ItemScript _script)
    {
        script = _script;

        image.sprite = Singleton<ScriptMgr>.Instance.GetSprite(script.image,SpritesType.ITEM);
        nameStr.text = Util.GetItemName((ItemParts)script.index);

        SetLv();
    }

    private void SetLv()
    {
        lv = Singleton<InvenMgr>.Instance.equips[script.index].lv;

        if (lv >= script.max)
        {
            lvStr.text = "LV.MAX";
        }
        else
        {
            lvStr.text = string.Format("LV.{0}", lv);
        }
        
        AbilityScript ab = script.list[0];

        // The bonus grows linearly: an ability value of 3 at level 2 shows +6 now and +9 next.
        currStr.text = string.Format("현재 {0}: +{1}",Util.GetAbilityName(ab.type), ab.value * lv);
        nextStr.text = string.Format("다음 {0}: +{1}", Util.GetAbilityName(ab.type), ab.value * (lv + 1));

        gold = 100 + Convert.ToInt32(lv * multi);
        goldStr.text = gold.ToString();

        // The chance table is indexed by level and needs entries from level 0 up to script.max,
        // because SetLv also runs at the max level.
        percentage = Singleton<ScriptMgr>.Instance.ItemPercentageScript[lv].value;
        percentageStr.text = string.Format("강화확률:{0}%",percentage);
    }
}
