// Stand-in for the Unity engine API: WWW and WWWForm doing real HTTP on a background task.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    /// <summary>GET (url) or form POST (url, form), always through EngineHost.ServerProxy; without it the request fails at once.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly Dictionary<string, HttpClient> clients = new Dictionary<string, HttpClient>();
        volatile bool done;
        readonly Task task;
        byte[] data = new byte[0];
        string err;

        public WWW(string url) : this(url, (HttpContent)null) { }
        public WWW(string url, WWWForm form) : this(url, new FormUrlEncodedContent(form.fields)) { }

        WWW(string url, HttpContent post)
        {
            this.url = url;
            var client = Client();
            task = Task.Run(async () =>
            {
                try
                {
                    // Only the machine named by the setting is ever reached; without it nothing is sent.
                    if (client == null) throw new HttpRequestException("server unreachable: KICK_SERVER_PROXY is not set");
                    using var resp = post == null ? await client.GetAsync(url) : await client.PostAsync(url, post);
                    data = await resp.Content.ReadAsByteArrayAsync();
                    if (!resp.IsSuccessStatusCode) err = $"{(int)resp.StatusCode} {resp.ReasonPhrase}";
                }
                catch (Exception e) { err = e.InnerException?.Message ?? e.Message; }
                finally { done = true; }
            });
        }

        static HttpClient Client()
        {
            var proxy = EngineHost.ServerProxy ?? "";
            if (proxy == "") return null;
            lock (clients)
            {
                if (!clients.TryGetValue(proxy, out var c))
                {
                    var handler = new HttpClientHandler { UseProxy = true, Proxy = new WebProxy(proxy) };
                    clients[proxy] = c = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(20) };
                }
                return c;
            }
        }

        public string url { get; }
        /// <summary>Null on success (2xx), else a message.</summary>
        public string error => done ? err : null;
        public string text => done ? Encoding.UTF8.GetString(data) : "";
        /// <summary>A coroutine waiting on the request holds its frame until the answer (10 s at most a frame),
        /// so a session runs the same in game time whatever the network's speed.</summary>
        public override bool keepWaiting => !task.Wait(10000);
        public void Dispose() { }
    }
}
