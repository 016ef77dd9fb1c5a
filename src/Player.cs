using System.Numerics;
using UnityEngine;

/// <summary>
/// The kicker. A tap (not over a button) or the auto attack timer fires the current weapon
/// (GameOption.currProj) at the first living target. In NORMAL mode taps also count for fever and the
/// TOUCH quest, and every hit earns the weapon's gold.
/// </summary>
public class Player : BaseCharacter
{
    float autoTime;

    /// <summary>
    /// Upgrades, equipment and the background ability are added on top of the fresh stats, then HP
    /// is refilled.
    /// </summary>
    public override void Initialize()
    {
        base.Initialize();
        SetCharType(CharType.PLAYER);
        SetProj();

        Singleton<UpgradeMgr>.Instance.EquipApply(this);
        Singleton<InvenMgr>.Instance.EquipApply(this);

        ScriptMgr sm = Singleton<ScriptMgr>.Instance;

        int bg = SingletonMonoBehaviour<GameOption>.Instance.bg;
        if (sm.BackGroundScript[bg].list.Count > 0)
        {
            AbilityScript ability = sm.BackGroundScript[bg].list[0];
            Singleton<ItemUpstateMgr>.Instance.UpState(this, ability.type, ability.value, 1);
        }
        SetInitHp();

        if (IsNormal())
        {
            SingletonMonoBehaviour<FeverUI>.Instance.Init(this);
            SingletonMonoBehaviour<PotionMgrUI>.Instance.Init(this);
        }
    }

    /// <summary>
    /// The weapon gives the base attack; attack bonuses already added stay on top of it.
    /// </summary>
    public void SetProj()
    {
        proj = SingletonMonoBehaviour<GameOption>.Instance.currProj;
        info.att = Singleton<ScriptMgr>.Instance.projectileScript[proj].att + addinfo.att;
    }

    public static bool IsNormal()
    {
        return SingletonMonoBehaviour<GameOption>.Instance.mode == GameModeType.NORMAL;
    }

    public override void GameStart()
    {
        autoTime = 0f;
        StartCoroutine(SkillProgress());
    }

    protected override void Update()
    {
        base.Update();
        if (isDie || !SingletonMonoBehaviour<GameMgr>.Instance.IsGaming())
        {
            return;
        }

        if (Input.GetMouseButtonDown(0) && !Util.IsPointerOverGameObject())
        {
            OnTouch();
        }

        if (AutoAttack(this, ref autoTime))
        {
            Shoot(this);
        }
    }

    void OnTouch()
    {
        SingletonMonoBehaviour<EffectMgr>.Instance.LaunchScreenToWorld(EffDefine.TOUCH, Input.mousePosition);
        if (IsNormal())
        {
            SingletonMonoBehaviour<FeverUI>.Instance.OnTouch();
            Singleton<QuestMgr>.Instance.Add(QuestType.TOUCH);
        }
        Shoot(this);
    }

    /// <summary>
    /// Counts the auto attack timer: true every autoAttTime seconds divided by attspd (at least 0.1 s
    /// each).
    /// </summary>
    public static bool AutoAttack(BaseCharacter c, ref float time)
    {
        time += Time.deltaTime;
        float term = Mathf.Max(0.1f, c.info.autoAttTime) / Mathf.Max(0.1f, c.info.attspd);
        if (time < term)
        {
            return false;
        }
        time = 0f;
        return true;
    }

    /// <summary>
    /// Aims at the first living target in targetList and fires the character's projectile.
    /// </summary>
    public static void Shoot(BaseCharacter c)
    {
        BaseCharacter target = c.targetList.Find(n => n != null && !n.isDie);
        if (target == null)
        {
            return;
        }
        c.SetDestTarget(target);
        c.targetPosition = target.position;
        c.viewDir = (target.position - c.position).normalized;
        c.LaunchProjectile();
    }

    public override float GetTotalDamage()
    {
        float att = base.GetTotalDamage();
        if (IsNormal())
        {
            att *= SingletonMonoBehaviour<AdBuffCollTimeMgr>.Instance.Get(AdBuffType.ATT);
        }
        return att;
    }

    public override void OnHitEffect(BaseCharacter target, float att)
    {
        if (IsNormal())
        {
            EarnGold(target.position, Singleton<ScriptMgr>.Instance.projectileScript[proj].gold);
        }
    }

    /// <summary>
    /// Gold for a hit: baseGold raised by info.gold percent and the gold ad buff. All of it goes to
    /// GameOption, half of it to the find box, and a coin flies to the counter.
    /// </summary>
    public void EarnGold(Vector3 from, float baseGold)
    {
        float value = baseGold * (1f + info.gold * 0.01f) * SingletonMonoBehaviour<AdBuffCollTimeMgr>.Instance.Get(AdBuffType.GOLD);
        BigInteger gold = new BigInteger(value);
        SingletonMonoBehaviour<GameOption>.Instance.AddGold(gold);
        SingletonMonoBehaviour<GameMgr>.Instance.AddIngameInfoGold(gold);
        SingletonMonoBehaviour<EffectMgr>.Instance.LaunchDropGold(from, () => SingletonMonoBehaviour<UImgr>.Instance.GetGold(), RewardType.GOLD);
    }

    protected override void SetHpBar()
    {
        base.SetHpBar();
        if (!IsNormal())
        {
            SingletonMonoBehaviour<UImgr>.Instance.SetHpPlayer(currHp, maxHp);
        }
    }

    public override void OnDie()
    {
        base.OnDie();
        SingletonMonoBehaviour<GameMgr>.Instance.PlayerDie(this);
    }

    protected override void ReleasePoolMgr()
    {
        SingletonMonoBehaviour<ObjectPoolMgr>.Instance.charList[scriptIndex].ReleaseObject(gameObject);
    }
}
