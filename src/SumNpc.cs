using UnityEngine;

/// <summary>
/// A helper bought in SummonUI (sumCharScript, index = summon index). Its summon abilities at the
/// saved level are added to it; it shoots sum projectiles at the targets every autoAttTime, earns
/// the player gold for its hits, and goes back to its pool when its time (SetTime) is over.
/// </summary>
public class SumNpc : BaseCharacter
{
    float autoTime;

    public override void ScriptInit()
    {
        SetScript(Singleton<ScriptMgr>.Instance.sumCharScript[scriptIndex]);
    }

    public override void Initialize()
    {
        base.Initialize();
        SetCharType(CharType.PLAYER);

        SummonScript summon = Singleton<ScriptMgr>.Instance.summonScript[scriptIndex];
        int lv = PlayerPrefs.GetInt("SUMMON_LV" + scriptIndex);
        // Same value SummonUI shows: the base value, plus lv times add from level 1 on.
        summon.list.ForEach(a => Singleton<ItemUpstateMgr>.Instance.UpState(this, a.type, lv <= 0 ? a.value : lv * a.add + a.value, 1));
        SetInitHp();

        autoTime = 0f;
        StartCoroutine(SkillProgress());
    }

    public void SetTime(float time)
    {
        Invoke("ReleaseObject", time);
    }

    public override void LaunchProjectile(int index)
    {
        SingletonMonoBehaviour<ProjectileMgr>.Instance.LaunchSumProjectile(index, position, this);
    }

    protected override void Update()
    {
        base.Update();
        GameMgr gm = SingletonMonoBehaviour<GameMgr>.Instance;
        targetList = gm.npcList;
        if (!isDie && gm.IsGaming() && Player.AutoAttack(this, ref autoTime))
        {
            Player.Shoot(this);
        }
    }

    public override void OnHitEffect(BaseCharacter target, float att)
    {
        SingletonMonoBehaviour<GameMgr>.Instance.GetPlayer().EarnGold(target.position, Singleton<ScriptMgr>.Instance.sumProjScript[proj].gold);
    }

    protected override void ReleasePoolMgr()
    {
        SingletonMonoBehaviour<ObjectPoolMgr>.Instance.sumCharList[scriptIndex].ReleaseObject(gameObject);
    }
}
