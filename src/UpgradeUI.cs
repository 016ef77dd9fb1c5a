/*
 * Drives one upgrade row. Init shows the upgrade's sprite, name, description and stored level,
 * computes the next level's gold cost and registers CheckGold with GameOption. OnClicked spends
 * that cost, raises the level through UpgradeMgr and recomputes the cost. At the maximum level the
 * button is hidden and the callback removed.
 */
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UpgradeUI : MonoBehaviour {


    public Image image;
    UpgradeScript script;

    public Button btn;
    public Text nameStr;
    public Text lvStr;
    public Text exStr;
    public Text goldStr;
    public Text btnStr;

    Image btnImage;

    bool isMax;
    BigInteger gold = new BigInteger(0);
    /// <summary>
    /// Caches the button image here; CheckGold needs it, so Init must run after Awake.
    /// </summary>
    void Awake() {

        btn.onClick.AddListener(() => OnClicked());
        btnImage = btn.GetComponent<Image>();
    }

    /// <summary>
    /// The label and color show whether myGold covers the current cost. An equal amount counts as
    /// enough.
    /// </summary>
    void CheckGold(BigInteger myGold) {
        if(myGold < gold) {
            btnStr.text = "레벨업불가능";
            btnImage.color = Color.gray;
        } else {
            btnStr.text = "레벨업가능";
            btnImage.color = Color.red;
        }
    }

    void OnClicked() {
        //골드 확인
        if (isMax)
            return;

        // Spending happens before the level changes, so a failed charge leaves the level, cost and
        // text untouched.
        if (!Util.UseGoldRewardType(gold, RewardType.GOLD))
            return;

        int lv = PlayerPrefs.GetInt("UPGRADE_LV"+script.index);
        lv++;

        //비용상승
        gold = new BigInteger(script.gold);
        // The cost for level lv is gold + gold * lv * lv * multi / 100, using integer division.
        // With gold 100 and multi 50, level 2 costs 100 + 20000 / 100 = 300.
        BigInteger temp = new BigInteger(script.gold);
        temp *= lv * lv * script.multi;
        temp /= 100;
        gold += temp;
        goldStr.text = string.Format("필요 골드:{0}", gold);
        CheckGold(SingletonMonoBehaviour<GameOption>.Instance.gold);

        Singleton<UpgradeMgr>.Instance.Upgrade(script.index);


        //텍스트 변경
        lvStr.text = string.Format("lv.{0}", lv);

        isMax = lv >= script.max;
        if (isMax) {
            lvStr.text =  "최고레벨";
            btn.gameObject.SetActive(false);
            SingletonMonoBehaviour<GameOption>.Instance.RemoveCheckGold(CheckGold);
        }
    }
    
    public void Init(UpgradeScript _script) {
        script = _script;
        image.sprite = Singleton<ScriptMgr>.Instance.GetSprite(script.image, SpritesType.UPGRADE);
        nameStr.text = script.name;
        exStr.text = string.Format(script.ex, script.value.ToString("N1"));
        int lv = PlayerPrefs.GetInt("UPGRADE_LV" + script.index);
        lvStr.text = string.Format("lv.{0}", lv);
        isMax = lv >= script.max;
        if (isMax) {
            lvStr.text = "최고레벨";
            btn.gameObject.SetActive(false);
        } else {
            SingletonMonoBehaviour<GameOption>.Instance.AddCheckGold(CheckGold);
        }
        // Same cost formula as OnClicked, applied to the stored level.
        gold = new BigInteger(script.gold);
        BigInteger temp = new BigInteger(script.gold);
        temp *= lv * lv * script.multi;
        temp /= 100;
        gold += temp;
        goldStr.text = string.Format("필요 골드:{0}", gold);
        CheckGold(SingletonMonoBehaviour<GameOption>.Instance.gold);
    }
}
