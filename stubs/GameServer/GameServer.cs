// Stand-in for the game's web server (http://game-server.example/kicker/*.php): a minimal HTTP/1.1
// server on loopback only. The engine's WWW reaches it as an HTTP proxy (setting KICK_SERVER_PROXY),
// so its request lines name the absolute address. It keeps the accounts it is
// sent in memory (and in the JSON file named by KICK_SERVER_DATA, if set) and answers from them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

public class GameServer
{
    /// <summary>One player as the server keeps it; registered once it has a nick.</summary>
    public class Account
    {
        public string Id { get; set; }
        public string Nick { get; set; }
        public int CurrProj { get; set; }
        public int MaxProj { get; set; }
        public string Equips { get; set; } = "";
        public int Score { get; set; }
    }

    /// <summary>Accounts by id; lock the dictionary when reading it while the server runs.</summary>
    public Dictionary<string, Account> Accounts { get; } = new Dictionary<string, Account>();
    public int Port { get; private set; }
    readonly string dataPath = Environment.GetEnvironmentVariable("KICK_SERVER_DATA");

    TcpListener listener;

    public GameServer()
    {
        if (!string.IsNullOrEmpty(dataPath) && File.Exists(dataPath))
            foreach (var a in JsonSerializer.Deserialize<List<Account>>(File.ReadAllText(dataPath)))
                Accounts[a.Id] = a;
    }

    public void Start()
    {
        listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        var l = listener;
        Task.Run(async () =>
        {
            try { while (true) { var c = await l.AcceptTcpClientAsync(); _ = Task.Run(() => Serve(c)); } }
            catch (Exception) { } // listener stopped
        });
    }

    public void Stop()
    {
        listener?.Stop();
        listener = null;
    }

    void Serve(TcpClient client)
    {
        using (client)
        {
            try
            {
                var net = client.GetStream();
                var s = new BufferedStream(net);
                var req = ReadLine(s).Split(' ');
                int length = 0;
                string line;
                while ((line = ReadLine(s)).Length > 0)
                {
                    if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                        length = int.Parse(line.Substring(15));
                }
                var body = new byte[length];
                s.ReadExactly(body);
                var bytes = Encoding.UTF8.GetBytes(Answer(new Uri(req[1]).AbsolutePath, Decode(Encoding.UTF8.GetString(body))));
                var head = $"HTTP/1.1 200 OK\r\nContent-Type: text/plain; charset=utf-8\r\n" +
                           $"Content-Length: {bytes.Length}\r\nConnection: close\r\n\r\n";
                net.Write(Encoding.ASCII.GetBytes(head));
                net.Write(bytes);
            }
            catch (Exception) { } // a broken request just closes the connection
        }
    }

    /// <summary>The answer to one script call.</summary>
    string Answer(string path, Dictionary<string, string> f)
    {
        lock (Accounts)
        {
            switch (path)
            {
                case "/kicker/checkgameid.php":
                    return "{\"error\":0,\"isalready\":" + (Accounts.Values.Any(a => a.Nick == f["nick"]) ? 1 : 0) + "}";
                case "/kicker/account.php":
                    Get(f["id"]).Nick = f["nick"];
                    break;
                case "/kicker/updateDB.php":
                    var acc = Get(f["id"]);
                    acc.CurrProj = int.Parse(f["currProj"]);
                    acc.MaxProj = int.Parse(f["maxProj"]);
                    acc.Equips = f["equips"];
                    break;
                case "/kicker/updateScore.php":
                    Get(f["id"]).Score = int.Parse(f["score"]);
                    break;
                case "/kicker/loadRanking.php":
                    return string.Concat(Accounts.Values.Where(a => !string.IsNullOrEmpty(a.Nick))
                        .OrderByDescending(a => a.Score)
                        .Select(a => $"{a.Id},{a.Nick},{a.CurrProj},{a.MaxProj},{a.Equips},{a.Score}\n"));
                default:
                    throw new ArgumentException("unknown address " + path);
            }
            if (!string.IsNullOrEmpty(dataPath))
                File.WriteAllText(dataPath, JsonSerializer.Serialize(Accounts.Values.ToList()));
            return "{\"error\":0}";
        }
    }

    Account Get(string id)
    {
        if (!Accounts.TryGetValue(id, out var a)) Accounts[id] = a = new Account { Id = id };
        return a;
    }

    static Dictionary<string, string> Decode(string s)
    {
        var d = new Dictionary<string, string>();
        foreach (var pair in s.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            var kv = pair.Split('=', 2);
            d[WebUtility.UrlDecode(kv[0])] = WebUtility.UrlDecode(kv[1]);
        }
        return d;
    }

    static string ReadLine(Stream s)
    {
        var b = new List<byte>();
        int c;
        while ((c = s.ReadByte()) >= 0 && c != '\n') b.Add((byte)c);
        return Encoding.UTF8.GetString(b.ToArray()).TrimEnd('\r');
    }
}
