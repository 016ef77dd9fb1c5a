using UnityEngine;
using Xunit;

// J1, J17, J22: the start, the settings and the first-run help, through the host.
public class StartTests
{
    [Fact]
    public void StartReachesMainWithThePlayerAndATargetAndKeepsPrefs()
    {
        string prefs = Game.NewPrefs();
        var shell = Game.Start(prefs, toMain: false);
        Assert.Contains("scene: intro", shell.Run("show"));
        shell.Run("click StartBtn");
        shell.Run("step 2.5");
        string screen = shell.Run("show");
        Assert.Contains("scene: main  gold: 0", screen);
        Assert.Contains("[PLAYER hp 100/100]", screen);
        Assert.Contains("[ENEMY hp", screen);
        GameOption.Instance.AddGold(7);
        shell.Run("quit");

        // A second start keeps the PlayerPrefs: the first-run wipe does not run again.
        shell = Game.Start(prefs);
        Assert.Contains("gold: 7", shell.Run("show Gold"));
    }
}
