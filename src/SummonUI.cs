/*
 * A single summon button. Paying the price raises the level, saves it under "SUMMON_LV" plus the
 * index, spawns a pooled character at that summon's stage point for script.time seconds, and works
 * out the next price. Init reads the saved level, subscribes CheckGold to gold changes and sets up
 * the button's lock timer. If the timer still has time left, Init respawns the character for just
 * that remainder.
 */
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

public class SummonUI : MonoBehaviour
{
    public Image image = null;
    private SummonScript script = null;
    private CharScript charScript = null;
    public Button btn = null;
    public Text nameStr = null;
    public Text lvStr = null;
    public Text timeStr = null;
    public Text abilityStr = null;
    public Text goldStr = null;
    private Image btnImage = null;
    private LockTimerUI timerUI = null;
    private int lv = 0;
    private BigInteger gold = new BigInteger("0");

    private void Awake()
    {
        btn.onClick.AddListener(() => OnClicked());
        btnImage = btn.GetComponent<Image>();
        timerUI = btn.GetComponent<LockTimerUI>();
    }

    /// <summary>
    /// The button is gray when the current price is out of reach and red otherwise. The price grows
    /// after every purchase.
    /// </summary>
    private void CheckGold(BigInteger myGold)
    {
        if (myGold < gold)
            btnImage.color = Color.gray;
        else
            btnImage.color = Color.red;
    }

    private void Spawn(float time)
    {
        int summonIndex = script.index;
        // Both the pool and the spawn point are chosen by summon index, so sumPoints needs one
        // entry for each summon script.
        ObjectPool pool = SingletonMonoBehaviour<ObjectPoolMgr>.Instance.GetSumChar(summonIndex);
        GameObject character = pool.GetObject();
        SumNpc sum = character.GetComponent<SumNpc>();
        sum.position = SingletonMonoBehaviour<StageMgr>.Instance.sumPoints[summonIndex].position;
        sum.scriptIndex = summonIndex;
        sum.Initialize();
        sum.SetTime(time);

        AbilityScript abilityScript = script.list[0];
        // Both branches give value at level 0, so the shown amount is value + lv * add. For
        // example, value 5, add 2 and level 3 show 11.
        if (lv <= 0)
            abilityStr.text = string.Format("{0}{1}{2}", Util.GetAbilityName(abilityScript.type), (lv + 1) * abilityScript.value, Util.GetAbilitySuffix(abilityScript.type));
        else
            abilityStr.text = string.Format("{0}{1}{2}", Util.GetAbilityName(abilityScript.type), (lv * abilityScript.add) + abilityScript.value, Util.GetAbilitySuffix(abilityScript.type));
    }

    private void OnClicked()
    {
        if (Util.UseGoldRewardType(gold, RewardType.GOLD) == false)
            return;

        // At the maximum level the level stays the same, but the gold is still spent and the
        // character still spawns.
        if (lv < Define.MAX_SUMMON_LV)
            lv++;
        PlayerPrefs.SetInt("SUMMON_LV" + script.index, lv);
        PlayerPrefs.Save();

        Spawn(script.time);
        lvStr.text = string.Format("lv.{0}", lv);
        // Price = gold + gold * lv² * multi / 100, and the integer division drops any remainder.
        // For example, gold 1000, multi 50 and lv 2 give 1000 + 200000/100 = 3000.
        gold = new BigInteger(script.gold);
        BigInteger temp = new BigInteger(script.gold);
        temp *= lv * lv * script.multi;
        temp /= 100;
        gold += temp;
        goldStr.text = string.Format("필요 골드:{0}", gold);
        if (lv >= Define.MAX_SUMMON_LV)
            lvStr.text = "최고레벨";
    }

    public void Init(SummonScript _script)
    {
        SingletonMonoBehaviour<GameOption>.Instance.AddCheckGold(CheckGold);

        script = _script;
        timerUI.Init(script.time, "SUMMON" + script.index);

        charScript = Singleton<ScriptMgr>.Instance.sumCharScript[script.index];
        image.sprite = Singleton<ScriptMgr>.Instance.GetSprite(charScript.image, SpritesType.SUMMON);
        nameStr.text = charScript.name;
        timeStr.text = string.Format("근무 시간:{0}초", script.time);
        lv = PlayerPrefs.GetInt("SUMMON_LV" + script.index);
        lvStr.text = string.Format("lv.{0}", lv);
        AbilityScript abilityScript = script.list[0];
        if (lv <= 0)
            abilityStr.text = string.Format("{0}{1}{2}", Util.GetAbilityName(abilityScript.type), (lv + 1) * abilityScript.value, Util.GetAbilitySuffix(abilityScript.type));
        else
            abilityStr.text = string.Format("{0}{1}{2}", Util.GetAbilityName(abilityScript.type), (lv * abilityScript.add) + abilityScript.value, Util.GetAbilitySuffix(abilityScript.type));

        gold = new BigInteger(script.gold);
        BigInteger temp = new BigInteger(script.gold);
        temp *= lv * lv * script.multi;
        temp /= 100;
        gold += temp;
        goldStr.text = string.Format("필요 골드:{0}", gold);
        if (lv >= Define.MAX_SUMMON_LV)
            lvStr.text = "최고레벨";

        // Brings back a summon whose working time was still running, so the character reappears
        // with only the seconds that remain.
        if (timerUI.IsTimeCheck())
        {
            float time = timerUI.GetRemainTime();
            Spawn(time);
        }
    }
}
