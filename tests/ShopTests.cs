/*
 * Drives the main scene through the host shell, clicking buttons by path and stepping time, then
 * checks gold, diamonds, player stats, quest counters and on-screen text after each action. Tests
 * that need persistence take a fresh prefs file from Game.NewPrefs, run "quit" so it is written,
 * and start again with the same file to see what was kept. A "#n" suffix on a path picks the n-th
 * of several cloned buttons with the same name. Opt, P and Txt read the current singletons and UI,
 * so they work unchanged after a restart.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Shops, potions, quests, timers and ad rewards, through the host's main scene; then the rules
// they rest on.
public class ShopTests
{
    /// <summary>
    /// An expression-bodied property runs its lookup on every read, so after a new Game.Start it
    /// returns that run's instance, not the one from the previous run.
    /// </summary>
    static GameOption Opt => GameOption.Instance;
    /// <summary>
    /// The player comes from GameMgr, which is fetched again on every read, so stat checks after a
    /// restart read the new player.
    /// </summary>
    static Player P => SingletonMonoBehaviour<GameMgr>.Instance.GetPlayer();
    /// <summary>
    /// Finds the Text at the shell path each time it is called, so it returns text that was
    /// rewritten after an earlier check.
    /// </summary>
    static string Txt(string path) => Game.Find<Text>(path).text;

    [Fact]
    public void WeaponShopBuysSwitchesAndRefusesShortGold()
    {
        var shell = Game.Start();
        // 40 gold is below the second weapon's price, so its label reads 구매불가능, the shop's notify
        // dot is off, and the click changes neither gold nor maxProj.
        shell.Run("click ProjShopBtn");
        Opt.AddGold(40);
        Assert.Equal("구매불가능", Txt("ProjBtn(Clone)/btn/text#2"));
        Assert.False(Game.Find<Image>("ProjShopBtn/notify").enabled);
        shell.Run("click ProjBtn(Clone)/btn#2");
        Assert.Equal(40, (int)Opt.gold);
        Assert.Equal(0, Opt.maxProj);

        // Ten more gold makes 50, the exact price. The notify dot turns on, and the purchase drops
        // gold to 0, unlocks and equips weapon 1, and raises att from 1 to 3.
        Opt.AddGold(10);
        Assert.True(Game.Find<Image>("ProjShopBtn/notify").enabled);
        shell.Run("click ProjBtn(Clone)/btn#2");
        Assert.Equal(0, (int)Opt.gold);
        Assert.Equal(1, Opt.maxProj);
        Assert.Equal(1, Opt.currProj);
        Assert.Equal(3f, P.info.att);
        Assert.Equal("무기사용중", Txt("ProjBtn(Clone)/btn/text#2"));
        // The purchase counts once toward the UPGRADE_PROJ quest, and the dot goes off again
        // because gold is empty.
        Assert.Equal(1, QuestMgr.Instance.GetValue(QuestType.UPGRADE_PROJ));
        Assert.False(Game.Find<Image>("ProjShopBtn/notify").enabled);

        // Clicking the owned first weapon switches back for free: currProj returns to 0, att to 1,
        // and the two labels swap.
        shell.Run("click ProjBtn(Clone)/btn#1");
        Assert.Equal(0, Opt.currProj);
        Assert.Equal(1f, P.info.att);
        Assert.Equal("무기사용중", Txt("ProjBtn(Clone)/btn/text#1"));
        Assert.Equal("무기교체", Txt("ProjBtn(Clone)/btn/text#2"));
    }

    [Fact]
    public void StatUpgradeRaisesLevelPriceAndStatAndHidesAtMax()
    {
        string prefs = Game.NewPrefs();
        var shell = Game.Start(prefs);
        shell.Run("click UpgradeShopBtn");
        Opt.AddGold(300);
        // 300 gold buys exactly level 1 of the third stat. The next price shown is 450, which an
        // empty purse can't pay, so the second click leaves the level at 1.
        shell.Run("click UpgradeBtn(Clone)/btn#3");
        Assert.Equal(0, (int)Opt.gold);
        Assert.Equal("lv.1", Txt("UpgradeBtn(Clone)/lv#3"));
        Assert.Equal("필요 골드:450", Txt("UpgradeBtn(Clone)/gold#3"));
        Assert.Equal("레벨업불가능", Txt("UpgradeBtn(Clone)/btn/text#3"));
        // At level 1 this stat gives the player 5 gold.
        Assert.Equal(5f, P.info.gold);
        shell.Run("click UpgradeBtn(Clone)/btn#3");
        Assert.Equal("lv.1", Txt("UpgradeBtn(Clone)/lv#3"));
        // The level is written straight into PlayerPrefs under UPGRADE_LV2 (index 2, the third
        // button) before quit. The next start loads level 19 and reads 19 × 5 = 95.
        PlayerPrefs.SetInt("UPGRADE_LV2", 19);
        shell.Run("quit");

        shell = Game.Start(prefs);
        Assert.Equal(95f, P.info.gold);
        shell.Run("click UpgradeShopBtn");
        Opt.AddGold(100000);
        // One more level reaches the top: the label reads 최고레벨, the stat becomes 20 × 5 = 100, and
        // the buy button is hidden.
        shell.Run("click UpgradeBtn(Clone)/btn#3");
        Assert.Equal("최고레벨", Txt("UpgradeBtn(Clone)/lv#3"));
        // transform.Find also returns inactive children, so the hidden btn can still be reached
        // and its activeSelf checked.
        Assert.False(Shell.Find("UpgradeBtn(Clone)#3").transform.Find("btn").gameObject.activeSelf);
        Assert.Equal(100f, P.info.gold);
    }

    [Fact]
    public void TargetUpgradeReachesThePlayerAndSurvivesARestart()
    {
        string prefs = Game.NewPrefs();
        var shell = Game.Start(prefs);
        shell.Run("click TargetShopBtn");
        // With no gold the target button already reads 레벨업불가능. 1000 gold then buys level 1, the
        // next price becomes 1500, and the player's adNpcTime becomes 1.
        Assert.Equal("레벨업불가능", Txt("UpgradeTargetBtn(Clone)/btn/text#2"));
        Opt.AddGold(1000);
        shell.Run("click UpgradeTargetBtn(Clone)/btn#2");
        Assert.Equal(0, (int)Opt.gold);
        Assert.Equal("필요 골드:1500", Txt("UpgradeTargetBtn(Clone)/gold#2"));
        Assert.Equal(1f, P.info.adNpcTime);
        shell.Run("quit");

        // After the restart, both the saved level and its value on the player are still 1.
        shell = Game.Start(prefs);
        Assert.Equal(1f, P.info.adNpcTime);
        shell.Run("click TargetShopBtn");
        Assert.Equal("lv.1", Txt("UpgradeTargetBtn(Clone)/lv#2"));
        Assert.Equal("레벨업불가능", Txt("UpgradeTargetBtn(Clone)/btn/text#2"));
    }

    [Fact]
    public void EquipmentSpendsDiamondsAndAppliesOnlyOnSuccess()
    {
        var shell = Game.Start();
        // Zeroing this entry pins the outcomes the test expects: the first enhancement succeeds
        // and the second fails.
        ScriptMgr.Instance.ItemPercentageScript[1].value = 0;
        shell.Run("click ItemShopBtn");
        Opt.AddDia(200);
        // The first enhancement costs 100 of the 200 diamonds. On success it raises maxHp from 100
        // to 110 and shows LV.1.
        shell.Run("click ItemBtn(Clone)/btn#1");
        Assert.Equal("강화에 성공하였습니다", Txt("Ex/text"));
        Assert.Equal(100, Opt.dia);
        Assert.Equal(110f, P.info.maxHp);
        Assert.Equal("LV.1", Txt("ItemBtn(Clone)/lv#1"));

        // 26 more diamonds make 126, exactly the second attempt's cost. A failed attempt still
        // spends it, and maxHp stays at 110.
        Opt.AddDia(26);
        shell.Run("click ItemBtn(Clone)/btn#1");
        Assert.Equal("강화에 실패하였습니다", Txt("Ex/text"));
        Assert.Equal(0, Opt.dia);
        Assert.Equal(110f, P.info.maxHp);
        // With 0 diamonds the click spends nothing and the level stays at 1.
        shell.Run("click ItemBtn(Clone)/btn#1");
        Assert.Equal(0, Opt.dia);
        Assert.Equal("LV.1", Txt("ItemBtn(Clone)/lv#1"));
    }

    [Fact]
    public void BackgroundsBuySwitchAndMoveTheAbility()
    {
        string prefs = Game.NewPrefs();
        var shell = Game.Start(prefs);
        shell.Run("click BgShopBtn");
        // Background 2 costs the 1000 gold and background 3 costs the 50 diamonds. Buying one also
        // selects it: the Canvas/BG sprite changes, and its ability replaces the previous one.
        Opt.AddGold(1000);
        Opt.AddDia(50);
        shell.Run("click BgBtn(Clone)/btn#2");
        Assert.Equal(0, (int)Opt.gold);
        Assert.Equal("1", Game.Find<Image>("Canvas/BG").sprite.name);
        Assert.Equal(10f, P.info.gold);
        // Background 3 removes background 2's gold bonus (10 to 0) and sets att to 6.
        shell.Run("click BgBtn(Clone)/btn#3");
        Assert.Equal(0, Opt.dia);
        Assert.Equal("2", Game.Find<Image>("Canvas/BG").sprite.name);
        Assert.Equal(0f, P.info.gold);
        Assert.Equal(6f, P.info.att);
        // Reselecting the owned background 2 costs nothing, brings back its sprite, and puts att
        // back to 1.
        shell.Run("click BgBtn(Clone)/btn#2");
        Assert.Equal("1", Game.Find<Image>("Canvas/BG").sprite.name);
        Assert.Equal(1f, P.info.att);
        Assert.Equal("사용중", Txt("BgBtn(Clone)/btn/text#2"));
        shell.Run("quit");

        // The next start shows the chosen picture, and the ability is applied once.
        Game.Start(prefs);
        Assert.Equal("1", Game.Find<Image>("Canvas/BG").sprite.name);
        Assert.Equal(10f, P.info.gold);
    }

    [Fact]
    public void PotionsBuffWithIconAndCooldownAndAutoReuses()
    {
        var shell = Game.Start();
        // Sets up one of potion 0 and two of potion 1.
        PotionMgr.Instance.Add(0, 1);
        PotionMgr.Instance.Add(1, 2);
        // Using potion 0 drops its count to 0, starts the ATT buff, shows the buff icon and a cool
        // overlay, and counts toward USE_POTION.
        shell.Run("click PotionBtn(Clone)#1");
        Assert.Equal("0", Txt("PotionBtn(Clone)/count#1"));
        Assert.True(P.buffMgr.IsActive(BuffType.ATT));
        Assert.Equal("potion_1_A", Game.Find<Image>("Buffs/WindowBuff(Clone)").sprite.name);
        Assert.NotNull(Shell.Find("PotionBtn(Clone)/cool"));
        Assert.Equal(1, QuestMgr.Instance.GetValue(QuestType.USE_POTION));
        // 10.2 seconds outlast both the buff and the cooldown. Potion 0 now has none left, so
        // clicking it again starts no cooldown.
        shell.Run("step 10.2");
        Assert.Null(Shell.Find("Buffs/WindowBuff(Clone)"));
        Assert.Null(Shell.Find("PotionBtn(Clone)/cool"));
        shell.Run("click PotionBtn(Clone)#1");
        Assert.Null(Shell.Find("PotionBtn(Clone)/cool"));

        // AutoPotion uses one of potion 1 right away (2 to 1), then uses another once the buff
        // ends.
        shell.Run("click AutoPotion");
        Assert.Equal("1", Txt("PotionBtn(Clone)/count#2"));
        shell.Run("step 10.2");
        Assert.Equal("0", Txt("PotionBtn(Clone)/count#2"));
    }

    [Fact]
    public void QuestsCountAndPayEveryFullMultiple()
    {
        var shell = Game.Start();
        // Taps and one ad view feed the TOUCH and WATCH_AD counters.
        shell.Run("tap 2");
        Assert.True(QuestMgr.Instance.GetValue(QuestType.TOUCH) > 0);
        shell.Run("click AdGold");
        Assert.Equal(1, QuestMgr.Instance.GetValue(QuestType.WATCH_AD));
        int touches = QuestMgr.Instance.GetValue(QuestType.TOUCH);
        // Tops TOUCH up to 250, whatever count the taps reached.
        for (int i = touches; i < 250; i++)
            QuestMgr.Instance.Add(QuestType.TOUCH);
        shell.Run("click QuestListBtn");
        Assert.True(Game.Find<Image>("QuestListBtn/notify").enabled);
        BigInteger gold = Opt.gold;
        // A claim pays 100 for each full hundred and keeps the rest. 250 pays 200 and leaves 50 /
        // 100.
        shell.Run("click QuestBtn(Clone)/btn#1");
        Assert.Equal(gold + 200, Opt.gold);
        Assert.Equal("50 / 100", Txt("QuestBtn(Clone)/value#1"));
        // With less than one full hundred left, a second claim is refused and the shell returns an
        // error.
        Assert.Contains("error", shell.Run("click QuestBtn(Clone)/btn#1"));
        // Quest 4 pays 500 more (700 in total). With nothing left to claim, the notify dot turns
        // off.
        shell.Run("click QuestBtn(Clone)/btn#4");
        Assert.Equal(gold + 700, Opt.gold);
        Assert.False(Game.Find<Image>("QuestListBtn/notify").enabled);
    }

    [Fact]
    public void FreeGoldPaysAndLocksAcrossARestart()
    {
        string prefs = Game.NewPrefs();
        var shell = Game.Start(prefs);
        // Free gold pays 1000 once. After one step the lock's time label ends with 초, and further
        // clicks are refused.
        shell.Run("click FreeGold");
        Assert.Equal(1000, (int)Opt.gold);
        Assert.Equal("골드 +1000", Txt("Ex/text"));
        shell.Run("step 1");
        Assert.EndsWith("초", Txt("FreeGold/lock/time"));
        Assert.Contains("error", shell.Run("click FreeGold"));
        BigInteger gold = Opt.gold;
        shell.Run("quit");

        // The lock's end time is kept in prefs, so after a restart the lock is still shown and
        // clicking pays nothing.
        shell = Game.Start(prefs);
        Assert.NotNull(Shell.Find("FreeGold/lock"));
        Assert.Contains("error", shell.Run("click FreeGold"));
        Assert.Equal(gold, Opt.gold);
    }

    [Fact]
    public void AdTimersGrowWithRankGivePotionsAndNothingOnAFailedAd()
    {
        var shell = Game.Start();
        // A stored count of 2 raises the gold ad's reward: this click pays 4200, and the label
        // then offers 5700.
        PlayerPrefs.SetInt("AdFreeGoldTimerUIGOLD", 2);
        shell.Run("click AdGold");
        Assert.Equal(4200, (int)Opt.gold);
        Assert.Equal("+ 5700", Txt("AdGold/gold"));
        // The potion ad sets the third potion's count to 3.
        shell.Run("click AdPotion");
        Assert.Equal("3", Txt("PotionBtn(Clone)/count#3"));

        // On a fresh start, setting the static fail flag makes the ad fail: a message shows, no
        // gold is paid, no lock appears, and the button still takes clicks.
        shell = Game.Start();
        UnityAdsRewarded.fail = true;
        // fail is static, so the finally block resets it; otherwise later tests would also get
        // failed ads.
        try
        {
            shell.Run("click AdGold");
            Assert.Equal("광고가 제대로 완료되지 않았습니다", Txt("Ex/text"));
            Assert.Equal(0, (int)Opt.gold);
            Assert.Null(Shell.Find("AdGold/lock"));
                Assert.Contains("clicked", shell.Run("click AdGold"));
        }
        finally { UnityAdsRewarded.fail = false; }
    }

    [Fact]
    public void AdBuffRunsForItsTimeThenEnds()
    {
        string prefs = Game.NewPrefs();
        var shell = Game.Start(prefs);
        var buffs = AdBuffCollTimeMgr.Instance;
        // The GOLD multiplier starts at 1.
        Assert.Equal(1f, buffs.Get(AdBuffType.GOLD));
        // Clicking the buff's label only flips what it shows; no buff without the ad.
        shell.Run("click AdBuffCollTimeUI(Clone)#1");
        shell.Run("click AdBuffCollTimeUI(Clone)#1");
        Assert.Equal(1f, buffs.Get(AdBuffType.GOLD));
        shell.Run("click AdBuffShopBtn");
        // Buying the first ad buff and stepping one second doubles GOLD only. ATT stays 1, and the
        // label shows x2.0.
        shell.Run("click AdBuffBtn(Clone)/btn#1");
        shell.Run("step 1");
        Assert.Equal(2f, buffs.Get(AdBuffType.GOLD));
        Assert.Equal(1f, buffs.Get(AdBuffType.ATT));
        Assert.Equal("x2.0", Txt("AdBuffCollTimeUI(Clone)/value#1"));
        // Setting the stored end to one second in the past before quit makes the buff already
        // expired at the next start. One step later GOLD and its label are back to 1.
        PlayerPrefs.SetString("AdBuffTypeGOLD", DateTime.Now.AddSeconds(-1).ToString());
        shell.Run("quit");

        shell = Game.Start(prefs);
        shell.Run("step 0.1");
        Assert.Equal(1f, AdBuffCollTimeMgr.Instance.Get(AdBuffType.GOLD));
        Assert.Equal("x1.0", Txt("AdBuffCollTimeUI(Clone)/value#1"));
    }

    [Fact]
    public void AdServicesInterstitialBannerAndAdAddGoldPopup()
    {
        var shell = Game.Start();
        var log = new List<string>();
        Action<string> hook = log.Add;
        // Logged is a static event, so the handler is removed in finally to keep this test's log
        // out of other tests.
        EngineHost.Logged += hook;
        try
        {
            // With rand fixed at 100, the PvP click shows an interstitial, which the log confirms.
            Game.Find<AdmobPercentUI>("PvPBtn").rand = 100f;
            shell.Run("click PvPBtn");
            Assert.Contains(log, l => l.Contains("interstitial ad: shown"));

            Assert.True(AdmobBannerScript.Instance.visible);
            // The banner's visible flag follows the Banner object's active state.
            Shell.Find("Banner").SetActive(false);
            Assert.False(AdmobBannerScript.Instance.visible);

            var pop = Shell.Find("Canvas").transform.Find("AdAddGold").gameObject;
            pop.SetActive(true);
            int calls = 0;
            // Show puts the amount, formatted by ToCalcValue, into the gold text and stores the
            // callback. Ok and cancel each call it once, for 2 calls in total, and the popup ends
            // up closed.
            pop.GetComponent<AdAddGoldUI>().Show(1234, () => calls++);
            Assert.Equal(1234.ToCalcValue(), Txt("AdAddGold/gold"));
            shell.Run("click AdAddGold/ok");
            shell.Run("click AdAddGold/cancel");
            Assert.Equal(2, calls);
            Assert.False(pop.activeSelf);

            // VictoryUI's ok shows the interstitial when Rand(30) hits: seed 1 draws 24.9, seed 2 77.1.
            foreach (int seed in new[] { 2, 1 })
            {
                log.Clear();
                Shell.Find("Canvas").transform.Find("Victory").gameObject.SetActive(true);
                // The seed is set before the click so that Rand(30) draws from it.
                EngineHost.Seed = seed;
                shell.Run("click Victory/ok");
                Assert.Equal(seed == 1, log.Exists(l => l.Contains("interstitial ad: shown")));
                // With or without the ad, three seconds after ok the shell is back on main.
                shell.Run("step 3");
                Assert.Contains("scene: main", shell.Run("show Gold"));
            }
        }
        finally { EngineHost.Logged -= hook; }
    }

    [Fact]
    public void FaceBookPaysOnceOpensTheLinkAndStaysHidden()
    {
        string prefs = Game.NewPrefs();
        var shell = Game.Start(prefs);
        shell.Run("click OptionBtn");
        shell.Run("click EtcTab");
        // The button pays 1000 gold, opens its page, and removes itself. The payout is remembered,
        // so after a restart the button stays gone and gold stays at 1000.
        shell.Run("click FaceBook");
        Assert.Equal(1000, (int)Opt.gold);
        Assert.Contains("https://facebook.example/kicker", EngineHost.OpenedUrls);
        Assert.Null(Shell.Find("FaceBook"));
        shell.Run("quit");

        shell = Game.Start(prefs);
        shell.Run("click OptionBtn");
        shell.Run("click EtcTab");
        Assert.Null(Shell.Find("FaceBook"));
        Assert.Equal(1000, (int)Opt.gold);
    }

    [Fact]
    public void UseGoldRewardTypeSpendsOnlyWhenEnough()
    {
        Game.Start();
        Opt.AddGold(100);
        Opt.AddDia(10);
        PotionMgr.Instance.AllAdd(2);
        // Amounts above the balance fail and spend nothing: 101 against 100 gold, 11 against 10
        // diamonds, 3 against 2 potions.
        Assert.False(Util.UseGoldRewardType(101, RewardType.GOLD));
        Assert.False(Util.UseGoldRewardType(11, RewardType.DIA));
        Assert.False(Util.UseGoldRewardType(3, RewardType.POTION));
        Assert.Equal(100, (int)Opt.gold);
        Assert.Equal(10, Opt.dia);
        // Affordable amounts are spent: 100 − 60 = 40 gold, 10 − 4 = 6 diamonds, and the second
        // potion button then shows 1.
        Assert.True(Util.UseGoldRewardType(60, RewardType.GOLD));
        Assert.True(Util.UseGoldRewardType(4, RewardType.DIA));
        Assert.True(Util.UseGoldRewardType(1, RewardType.POTION));
        Assert.Equal(40, (int)Opt.gold);
        Assert.Equal(6, Opt.dia);
        Assert.Equal("1", Txt("PotionBtn(Clone)/count#2"));

        // The BigInteger overload does the same balance check: 41 and 7 fail, and the exact
        // amounts 40 and 6 empty both balances.
        Assert.False(Util.UseGoldRewardType(new BigInteger(41), RewardType.GOLD));
        Assert.False(Util.UseGoldRewardType(new BigInteger(7), RewardType.DIA));
        Assert.True(Util.UseGoldRewardType(new BigInteger(40), RewardType.GOLD));
        Assert.True(Util.UseGoldRewardType(new BigInteger(6), RewardType.DIA));
        Assert.Equal(0, (int)Opt.gold);
        Assert.Equal(0, Opt.dia);
        // The BigInteger overload has no potion branch: it passes and spends nothing.
        Assert.True(Util.UseGoldRewardType(new BigInteger(5), RewardType.POTION));
        // The potion count is unchanged, so IsValidUseReward(1) still holds.
        Assert.True(PotionMgr.Instance.IsValidUseReward(1));
    }

    [Fact]
    public void UpgradeValueAndPotionRewardRules()
    {
        Game.Start();
        // Each Upgrade call adds 1 to POTION_TIME_A's value, taking it from 0 to 3.
        Assert.Equal(0f, UpgradeMgr.Instance.GetValue(UpgradeType.POTION_TIME_A));
        for (int i = 0; i < 3; i++)
            UpgradeMgr.Instance.Upgrade((int)UpgradeType.POTION_TIME_A);
        Assert.Equal(3f, UpgradeMgr.Instance.GetValue(UpgradeType.POTION_TIME_A));

        // Index 0 is valid even before any potions are added. With two of potion 0 and one of
        // potion 1, index 1 is invalid.
        Assert.True(PotionMgr.Instance.IsValidUseReward(0));
        PotionMgr.Instance.Add(0, 2);
        PotionMgr.Instance.Add(1, 1);
        Assert.False(PotionMgr.Instance.IsValidUseReward(1));
        PotionMgr.Instance.Add(2, 1);
        // One of potion 2 makes index 1 valid, while index 2 stays invalid.
        Assert.True(PotionMgr.Instance.IsValidUseReward(1));
        Assert.False(PotionMgr.Instance.IsValidUseReward(2));
    }

    [Fact]
    public void LockTimerLocksUntilItsStoredEndThenClears()
    {
        string prefs = Game.NewPrefs();
        var shell = Game.Start(prefs);
        var lk = Game.Find<LockTimerUI>("FreeGold");
        // IsTimeCheck stays false until the free-gold click starts the lock. The remaining time
        // then lies between 890 and 900 seconds.
        Assert.False(lk.IsTimeCheck());
        shell.Run("click FreeGold");
        Assert.True(lk.IsTimeCheck());
        Assert.InRange(lk.GetRemainTime(), 890f, 900f);
        // Setting FREE_GOLD_TIMER to one second in the past before quit makes the next start clear
        // the lock within one step and empty the key, so the button takes clicks again.
        PlayerPrefs.SetString("FREE_GOLD_TIMER", DateTime.Now.AddSeconds(-1).ToString());
        shell.Run("quit");

        shell = Game.Start(prefs);
        shell.Run("step 0.1");
        Assert.Null(Shell.Find("FreeGold/lock"));
        Assert.Equal("", PlayerPrefs.GetString("FREE_GOLD_TIMER"));
        Assert.Contains("clicked", shell.Run("click FreeGold"));
    }
}
