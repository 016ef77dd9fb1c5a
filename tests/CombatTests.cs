/*
 * Drives the game through a Shell from Game.Start: commands such as tap, step, show and click run
 * the game, then the engine objects and managers are read directly to check the combat results.
 * Most tests begin with StartNoAuto so that only taps deal damage. HitsIn turns the HP the current
 * target loses over a time span into a hit count. State lives in static singletons such as
 * GameMgr, StageMgr, QuestMgr, ScriptMgr and GameOption. So each test starts the game again, and a
 * test that edits a shared script table restores it afterwards.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// Taps, auto attack, fever, helpers and the ad npc, and the combat rules (damage, buffs, skills,
// pools), through the host.
public class CombatTests
{
    static GameMgr Gm => SingletonMonoBehaviour<GameMgr>.Instance;
    static Player P => Gm.GetPlayer();
    /// <summary>
    /// The first living NPC in the list. First throws if every NPC is dead, so callers read it only
    /// while one is alive.
    /// </summary>
    static BaseCharacter Target => Gm.npcList.First(n => !n.isDie);

    /// <summary>Starts "main" with the auto attack off, so only taps attack.</summary>
    static Shell StartNoAuto(int seed = 1)
    {
        var shell = Game.Start(seed: seed);
        // With a 1000 s interval, no auto attack lands within any test's time span. A zero ad NPC
        // chance keeps that spawner idle, so the list holds just the regular NPC.
        P.info.autoAttTime = 1000f;
        SingletonMonoBehaviour<StageMgr>.Instance.adNpcPer = 0f;
        return shell;
    }

    [Fact]
    public void TapKicksTheTargetForGoldKillsItAndTheNextSpawns()
    {
        var shell = StartNoAuto();
        var npc = Target;
        shell.Run("tap");
        Assert.NotNull(Shell.Find("Touch(Clone)"));
        bool flew = false;
        // The drop check runs before each step, so a gold drop seen in any of the twelve frames
        // counts.
        for (int i = 0; i < 12; i++, shell.Run("step"))
            flew |= Shell.Find("DropGold(Clone)") != null;
        Assert.True(flew);
        // The tap deals 1, so the fresh target's 20 HP falls to 19.
        Assert.Equal(19f, npc.currHp);
        string screen = shell.Run("show");
        Assert.Contains("DamageText(Clone)/text: 1", screen);
        Assert.Contains("Canvas/Gold/gold: 2", screen);
        Assert.Equal(1, (int)Gm.GetIngameInfo().gold);
        Assert.Equal(1, Singleton<QuestMgr>.Instance.GetValue(QuestType.TOUCH));

        // A tap over a button neither attacks nor counts.
        EventSystem.PointerOverUI = true;
        EngineHost.Tap(new Vector2(540f, 960f));
        shell.Run("step 0.4");
        Assert.Equal(19f, npc.currHp);
        Assert.Equal(1, Singleton<QuestMgr>.Instance.GetValue(QuestType.TOUCH));

        // At 1 HP the next 1-point tap is lethal. The dead NPC is replaced, so the list still
        // holds exactly one: a different object at the full 20 HP.
        npc.currHp = 1f;
        shell.Run("tap");
        shell.Run("step 0.4");
        Assert.True(npc.isDie);
        Assert.Single(Gm.npcList);
        Assert.NotSame(npc, Target);
        Assert.Equal(20f, Target.currHp);
        shell.Run("step 3");
        // Three seconds later no gold drop objects remain.
        Assert.Null(Shell.Find("DropGold(Clone)"));
    }

    /// <summary>
    /// Holds on to the target picked at the start and returns the HP it lost over the span. With
    /// 1-point hits that equals the number of hits.
    /// </summary>
    static float HitsIn(Shell shell, float seconds)
    {
        var npc = Target;
        float hp = npc.currHp;
        shell.Run("step " + seconds);
        return hp - npc.currHp;
    }

    [Fact]
    public void AutoAttackFiresEveryAutoAttTimeAndTheUpgradeShortensIt()
    {
        var shell = Game.Start();
        SingletonMonoBehaviour<StageMgr>.Instance.adNpcPer = 0f;
        Assert.Equal(2.5f, P.info.autoAttTime);
        // At 2.5 s intervals, a 6 s span holds hits at 2.5 s and 5 s, so exactly 2 points are
        // lost.
        Assert.InRange(HitsIn(shell, 6f), 2f, 2f);

        // A fresh start brings the interval back to its default before upgrading.
        shell = Game.Start();
        SingletonMonoBehaviour<StageMgr>.Instance.adNpcPer = 0f;
        for (int i = 0; i < 10; i++)
            Singleton<UpgradeMgr>.Instance.Upgrade((int)UpgradeType.AUTO_TIME);
        // Ten AUTO_TIME upgrades take the interval from 2.5 s to 1.5 s.
        Assert.Equal(1.5f, P.info.autoAttTime, 3);
        // Hits now fall at 1.5 s, 3 s and 4.5 s, plus one at 6 s depending on where the last step
        // ends, hence 3 to 4.
        Assert.InRange(HitsIn(shell, 6f), 3f, 4f);
    }

    [Fact]
    public void ThreeHundredTapsStartFeverThenTheFindBoxCollectsTheBoxGold()
    {
        var shell = StartNoAuto();
        // The camera position is saved so the fever shake and its reset can be compared against
        // it.
        var cam = Camera.main.transform.localPosition;
        // 299 taps stay one short of the fever threshold, and the 300th starts it.
        shell.Run("tap 299");
        Assert.Null(Shell.Find("Fever/on"));
        shell.Run("tap");
        Assert.NotNull(Shell.Find("Fever/on"));
        Assert.Equal(100f, P.info.crichance);
        shell.Run("step 0.1");
        Assert.NotEqual(cam, Camera.main.transform.localPosition);
        // Five seconds on, fever has ended: crit chance is back to 0 and the camera is restored.
        shell.Run("step 5");
        Assert.Null(Shell.Find("Fever/on"));
        Assert.Equal(0f, P.info.crichance);
        Assert.Equal(cam, Camera.main.transform.localPosition);

        // The gold gathered so far sits in the in-game info, and the FindBox panel shows that same
        // amount.
        var box = Gm.GetIngameInfo().gold;
        Assert.True(box > 0);
        Assert.Contains("FindBox/gold: " + box, shell.Run("show FindBox"));
        // Auto attacks go on while the panel is open; ok pays what the box holds at the click.
        P.info.autoAttTime = 0.5f;
        shell.Run("step 5");
        Assert.True(Gm.GetIngameInfo().gold > box);
        // Re-read just before the click, so the check is that payment uses the amount held at that
        // moment.
        box = Gm.GetIngameInfo().gold;
        var gold = GameOption.Instance.gold;
        shell.Run("click FindBox/ok");
        Assert.Equal(gold + box, GameOption.Instance.gold);
        Assert.Equal(0, (int)Gm.GetIngameInfo().gold);
        Assert.Null(Shell.Find("FindBox"));
    }

    [Fact]
    public void HelperSpawnsAtItsPointFightsForItsTimeAndARunningTimerRespawnsIt()
    {
        // A shared prefs id lets the second Game.Start read back what the first run saved.
        string prefs = Game.NewPrefs();
        var shell = Game.Start(prefs);
        P.info.autoAttTime = 1000f;
        SingletonMonoBehaviour<StageMgr>.Instance.adNpcPer = 0f;
        // 100 gold pays for the first summon.
        GameOption.Instance.AddGold(100);
        shell.Run("click SummonShopBtn");
        shell.Run("click SummonBtn(Clone)/btn");
        var sum = Object.FindObjectOfType(typeof(SumNpc)) as SumNpc;
        Assert.Equal(SingletonMonoBehaviour<StageMgr>.Instance.sumPoints[0].position, sum.position);
        Assert.Equal(2f, sum.info.att);
        float gold = (float)GameOption.Instance.gold;
        // The helper has att 2 and the player's auto attack is off, so 2 or 3 helper hits in 5 s
        // take 4 to 6 HP, and they bring gold.
        Assert.InRange(HitsIn(shell, 5f), 4f, 6f);
        Assert.True((float)GameOption.Instance.gold > gold);
        // After 31 s in all, the helper has been deactivated.
        shell.Run("step 26");
        Assert.False(sum.gameObject.activeSelf);
        shell.Run("quit");

        // Restarted while its 30 s timer runs: the helper is back.
        Game.Start(prefs);
        Assert.NotNull(Object.FindObjectOfType(typeof(SumNpc)));
    }

    static AdNpc WaitForAdNpc(Shell shell)
    {
        // Checks before each step, up to 30 times at 0.5 s apart (about 15 s). Returns the first
        // living ad NPC, or null if none shows up.
        for (int i = 0; i < 30; i++, shell.Run("step 0.5"))
            if (Object.FindObjectOfType(typeof(AdNpc)) is AdNpc ad && !ad.isDie)
                return ad;
        return null;
    }

    [Fact]
    public void AdNpcFliesInCanBeKickedForItsDropsAndLeavesThroughTheTrigger()
    {
        var shell = StartNoAuto();
        // A chance of 100 makes the ad NPC spawn as soon as the spawner rolls.
        SingletonMonoBehaviour<StageMgr>.Instance.adNpcPer = 100f;
        var ad = WaitForAdNpc(shell);
        Assert.NotNull(ad);
        float x = ad.position.x;
        shell.Run("tap");
        shell.Run("step 0.8");
        // The kick pushes it toward smaller x and costs it 1 HP off its maximum.
        Assert.True(ad.position.x < x);
        Assert.Equal(ad.maxHp - 1f, ad.currHp);

        // Left alone it reaches the trigger, dies there and goes back to its pool.
        shell.Run("step 6");
        Assert.True(ad.isDie);
        Assert.False(ad.gameObject.activeSelf);
        // Only the regular target is left in the list.
        Assert.Single(Gm.npcList);

        // Kicked to 0 HP it drops a diamond by the player's chance.
        P.AddDiaPer(100f);
        // The pool hands back the same instance for the next ad NPC.
        Assert.Same(ad, WaitForAdNpc(shell));
        ad.currHp = 1f;
        shell.Run("tap");
        shell.Run("step 0.8");
        Assert.True(ad.isDie);
        Assert.Equal(1, GameOption.Instance.dia);
        Assert.NotNull(Shell.Find("ItemDrop(Clone)"));
    }

    [Fact]
    public void DamageRunsDefenceAvoidPenetrateWithAFloorOfOneAndCrits()
    {
        StartNoAuto();
        var npc = Target;
        npc.maxHp = npc.currHp = 100f;
        // def 50 raised by defPer 20 % to 60; below that every hit still takes 1.
        npc.info.def = 50f;
        npc.info.defPer = 20f;
        // 100 - 60 = 40 lands, so HP goes from 100 to 60.
        npc.OnDamaged(100f, npc.position, P);
        Assert.Equal(60f, npc.currHp);
        // 10 - 60 is below 1, so the floor applies: HP goes from 60 to 59.
        npc.OnDamaged(10f, npc.position, P);
        Assert.Equal(59f, npc.currHp);

        // Full penetration skips defence, so all 5 land: HP goes from 59 to 54.
        P.info.penetrate = 100f;
        npc.OnDamaged(5f, npc.position, P);
        Assert.Equal(54f, npc.currHp);
        P.info.penetrate = 0f;

        // Full avoid makes the hit miss, and HP stays at 54.
        npc.info.avoid = 100f;
        npc.OnDamaged(5f, npc.position, P);
        Assert.Equal(54f, npc.currHp);

        // Poison ignores avoid and defence, and deals at least 1.
        npc.OnDamagedPoison(2f, Color.green);
        // 2 lands unchanged, and a 0 is raised to 1.
        Assert.Equal(52f, npc.currHp);
        npc.OnDamagedPoison(0f, Color.green);
        Assert.Equal(51f, npc.currHp);

        // A certain crit adds critical percent: att 1 with critical 100 hits for 2.
        var shell = StartNoAuto();
        npc = Target;
        P.info.crichance = 100f;
        P.info.critical = 100f;
        shell.Run("tap");
        shell.Run("step 0.4");
        // 1 × (1 + 100 %) = 2, so HP goes from 20 to 18.
        Assert.Equal(18f, npc.currHp);
    }

    [Fact]
    public void SkillsCastBuffsThatExpireAndDoubleDamageAndEnemyBuffsLandOnHit()
    {
        var shell = StartNoAuto();
        var npc = Target;
        var sm = Singleton<ScriptMgr>.Instance;

        // The timer skill (every 10 s) puts a 3 s attack speed buff on the player.
        for (int i = 0; i < 15 && !P.buffMgr.IsActive(BuffType.ATT_SPD); i++)
            shell.Run("step 1");
        Assert.Equal(1.5f, P.info.attspd);
        // 3.1 s outlasts the 3 s buff.
        shell.Run("step 3.1");
        Assert.False(P.buffMgr.IsActive(BuffType.ATT_SPD));
        Assert.Equal(1f, P.info.attspd);

        // The ATT buff doubles damage; the ATT ad buff doubles it again.
        P.LaunchBuff(0);
        shell.Run("tap");
        shell.Run("step 0.4");
        // The doubled tap deals 1 × 2 = 2, so HP goes from 20 to 18.
        Assert.Equal(18f, npc.currHp);
        shell.Run("click AdBuffShopBtn");
        shell.Run("step");
        shell.Run("click AdBuffBtn(Clone)/btn#2");
        Assert.Equal(2f, SingletonMonoBehaviour<AdBuffCollTimeMgr>.Instance.Get(AdBuffType.ATT));
        shell.Run("tap");
        shell.Run("step 0.4");
        // Both doublings give 1 × 2 × 2 = 4, so HP goes from 18 to 14.
        Assert.Equal(14f, npc.currHp);

        // An enemy buff rides on the next hit: poison of 100% att every second.
        var poison = new BuffScript { index = 90, type = BuffType.ATT, target = BuffTarget.ENEMY, time = 2.5f, value = 100f, isOnce = true };
        P.addAttBuffMgr.Add(poison, P);
        shell.Run("tap");
        shell.Run("step 0.4");
        // The carrying hit deals the usual 4 (14 to 10). The poison does not show on the NPC as an
        // ATT buff.
        Assert.Equal(10f, npc.currHp);
        Assert.False(npc.buffMgr.IsActive(BuffType.ATT));
        shell.Run("step 2.5");
        // Two one-second ticks of 100 % of att 4 fall within 2.5 s: 8 more, so HP goes from 10 to
        // 2.
        Assert.Equal(2f, npc.currHp);

        // An HP skill with a cast time: at half HP the target casts, then gets its buff.
        var hpSkill = new SkillScript { index = 9, att = 100, type = SkillProgressType.CHECKHP, value = 0.5f, castingTime = 0.5f, buff = 1, projectile = -1, effect = -1, castingEffect = -1, duration = 0.5f };
        // The row is added to the shared skill set 1 and removed in finally, so later tests see
        // the table unchanged.
        sm.skillMap[1].Add(hpSkill);
        try
        {
            npc.Initialize();
            // With HP back at 20, a 10-point hit leaves exactly half, which meets the 0.5
            // threshold.
            npc.OnDamaged(10f, npc.position, P);
            Assert.Equal(CharState.CASTING, npc.CurrState());
            // The buff is not applied during the 0.5 s cast.
            Assert.False(npc.buffMgr.IsActive(BuffType.ATT_SPD));
            // 0.6 s covers the cast, after which buff 1 puts on the attack speed buff.
            shell.Run("step 0.6");
            Assert.True(npc.buffMgr.IsActive(BuffType.ATT_SPD));
        }
        finally
        {
            sm.skillMap[1].Remove(hpSkill);
        }
    }

    [Fact]
    public void PoolsHandBackReleasedObjects()
    {
        var shell = StartNoAuto();
        var first = Target;
        first.currHp = 1f;
        shell.Run("tap");
        shell.Run("step 0.4");
        var second = Target;
        Assert.NotSame(first, second);
        // Half a second later, the dead first NPC has been deactivated and returned to its pool.
        shell.Run("step 0.5");
        Assert.False(first.gameObject.activeSelf);
        second.currHp = 1f;
        shell.Run("tap");
        shell.Run("step 0.4");
        // The next spawn reuses that pooled object at the full 20 HP, yet its unique id differs
        // from the second NPC's.
        Assert.Same(first, Target);
        Assert.Equal(20f, first.currHp);
        Assert.NotEqual(second.uniqueId, first.uniqueId);
    }
}
