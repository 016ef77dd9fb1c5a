/*
 * A single potion button. A click spends one potion, applies its buff to the player for a length
 * that doubles as the cooldown, and locks the button until the Cool coroutine ends. Init and
 * SetPlayer must both run before the first click. When auto mode is on, each finished cooldown
 * clicks the button again, so potions chain until the count reaches zero.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PotionUI : MonoBehaviour
{
    public Image image = null;
    public Text countStr = null;
    private int count = 0;
    private PotionScript script = null;
    private Button btn = null;
    public GameObject coolImage = null;
    public Text timeStr = null;
    private bool isCool = false;
    private BuffScript buff = null;
    private float coolTime = 0;

    private Player player = null;

    private void Awake()
    {
        btn = GetComponent<Button>();
        btn.onClick.AddListener(() => OnClicked());
        coolImage.SetActive(false);
    }

    public void OnClicked()
    {
        if (count <= 0)
            return;

        if (isCool)
            return;

        // Lowers the local count here. PotionMgr.Use then lowers the stored count and calls Renew
        // on this button, which reloads the same value from PlayerPrefs.
        count--;
        countStr.text = count.ToString();

        SingletonMonoBehaviour<AudioMgr>.Instance.EffectPlay("potion");

        Singleton<PotionMgr>.Instance.Use(script.index);

        // The length is the buff time plus an upgrade bonus picked by potion index, and indices
        // above 2 get no bonus. For example, a buff time of 10 with a bonus of 2 gives 12 seconds
        // of buff and 12 seconds of cooldown.
        coolTime = buff.time;
        switch (script.index)
        {
            case 0: coolTime += Singleton<UpgradeMgr>.Instance.GetValue(UpgradeType.POTION_TIME_A); break;
            case 1: coolTime += Singleton<UpgradeMgr>.Instance.GetValue(UpgradeType.POTION_TIME_B); break;
            case 2: coolTime += Singleton<UpgradeMgr>.Instance.GetValue(UpgradeType.POTION_TIME_C); break;
        }

        player.LaunchBuff(buff.index, coolTime, buff.value);
        SingletonMonoBehaviour<WindowBuffMgrUI>.Instance.Active(buff.index, buff.value, image.sprite, coolTime);
        StartCoroutine("Cool");

        Singleton<QuestMgr>.Instance.Add(QuestType.USE_POTION);
    }

    public void Renew()
    {
        count = PlayerPrefs.GetInt("POTION" + script.index);
        countStr.text = count.ToString();
    }

    public void Init(PotionScript _script)
    {
        script = _script;
        image.sprite = Singleton<ScriptMgr>.Instance.GetSprite(script.image, SpritesType.POTION);
        count = PlayerPrefs.GetInt("POTION" + script.index);
        countStr.text = count.ToString();

        buff = Singleton<ScriptMgr>.Instance.buffScript[script.buff];
    }

    public void SetPlayer(Player _player)
    {
        player = _player;
    }

    IEnumerator Cool()
    {
        isCool = true;
        coolImage.SetActive(true);

        float time = coolTime;
        while (true)
        {
            time -= Time.deltaTime;
            timeStr.text = time.ToString("N2");
            if (time <= 0)
                break;
            yield return null;
        }

        coolImage.SetActive(false);
        isCool = false;

        // Clicks itself again through OnClicked, whose zero-count check is what ends an auto
        // chain.
        bool isAuto = Singleton<PotionMgr>.Instance.IsAuto();
        if (isAuto)
            OnClicked();
    }
}
