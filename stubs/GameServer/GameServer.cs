// Stand-in for the game's web server (http://game-server.example/kicker/*.php): a minimal HTTP/1.1
// server on loopback only. The engine's WWW reaches it as an HTTP proxy (setting KICK_SERVER_PROXY),
// so it takes absolute-form request lines as well as origin-form ones. It keeps the accounts it is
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
    public const string Host = "game-server.example";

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
    public string DataPath { get; set; } = Environment.GetEnvironmentVariable("KICK_SERVER_DATA");

    TcpListener listener;

    public GameServer(int port = 0)
    {
        Port = port;
        if (!string.IsNullOrEmpty(DataPath) && File.Exists(DataPath))
            foreach (var a in JsonSerializer.Deserialize<List<Account>>(File.ReadAllText(DataPath)))
                Accounts[a.Id] = a;
    }

    public void Start()
    {
        listener = new TcpListener(IPAddress.Loopback, Port);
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
                net.ReadTimeout = 10000;
                var s = new BufferedStream(net);
                var req = ReadLine(s).Split(' ');
                int length = 0;
                string line;
                while ((line = ReadLine(s)).Length > 0)
                {
                    int c = line.IndexOf(':');
                    if (c > 0 && line.Substring(0, c).Trim().Equals("Content-Length", StringComparison.OrdinalIgnoreCase))
                        length = int.Parse(line.Substring(c + 1).Trim());
                }
                var body = new byte[length];
                s.ReadExactly(body);
                int status = 200;
                string answer;
                if (req.Length < 3) { status = 400; answer = "bad request"; }
                else
                {
                    string target = req[1], host = Host;
                    if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
                    {
                        var uri = new Uri(target);
                        host = uri.Host;
                        target = uri.PathAndQuery;
                    }
                    int q = target.IndexOf('?');
                    var form = Decode(q < 0 ? "" : target.Substring(q + 1));
                    foreach (var kv in Decode(Encoding.UTF8.GetString(body))) form[kv.Key] = kv.Value;
                    string path = q < 0 ? target : target.Substring(0, q);
                    if (!host.Equals(Host, StringComparison.OrdinalIgnoreCase)) { status = 502; answer = "unknown host"; }
                    else if ((answer = Answer(path, form)) == null) { status = 404; answer = "not found"; }
                }
                var bytes = Encoding.UTF8.GetBytes(answer);
                var head = $"HTTP/1.1 {status} {(status == 200 ? "OK" : "Error")}\r\nContent-Type: text/plain; charset=utf-8\r\n" +
                           $"Content-Length: {bytes.Length}\r\nConnection: close\r\n\r\n";
                net.Write(Encoding.ASCII.GetBytes(head));
                net.Write(bytes);
            }
            catch (Exception) { } // a broken request just closes the connection
        }
    }

    /// <summary>The answer to one script call, or null for an unknown address.</summary>
    string Answer(string path, Dictionary<string, string> f)
    {
        const string ok = "{\"error\":0}", fail = "{\"error\":1}";
        f.TryGetValue("id", out var id);
        f.TryGetValue("nick", out var nick);
        lock (Accounts)
        {
            switch (path)
            {
                case "/kicker/checkgameid.php":
                    if (string.IsNullOrEmpty(nick)) return fail;
                    return "{\"error\":0,\"isalready\":" + (Accounts.Values.Any(a => a.Nick == nick) ? 1 : 0) + "}";
                case "/kicker/account.php":
                    if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(nick)) return fail;
                    if (Accounts.Values.Any(a => a.Nick == nick && a.Id != id)) return fail;
                    Get(id).Nick = nick;
                    break;
                case "/kicker/updateDB.php":
                    if (string.IsNullOrEmpty(id) || !int.TryParse(f.GetValueOrDefault("currProj"), out int curr)
                        || !int.TryParse(f.GetValueOrDefault("maxProj"), out int max)) return fail;
                    var acc = Get(id);
                    acc.CurrProj = curr;
                    acc.MaxProj = max;
                    acc.Equips = f.GetValueOrDefault("equips") ?? "";
                    break;
                case "/kicker/updateScore.php":
                    if (string.IsNullOrEmpty(id) || !int.TryParse(f.GetValueOrDefault("score"), out int score)) return fail;
                    Get(id).Score = score;
                    break;
                case "/kicker/loadRanking.php":
                    return string.Concat(Accounts.Values.Where(a => !string.IsNullOrEmpty(a.Nick))
                        .OrderByDescending(a => a.Score).ThenBy(a => a.Id, StringComparer.Ordinal)
                        .Select(a => $"{Clean(a.Id)},{Clean(a.Nick)},{a.CurrProj},{a.MaxProj},{Clean(a.Equips)},{a.Score}\n"));
                default:
                    return null;
            }
            if (!string.IsNullOrEmpty(DataPath))
                File.WriteAllText(DataPath, JsonSerializer.Serialize(Accounts.Values.ToList()));
            return ok;
        }
    }

    Account Get(string id)
    {
        if (!Accounts.TryGetValue(id, out var a)) Accounts[id] = a = new Account { Id = id };
        return a;
    }

    // A ranking line is split on commas and lines are split on newlines.
    static string Clean(string s) => (s ?? "").Replace(',', '|').Replace('\r', ' ').Replace('\n', ' ');

    static Dictionary<string, string> Decode(string s)
    {
        var d = new Dictionary<string, string>();
        foreach (var pair in s.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int e = pair.IndexOf('=');
            d[WebUtility.UrlDecode(e < 0 ? pair : pair.Substring(0, e))] = e < 0 ? "" : WebUtility.UrlDecode(pair.Substring(e + 1));
        }
        return d;
    }

    static string ReadLine(Stream s)
    {
        var b = new List<byte>();
        int c;
        while ((c = s.ReadByte()) >= 0 && c != '\n') b.Add((byte)c);
        if (c < 0 && b.Count == 0) throw new EndOfStreamException();
        return Encoding.UTF8.GetString(b.ToArray()).TrimEnd('\r');
    }
}
