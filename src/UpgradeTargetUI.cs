/*
 * Button row for one target upgrade. It shows the level and the gold price, and on click it spends
 * gold through Util, raises the level via UpgradeMgr, and recomputes the price. While below max
 * level it subscribes to GameOption's gold-change checks to color the button. At max level it
 * hides the button and unsubscribes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Numerics;
/// <summary>
/// 업그레이드 버튼 UI
/// </summary>
public class UpgradeTargetUI : MonoBehaviour {

    public Image image;

    UpgradeScript script;

    public Button btn;

    public Text nameStr;

    public Text lvStr;

    public Text exStr;

    public Text goldStr;

    public Text btnStr;

    /// <summary>
    /// Taken from the button in Awake, so Awake must run before CheckGold is called.
    /// </summary>
    Image btnImage;

    bool isMax = false;
    
    /// <summary>
    /// Price of the next level, recomputed from script.gold, multi and the current level.
    /// </summary>
    BigInteger gold = new BigInteger(0);

    void Awake()
    {
        btn.onClick.AddListener( delegate { OnClicked(); } );
        btnImage = btn.GetComponent<Image>();
    }

    void CheckGold(BigInteger myGold)
    {
        // Gray with "cannot level up" text when the gold is short; red with "can level up" text
        // otherwise.
        if(myGold < gold)
        {
            btnStr.text = "레벨업불가능";
            btnImage.color = Color.gray;
        }
        else
        {
            btnStr.text = "레벨업가능";
            btnImage.color = Color.red;
        }
    }

    void OnClicked()
    {
        if(isMax)
        {
            return;
        }

        // Nothing changes if the gold could not be spent.
        if(!Util.UseGoldRewardType( gold , RewardType.GOLD ))
        {
            return;
        }

        // Read before UpgradeTarget saves the new value, so lv++ gives the same level that
        // UpgradeTarget stores.
        int lv= PlayerPrefs.GetInt("UPGRADE_TARGET_LV" + script.index);
        lv++;

        UpgradeMgr.Instance.UpgradeTarget( script.index );

        // 골드 계산
        gold = new BigInteger( script.gold );
        BigInteger tmp = new BigInteger( script.gold );
        // Price = gold + gold * lv * lv * multi / 100 with integer division: gold 100, lv 2 and
        // multi 50 give tmp 200 and a price of 300.
        tmp *= lv * lv * script.multi;
        tmp /= 100;

        gold += tmp;

        goldStr.text = string.Format( "필요 골드:{0}" , gold );
        CheckGold( GameOption.Instance.gold );
        lvStr.text = string.Format( "lv.{0}" , lv );

        isMax = lv >= script.max;

        if(isMax)
        {
            lvStr.text = "최고레벨";
            btn.gameObject.SetActive( false );

            // Stops the gold checks once the button is hidden at max level.
            GameOption.Instance.RemoveCheckGold( CheckGold );
        }

    }

    public void Init(UpgradeScript _script)
    {
        script = _script;

        image.sprite = ScriptMgr.Instance.GetSprite( script.image , SpritesType.UPGRADE );

        nameStr.text = script.name;

        exStr.text = string.Format( script.ex , script.value.ToString("N1"));

        // Uses the same key as UpgradeMgr, so the displayed level matches the saved one.
        int lv = PlayerPrefs.GetInt("UPGRADE_TARGET_LV" + script.index);

        lvStr.text = string.Format( "lv.{0}" , lv);

        // 최고레벨이면 비활성화
        isMax = lv >= script.max;

        if( isMax )
        {
            lvStr.text = "최고레벨";
            btn.gameObject.SetActive( false );
        }
        else
        {
            // The check runs once the price is known (below), then on every gold change.
            GameOption.Instance.AddCheckGold( CheckGold );
        }

        // 골드 계산
        gold = new BigInteger( script.gold );
        BigInteger tmp = new BigInteger( script.gold );
        // Same price formula as OnClicked, using the saved level.
        tmp *= lv * lv * script.multi;
        tmp /= 100;

        gold += tmp;

        goldStr.text = string.Format( "필요 골드:{0}" , gold );
        CheckGold( GameOption.Instance.gold );
    }




}
