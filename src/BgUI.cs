/*
 * One background shop button. Init reads ownership from PlayerPrefs and fills in the image, the
 * name, the first ability and the price labels. A click buys the background if it is not owned
 * yet, by spending the script's price in its reward type. It then switches the background, resets
 * the other buttons, marks this one in use and moves the stat bonus from the old background to the
 * new one.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class BgUI : MonoBehaviour {

    public Image image;

    private BackGroundScript script;
    public Button btn;
    public Text btnStr;
    public Text nameStr;
    public Text abilityStr;
    public Text goldStr;
    private Image btnImage;
    //구매완료
    private bool isBuyed;
    void Awake()
    {
        btn.onClick.AddListener(() => { OnClicked(); });
        btnImage = btn.GetComponent<Image>();
    }

    private void OnClicked()
    {
        if (!isBuyed)
        {
            // If the currency cannot be spent, nothing changes and the background is not selected.
            if (!Util.UseGoldRewardType(script.gold, script.rewardType))
            {
                return;
            }
            isBuyed = true;
            // The key is the prefix followed by the script index; Init treats any non-empty value
            // as bought.
            PlayerPrefs.SetString("BACK_GROUND_BUYED" + script.index, "BUYED");
            PlayerPrefs.Save();
        }

        AudioMgr.Instance.EffectPlay("itemGet");
        MainUI.Instance.ChangeBG(script.index);
        BgMgrUI.Instance.OnClicked();
        btnStr.text = "사용중";
        btnImage.color = Color.blue;
        int currBg = GameOption.Instance.bg;
        // MainUI.ChangeBG above added this background's bonus; this removes the one of the
        // background in use until now (the same one when it is clicked again).
        SetAbility(currBg, -1);
        GameOption.Instance.SetBG(script.index);
    }

    /// <summary>
    /// Applies only the first ability of the background at the given index; multi -1 removes its
    /// effect, and a background with no abilities is skipped.
    /// </summary>
    private void SetAbility(int index,int multi)
    {
        BackGroundScript script = Singleton<ScriptMgr>.Instance.BackGroundScript[index];
        if (script.list.Count <= 0)
        {
            return;
        }

        Player player = GameMgr.Instance.GetPlayer();
        var ability = script.list[0];
        Singleton<ItemUpstateMgr>.Instance.UpState(player, ability.type, ability.value, multi);
    }

    public void Ready()
    {
        if (isBuyed)
        {
            btnStr.text = "배경 교체하기";
            btnImage.color = Color.green;
        }
    }


    public void Init(BackGroundScript _script)
    {
        script = _script;

        string buyed = PlayerPrefs.GetString("BACK_GROUND_BUYED" + script.index);
        isBuyed = !string.IsNullOrEmpty(buyed);

        image.sprite = Singleton<ScriptMgr>.Instance.GetSprite(script.index.ToString(), SpritesType.BG);
        nameStr.text = script.name;

        abilityStr.text = string.Empty;
        if (script.list.Count > 0)
        {
            AbilityScript ab = script.list[0];
            abilityStr.text = string.Format("{0}{1}{2}", Util.GetAbilityName(ab.type), ab.value, Util.GetAbilitySuffix(ab.type));
        }

        goldStr.text = string.Format("{0}:{1}", Util.GetRewardName(script.rewardType), script.gold.ToString());
        goldStr.color = Util.GetRewardColor(script.rewardType);

        if(isBuyed)
        {
            btnStr.text = "배경 교체하기";
            btnImage.color = Color.green;
        }
        else
        {
            btnStr.text = "구매하기";
            btnImage.color = Color.red;
        }

        // The background in use keeps the in-use label over the bought or buy label set above.
        int bg = GameOption.Instance.bg;
        if (bg == script.index)
        {
            btnStr.text = "사용중";
            btnImage.color = Color.blue;
        }

    }


}
