/*
 * A single row in the weapon list. Rows with an index at or below GameOption.maxProj count as
 * bought and can be made the current weapon. The row at maxProj + 1 shows its attack and price and
 * can be bought, and rows past it show "???". Unbought rows listen to gold changes through
 * CheckGold. A purchase raises maxProj to this index, spends the gold, and then continues along
 * the same selection path that bought rows use.
 */
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

public class ProjUI : MonoBehaviour
{
    public Image image = null;
    private ProjectileScript script = null;
    public Button btn = null;
    public Text nameStr = null;
    public Text attStr = null;
    public Text goldStr = null;
    public Text needStr = null;
    public Text btnStr = null;
    private Image btnImage = null;
    private bool isBuyed = false;
    private BigInteger gold = new BigInteger("0");

    private void Awake()
    {
        btn.onClick.AddListener(() => OnClicked());
        btnImage = btn.GetComponent<Image>();
    }

    /// <summary>
    /// True only for an unbought row the player can afford right now. It does not check whether
    /// this row is the next one to buy.
    /// </summary>
    public bool IsComplete()
    {
        if (isBuyed)
            return false;
        return SingletonMonoBehaviour<GameOption>.Instance.gold >= gold;
    }

    private void CheckGold(BigInteger myGold)
    {
        int maxProj = SingletonMonoBehaviour<GameOption>.Instance.maxProj;
        // The test also passes for indices at or below maxProj. For example, with maxProj 3, every
        // index up to 4 passes.
        bool next = script.index - maxProj <= 1;

        // The button turns gray when the row is not next or gold is short, and red when it is next
        // and affordable. ProjMgrUI's notify check runs in both cases, but only for rows that are
        // next.
        if (next == false || myGold < gold)
        {
            btnStr.text = "구매불가능";
            btnImage.color = Color.gray;
            if (next)
                SingletonMonoBehaviour<ProjMgrUI>.Instance.CheckValueNotify();
            return;
        }

        if (next)
        {
            btnStr.text = "구매가능";
            btnImage.color = Color.red;
            SingletonMonoBehaviour<ProjMgrUI>.Instance.CheckValueNotify();
        }
    }

    private void OnClicked()
    {
        if (isBuyed == false)
        {
            int maxProj = SingletonMonoBehaviour<GameOption>.Instance.maxProj;
            bool next = script.index - maxProj <= 1;
            if (next == false)
                return;
            if (SingletonMonoBehaviour<GameOption>.Instance.gold < gold)
                return;

            SingletonMonoBehaviour<GameOption>.Instance.SetMaxProj(script.index);
            SingletonMonoBehaviour<GameOption>.Instance.AddGold(-gold);
            isBuyed = true;
            // After purchase the row stops following gold changes, so from then on its button
            // color comes only from the selection code below.
            SingletonMonoBehaviour<GameOption>.Instance.RemoveCheckGold(CheckGold);
            image.color = Color.white;
            Singleton<QuestMgr>.Instance.Add(QuestType.UPGRADE_PROJ);
            needStr.text = string.Empty;
            SingletonMonoBehaviour<ProjMgrUI>.Instance.CheckValueNotify();
        }

        // ProjMgrUI.OnClicked runs before this row sets its blue label, so this row is the one
        // left marked as the current weapon.
        SingletonMonoBehaviour<AudioMgr>.Instance.OnButtonClicked();
        SingletonMonoBehaviour<ProjMgrUI>.Instance.OnClicked();
        SingletonMonoBehaviour<GameMgr>.Instance.SetProj(script.index);
        btnStr.text = "무기사용중";
        btnImage.color = Color.blue;
    }

    public void Ready()
    {
        // Unbought rows show their attack and price only if a purchase has just made them next.
        // Bought rows get the green swap look, which also resets the row that was the current
        // weapon.
        if (isBuyed == false)
        {
            int maxProj = SingletonMonoBehaviour<GameOption>.Instance.maxProj;
            if (script.index == maxProj + 1)
            {
                attStr.text = string.Format("공격력:{0}", script.att);
                needStr.text = string.Format("필요 골드:{0}", script.need);
            }
            return;
        }

        btnStr.text = "무기교체";
        btnImage.color = Color.green;
    }

    public void Init(ProjectileScript _script)
    {
        script = _script;
        gold = new BigInteger(script.need);
        image.sprite = Singleton<ScriptMgr>.Instance.GetSprite(script.image, SpritesType.PROJ);
        nameStr.text = string.Format("{0}.{1}", script.index, script.name);
        goldStr.text = string.Empty;

        int maxProj = SingletonMonoBehaviour<GameOption>.Instance.maxProj;
        if (script.index == maxProj + 1)
        {
            attStr.text = string.Format("공격력:{0}", script.att);
            needStr.text = string.Format("필요 골드:{0}", script.need);
        }
        else
        {
            attStr.text = "공격력:???";
            needStr.text = "필요 골드:???";
        }

        isBuyed = script.index <= maxProj;
        if (isBuyed)
        {
            attStr.text = string.Format("공격력:{0}", script.att);
            needStr.text = string.Empty;
            image.color = Color.white;
            bool current = script.index == SingletonMonoBehaviour<GameOption>.Instance.currProj;
            if (current)
            {
                btnStr.text = "무기사용중";
                btnImage.color = Color.blue;
            }
            else
            {
                btnStr.text = "무기교체";
                btnImage.color = Color.green;
            }
        }
        else
        {
            SingletonMonoBehaviour<GameOption>.Instance.AddCheckGold(CheckGold);
            // Called once right away so the button color is correct before the first gold change
            // arrives.
            CheckGold(SingletonMonoBehaviour<GameOption>.Instance.gold);
            image.color = Color.black;
        }
    }
}
