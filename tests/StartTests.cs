/*
 * Starts the game through the host shell, from the intro scene when toMain is false, and checks
 * the path from intro to main, the option panel's sound and effect settings, the first-run help,
 * and the gold listeners. Persistence is checked the same way each time: quit writes the prefs
 * file, and a second Game.Start with that file must see the saved values.
 */
using UnityEngine;
using Xunit;

// The start, the settings and the first-run help, through the host.
public class StartTests
{
    [Fact]
    public void StartReachesMainWithThePlayerAndATargetAndKeepsPrefs()
    {
        string prefs = Game.NewPrefs();
        // With toMain false the shell stays on intro. StartBtn plus three seconds reaches main
        // with gold 0, a full-hp player, and an enemy.
        var shell = Game.Start(prefs, toMain: false);
        Assert.Contains("scene: intro", shell.Run("show"));
        shell.Run("click StartBtn");
        shell.Run("step 3");
        string screen = shell.Run("show");
        Assert.Contains("scene: main  gold: 0", screen);
        Assert.Contains("[PLAYER hp 100/100]", screen);
        Assert.Contains("[ENEMY hp", screen);
        // Gold added before quit must still be there after the restart.
        GameOption.Instance.AddGold(7);
        shell.Run("quit");

        // A second start keeps the PlayerPrefs: the first-run wipe does not run again.
        shell = Game.Start(prefs);
        Assert.Contains("gold: 7", shell.Run("show Gold"));
    }
    [Fact]
    public void SettingsToggleSoundAndEffectsSetVolumesSwitchTabsAndQuit()
    {
        string prefs = Game.NewPrefs();
        var shell = Game.Start(prefs);
        var audio = SingletonMonoBehaviour<AudioMgr>.Instance;
        // Background music starts out playing, looping, and unmuted.
        Assert.True(audio.bgAudio.isPlaying && audio.bgAudio.loop && !audio.bgAudio.mute);
        shell.Run("click OptionBtn");
        // Sound off mutes bgAudio, but the sliders still set the volumes to 0.3 and 0.6.
        shell.Run("click SoundOnOff");
        shell.Run("click EffectOnOff");
        Assert.False(audio.IsAudioOn());
        Assert.False(GameOption.Instance.IsEffOn());
        Assert.Contains("SoundOnOff/on [image - off]", shell.Run("show SoundOnOff"));
        shell.Run("slide BGVolume 0.3");
        shell.Run("slide EffVolume 0.6");
        Assert.Equal(0.3f, audio.bgAudio.volume);
        Assert.Equal(0.6f, audio.effectAudio.volume);
        Assert.True(audio.bgAudio.mute);

        // Effects off: taps still hit, but no damage text shows; back on, they show again.
        shell.Run("click Option/close");
        shell.Run("tap 3");
        shell.Run("step 0.1");
        Assert.DoesNotContain("DamageText(Clone)", shell.Run("show"));
        shell.Run("click OptionBtn");
        shell.Run("click EffectOnOff");
        shell.Run("click Option/close");
        shell.Run("tap 3");
        shell.Run("step 0.1");
        Assert.Contains("DamageText(Clone)", shell.Run("show"));
        shell.Run("quit");

        // The next start keeps sound off and the volumes; the tabs show one panel each.
        shell = Game.Start(prefs);
        audio = SingletonMonoBehaviour<AudioMgr>.Instance;
        Assert.False(audio.IsAudioOn());
        // Effects were turned back on before quit, so they start on. Sound stays off, and the
        // music volume stays at 0.3.
        Assert.True(GameOption.Instance.IsEffOn());
        Assert.Equal(0.3f, audio.bgAudio.volume);
        Assert.Contains("Mute/off [image -]", shell.Run("show Mute"));
        shell.Run("click OptionBtn");
        Assert.Contains("SoundOnOff/off [image -]", shell.Run("show SoundOnOff"));
        Assert.Equal(0.6f, Game.Find<UnityEngine.UI.Slider>("EffVolume").value);
        shell.Run("click EtcTab");
        // The tabs are exclusive: only the selected panel exists.
        Assert.True(Shell.Find("Option/Etc") != null && Shell.Find("Option/Sound") == null);
        shell.Run("click SoundTab");
        Assert.True(Shell.Find("Option/Sound") != null && Shell.Find("Option/Etc") == null);
        // Mute turns the audio back on and changes the icon.
        shell.Run("click Mute");
        Assert.True(audio.IsAudioOn());
        Assert.Contains("Mute/off [image - off]", shell.Run("show Mute"));
        shell.Run("click EtcTab");
        // Quit ends the session, and the shell reports that it is done.
        Assert.Contains("application quit", shell.Run("click Quit"));
        Assert.True(shell.Done);
    }

    [Fact]
    public void FirstRunHelpAndMessagesShowOnceAndQuitWritesTheMarker()
    {
        string prefs = Game.NewPrefs();
        var shell = Game.Start(prefs, toMain: false);
        shell.Run("click StartBtn");
        // After 1.2 seconds the first-run hint and HowTo appear. The item shop shows its help only
        // the first time it opens.
        shell.Run("step 1.2");
        Assert.Contains("Ex/text: 화면을 터치하면 공격합니다", shell.Run("show"));
        Assert.Contains("HowTo/text", shell.Run("show HowTo"));
        shell.Run("click HowTo/ok");
        shell.Run("click ItemShopBtn");
        Assert.Contains("ItemShop/help/text", shell.Run("show ItemShop"));
        shell.Run("click ItemShop/help/ok");
        shell.Run("click ItemShop/close");
        shell.Run("click ItemShopBtn");
        Assert.DoesNotContain("help", shell.Run("show ItemShop"));
        // The HT_INGAME marker reaches the prefs file only when the game quits.
        Assert.DoesNotContain("HT_INGAME", System.IO.File.ReadAllText(prefs));
        shell.Run("quit");
        Assert.Contains("HT_INGAME", System.IO.File.ReadAllText(prefs));

        // With the marker saved, neither the hint nor HowTo shows, and the shop help stays hidden.
        shell = Game.Start(prefs, toMain: false);
        shell.Run("click StartBtn");
        shell.Run("step 1.2");
        string screen = shell.Run("show");
        Assert.DoesNotContain("Ex/text", screen);
        Assert.DoesNotContain("HowTo", screen);
        shell.Run("click ItemShopBtn");
        Assert.DoesNotContain("help", shell.Run("show ItemShop"));
    }

    [Fact]
    public void LoadingRunsEachTimeItIsEnteredAndGoldListenersHearEveryChange()
    {
        var shell = Game.Start();
        var heard = new System.Collections.Generic.List<BigInteger>();
        GameOption.GoldHandler h = g => heard.Add(g);
        // Although the handler is registered twice, each change is heard once and passes the new
        // total: 5, then 5 − 2 = 3.
        GameOption.Instance.AddCheckGold(h);
        GameOption.Instance.AddCheckGold(h);
        GameOption.Instance.AddGold(5);
        GameOption.Instance.AddGold(-2);
        Assert.Equal(new BigInteger[] { 5, 3 }, heard);
        Assert.Contains("Canvas/Gold/gold: 3", shell.Run("show Gold"));
        // After one removal, AddGold(1) is no longer heard, so the count stays at 2.
        GameOption.Instance.RemoveCheckGold(h);
        GameOption.Instance.AddGold(1);
        Assert.Equal(2, heard.Count);

        // A second trip through "loading" runs the step again and reaches "main" once more.
        SingletonMonoBehaviour<Main>.Instance.LoadingScene("main");
        shell.Run("step 0.1");
        string screen = shell.Run("show");
        Assert.Contains("scene: main  gold: 4", screen);
        Assert.Contains("[PLAYER hp", screen);
        // Re-entering main keeps the gold at 4 and a single ObjectPoolMgr.
        Assert.Single(Object.FindObjectsOfType<ObjectPoolMgr>());
        var pools = Shell.Find("ObjectPoolMgr").transform;
        int windowBuff = 0;
        // Counts the pool's children named WindowBuff. Exactly one shows the second trip through
        // loading did not add a duplicate pool.
        for (int i = 0; i < pools.childCount; i++)
            windowBuff += pools.GetChild(i).name == "WindowBuff" ? 1 : 0;
        Assert.Equal(1, windowBuff);
    }
}
