/*
 * Runs the account, ranking, PvP and service button flows against an in-process GameServer on
 * loopback. xUnit builds a new instance for each test. The constructor starts a fresh server,
 * points the EngineHost proxy at its port and collects log lines, and Dispose undoes all three.
 * Tests seed accounts with Add, reach a registered state through Registered or through the Account
 * panel with Register, then compare screen text, prefs and the server's account records.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// Account, ranking, PvP and the service buttons, against the game server stand-in started
// in-process on loopback (the engine's WWW reaches it as its proxy).
public class ServerTests : IDisposable
{
    /// <summary>
    /// A new server per test, so seeded accounts never carry over between tests.
    /// </summary>
    readonly GameServer server = new GameServer();
    readonly List<string> logs = new List<string>();

    public ServerTests()
    {
        server.Start();
        EngineHost.ServerProxy = "http://127.0.0.1:" + server.Port;
        // Every logged line is kept so tests can count errors and service calls.
        EngineHost.Logged += logs.Add;
    }

    public void Dispose()
    {
        EngineHost.Logged -= logs.Add;
        EngineHost.ServerProxy = null; // EngineHost.Reset leaves it as set
        server.Stop();
    }

    void Add(string id, string nick, int score, int proj = 0, string equips = "")
    {
        // Replaces any account with the same id, and sets both the current and max projectile to
        // proj.
        server.Accounts[id] = new GameServer.Account { Id = id, Nick = nick, Score = score, CurrProj = proj, MaxProj = proj, Equips = equips };
    }

    static Shell Registered(int seed = 1)
    {
        var shell = Game.Start(seed: seed);
        // These NICK and REGIST values are what later flows treat as a registered player.
        PlayerPrefs.SetString("NICK", "kicker");
        PlayerPrefs.SetString("REGIST", "COMPLETE");
        return shell;
    }

    static string Register(Shell shell, string nick)
    {
        // Null leaves the input untouched, which is the empty nick case.
        if (nick != null)
            shell.Run("type Account/input " + nick);
        shell.Run("click Account/ok");
        // 0.1 s lets the server's answer arrive before the screen is read.
        shell.Run("step 0.1");
        return shell.Run("show");
    }

    [Fact]
    public void AccountChecksTheNickRegistersItAndTheNextStartSendsTheBuild()
    {
        // Seeds an existing nick for the duplicate check.
        Add("p2", "taken", 0);
        string prefs = Game.NewPrefs();
        var shell = Game.Start(prefs);
        shell.Run("click AccountBtn");
        // Empty, too long (over 10) and banned words are refused before the server is asked.
        foreach (var nick in new[] { null, "abcdefghijk", "운영자kim" })
            Assert.Contains("Ex/text: 잘못된 아이디입니다", Register(shell, nick));
        Assert.Contains("Ex/text: 중복된 아이디입니다", Register(shell, "taken"));
        string screen = Register(shell, "kicker");
        Assert.Contains("Ex/text: 등록되었습니다", screen);
        // Success closes the panel, so its ok button is gone.
        Assert.DoesNotContain("Account/ok", screen);
        Assert.Equal("kicker", PlayerPrefs.GetString("NICK"));
        Assert.Equal("COMPLETE", PlayerPrefs.GetString("REGIST"));
        // The server files the new account as player1, with no equipment sent yet.
        Assert.Equal("kicker", server.Accounts["player1"].Nick);
        Assert.Equal("", server.Accounts["player1"].Equips);
        shell.Run("quit");

        Game.Start(prefs);
        // On the next start, the six-slot equipment string, all zeros, is sent.
        Assert.Equal("0|0|0|0|0|0|", server.Accounts["player1"].Equips);
    }

    [Fact]
    public void RankingListsRegisteredPlayersByScoreWithMedalsAndTheOwnRow()
    {
        Add("p2", "alpha", 120);
        Add("p3", "beta", 90);
        Add("player1", "kicker", 30);
        Add("p4", "gamma", 45);
        Add("p5", null, 500); // sent a build but never registered
        var shell = Registered();
        shell.Run("click RankingBtn");
        shell.Run("step 0.1");
        string screen = shell.Run("show Ranking");
        // Keeps only the list row lines, then strips their common path prefix before comparing.
        string rows = string.Join("\n", Array.FindAll(screen.Split('\n'), l => l.Contains("RankList(Clone)/")));
        // Sorted by score, highest first, with p5 left out. Ranks 1 to 3 get the gold, silver and
        // bronze icons, and rank 4's medal image is off.
        Assert.Equal(string.Join("\n",
            "rank: 1", "medal [image icon_gold]", "id: p2", "score: 120 점",
            "rank: 2", "medal [image icon_silver]", "id: p3", "score: 90 점",
            "rank: 3", "medal [image icon_bronze]", "id: p4", "score: 45 점",
            "rank: 4", "medal [image - off]", "id: player1", "score: 30 점"),
            rows.Replace("Canvas/Ranking/list/RankList(Clone)/", ""));
        // The own row repeats player1's rank and score.
        Assert.Contains("my/rank: 4", screen);
        Assert.Contains("my/score: 30 점", screen);
    }

    [Fact]
    public void PvPSpendsATicketFightsARankedRivalAndSendsTheScore()
    {
        Add("player1", "kicker", 30);
        // The rival has a score of 120 and an equipment string whose first two slots are non-zero.
        Add("p2", "alpha", 120, 3, "1|2|0|0|0|0|");
        var shell = Registered(seed: 11);
        shell.Run("click PvPBtn");
        shell.Run("step 0.5");
        string screen = shell.Run("show");
        Assert.Contains("scene: pvp", screen);
        // Entering spends one of ten tickets.
        Assert.Equal(9, GameOption.Instance.battleEnter);
        Assert.Contains("Hp/playerName: kicker", screen);
        Assert.Contains("Hp/enemyName: alpha", screen);
        Assert.Contains("Hp/playerScore: 30", screen);
        Assert.Contains("Hp/enemyScore: 120", screen);
        Assert.Contains("Hp/enemy/text: 110 / 110", screen); // the rival's equipment adds HP

        // Knocking the rival out wins at once: +MAX_PVP_TERM, saved and sent.
        shell.Run("tap 250");
        shell.Run("step 0.5");
        Assert.Contains("Hp/enemy/text: 0 / 110", shell.Run("show Hp"));
        // 30 plus the 15-point win gives 45, and the same 45 is stored on the server.
        Assert.Contains("Victory/score: 45<color=#00ff00>(15)</color>", shell.Run("show Victory"));
        Assert.Equal(45, server.Accounts["player1"].Score);
        shell.Run("click Victory/ok");
        shell.Run("step 3");
        // After ok and 3 s, the mode is back to normal and the main scene is loaded.
        Assert.Equal(GameModeType.NORMAL, GameOption.Instance.mode);
        Assert.Contains("scene: main", shell.Run("show"));

        // Left alone, both sides' shots cancel; at MAX_PVP_TIME equal HP shares are not a win.
        shell.Run("click PvPBtn");
        // Half a second past the limit, so the time-out result is already shown.
        shell.Run("step " + (Define.MAX_PVP_TIME + 0.5f));
        Assert.Contains("Defeat/score: 30<color=#ff0000>(-15)</color>", shell.Run("show Defeat"));
        // The server score stays at 30, and a second ticket is spent, leaving 8.
        Assert.Equal(30, server.Accounts["player1"].Score);
        Assert.Equal(8, GameOption.Instance.battleEnter);
        shell.Run("click Defeat/ok");
        shell.Run("step 3");
        Assert.Contains("scene: main", shell.Run("show"));
        Assert.Equal(GameModeType.NORMAL, GameOption.Instance.mode);
    }

    [Fact]
    public void PvPNeedsATicketAndARegistration()
    {
        var shell = Game.Start();
        shell.Run("click PvPBtn");
        string screen = shell.Run("show");
        // While unregistered, the button opens the Account panel and spends no ticket.
        Assert.Contains("Account/ok", screen);
        Assert.Contains("scene: main  gold: 0  dia: 0  ticket: 10", screen);

        // All ten tickets are removed and the flag is set, so only the ticket check is left to
        // block.
        GameOption.Instance.AddBattleEnter(-10);
        PlayerPrefs.SetString("REGIST", "COMPLETE");
        shell.Run("click PvPBtn");
        shell.Run("step 0.5");
        Assert.Contains("Ex/text: 티켓이 부족합니다", shell.Run("show"));
        Assert.Contains("scene: main", shell.Run("show"));
    }

    [Fact]
    public void ServiceButtonsRunTheirStandIns()
    {
        var shell = Game.Start();
        shell.Run("click OptionBtn");
        shell.Run("click EtcTab");
        foreach (var b in new[] { "Leaderboard", "Achievement", "SaveCloud", "LoadCloud" })
            shell.Run("click " + b);
        // Each button logs one line, in click order.
        Assert.Equal(new[] { "[log] Social: ShowLeaderboardUI", "[log] Social: ShowAchievementsUI", "[log] cloud: save asked", "[log] cloud: load asked" },
            logs.FindAll(l => l.Contains("Social") || l.Contains("cloud")));
    }

    [Fact]
    public void WithTheServerDownTheScriptsShowTheirFailureAndLogTheError()
    {
        server.Stop(); // the proxy now points at a closed loopback port
        string prefs = Game.NewPrefs();
        var shell = Game.Start(prefs);
        shell.Run("click AccountBtn");
        // A refused request shows no message and leaves the panel open. Each attempt logs one
        // Connection refused.
        Assert.DoesNotContain("Ex/text", Register(shell, "kicker"));
        Assert.Contains("Account/ok", Register(shell, "kicker")); // still open, a retry asks again
        Assert.Equal(2, logs.FindAll(l => l == "[log] Connection refused").Count);
        Assert.Equal("", PlayerPrefs.GetString("NICK"));

        PlayerPrefs.SetString("REGIST", "COMPLETE");
        shell.Run("quit");
        shell = Game.Start(prefs);
        Assert.Equal(3, logs.FindAll(l => l == "[log] Connection refused").Count); // the start's RefreshDB
        shell.Run("click PvPBtn");
        shell.Run("step 0.1");
        // PvP finds no rival and spends no ticket, so the count stays at 10.
        Assert.Contains("Ex/text: 대상을 찾지 못했습니다", shell.Run("show"));
        Assert.Equal(10, GameOption.Instance.battleEnter);
        shell.Run("click RankingBtn");
        shell.Run("step 0.1");
        // The ranking list also fails to load and shows its own message.
        Assert.Contains("Ex/text: 리스트를 불러오지 못했습니다", shell.Run("show"));
    }

    [Fact]
    public void BadAnswersAreNotTakenAsARegistration()
    {
        foreach (var (status, body) in new[] { ("500 Error", "{\"error\":1}"), ("200 OK", "<html>") })
        {
            // Port 0 picks a free port, and the proxy is pointed at it for this round.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            EngineHost.ServerProxy = "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port;
            // Serves every connection the same fixed reply: it reads the request once, then writes
            // the status line, a Content-Length equal to the ASCII body's length, and Connection:
            // close. Stopping the listener makes the accept throw, which ends the loop.
            Task.Run(async () =>
            {
                try
                {
                    while (true)
                        using (var c = await l.AcceptTcpClientAsync())
                        {
                            var s = c.GetStream();
                            await s.ReadAsync(new byte[8192]);
                            await s.WriteAsync(Encoding.ASCII.GetBytes($"HTTP/1.1 {status}\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n{body}"));
                        }
                }
                catch (Exception) { } // stopped
            });
            var shell = Game.Start();
            shell.Run("click AccountBtn");
            string screen = Register(shell, "kicker");
            // Neither a 500 nor a 200 with a non-JSON body counts as a registration: no message
            // appears, the panel stays open and NICK stays empty.
            Assert.DoesNotContain("Ex/text", screen);
            Assert.Contains("Account/ok", screen);
            Assert.Equal("", PlayerPrefs.GetString("NICK"));
            l.Stop();
        }
        // Both the error status and the parse error are logged.
        Assert.Contains("[log] 500 Error", logs);
        Assert.Contains("[error] JSONObject: cannot parse <html>", logs);
    }
}
