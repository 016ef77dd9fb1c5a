/// <summary>
/// A target from npcScript. In NORMAL mode it only takes kicks; in PVP it is the opponent, built by
/// SetPvP from a ranking entry, and shoots at the player every autoAttTime.
/// </summary>
public class Npc : BaseCharacter
{
    bool isPvP;
    float autoTime;

    public override void ScriptInit()
    {
        SetScript(Singleton<ScriptMgr>.Instance.npcScript[scriptIndex]);
    }

    public override void Initialize()
    {
        isPvP = false;
        base.Initialize();
        SetCharType(CharType.ENEMY);
        targetList = SingletonMonoBehaviour<GameMgr>.Instance.playerList;
    }

    /// <summary>
    /// The opponent gets the player's body (charScript 0: hp, attack speed, auto attack time), the
    /// entry's weapon for attack and projectile, and its equipment levels ("lv|lv|...").
    /// </summary>
    public void SetPvP(RankingListInfo other)
    {
        isPvP = true;
        ScriptMgr sm = Singleton<ScriptMgr>.Instance;
        SetScript(sm.charScript[0]);
        SetInfo();
        proj = other.currProj;
        info.att = sm.projectileScript[proj].att;

        string[] lvs = other.equips.Split('|');
        for (int i = 0; i < sm.itemScript.Count && i < lvs.Length; i++)
        {
            int lv;
            if (int.TryParse(lvs[i], out lv))
            {
                sm.itemScript[i].list.ForEach(a => Singleton<ItemUpstateMgr>.Instance.UpState(this, a.type, a.value, lv));
            }
        }
        SetInitHp();
    }

    public override void GameStart()
    {
        autoTime = 0f;
        if (isPvP)
        {
            StartCoroutine(SkillProgress());
        }
    }

    protected override void Update()
    {
        base.Update();
        if (isPvP && !isDie && SingletonMonoBehaviour<GameMgr>.Instance.IsGaming() && Player.AutoAttack(this, ref autoTime))
        {
            Player.Shoot(this);
        }
    }

    protected override void SetHpBar()
    {
        base.SetHpBar();
        if (isPvP)
        {
            SingletonMonoBehaviour<UImgr>.Instance.SetHpPvP(currHp, maxHp);
        }
    }

    public override void OnDie()
    {
        base.OnDie();
        SingletonMonoBehaviour<GameMgr>.Instance.NpcDie(this);
        DieToIdleAni();
    }

    protected override void ReleasePoolMgr()
    {
        SingletonMonoBehaviour<ObjectPoolMgr>.Instance.npcList[scriptIndex].ReleaseObject(gameObject);
    }
}
