// Stand-in for the game server: plain HTTP on 127.0.0.1 (HttpListener, no framework).
// API calls under ".../api/<path>" answer in the envelope {"header":{status,status_param,error_code},"data":{}};
// ".../contents/<platform>/<file>" serves the content package; ".../web/..." serves plain pages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

using static PotServer.Json;

namespace PotServer
{
    public class GameServer
    {
        HttpListener listener;
        Thread thread;
        readonly object gate = new object();
        public string Url { get; private set; }
        public string DataDir { get; private set; }
        internal MasterData Master;
        internal PlayerStore Players;
        internal Api Api;

        /// <summary>Starts on 127.0.0.1:port (0 = a free port). stateFile keeps the players across runs.</summary>
        public static GameServer Start(int port, string stateFile = null, string dataDir = null)
        {
            var s = new GameServer();
            s.DataDir = dataDir ?? Path.Combine(AppContext.BaseDirectory, "data");
            s.Master = new MasterData(s.DataDir);
            s.Players = new PlayerStore(stateFile, s.Master);
            s.Api = new Api(s.Master, s.Players);
            Api.Clock = TimeSpan.Zero;
            if (port == 0) {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            s.Url = "http://127.0.0.1:" + port + "/";
            s.listener = new HttpListener();
            s.listener.Prefixes.Add(s.Url);
            s.listener.Start();
            s.thread = new Thread(s.Loop) { IsBackground = true, Name = "potserver" };
            s.thread.Start();
            return s;
        }

        /// <summary>The server's clock, moved ahead of this machine's by the given time.</summary>
        public TimeSpan Clock { get => Api.Clock; set => Api.Clock = value; }

        /// <summary>The next `times` calls of the path are answered with the status (1, -1 … -6) and empty data.</summary>
        public void Answer(string call, int status, int times = 1)
        {
            lock (gate) {
                if (!Api.Answers.TryGetValue(call, out var set)) Api.Answers[call] = set = new Queue<int>();
                for (int i = 0; i < times; i++) set.Enqueue(status);
            }
        }

        public void Stop()
        {
            try { listener.Stop(); listener.Close(); } catch (ObjectDisposedException) { }
        }

        void Loop()
        {
            while (listener.IsListening) {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                catch (InvalidOperationException) { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            var res = ctx.Response;
            try {
                string path = ctx.Request.Url.AbsolutePath;
                int api = path.IndexOf("/api/", StringComparison.Ordinal);
                int contents = path.IndexOf("/contents/", StringComparison.Ordinal);
                int web = path.IndexOf("/web/", StringComparison.Ordinal);
                if (api >= 0) {
                    var req = ReadParams(ctx.Request);
                    string name = path.Substring(api + 5).Trim('/');
                    req.Base = ctx.Request.Url.GetLeftPart(UriPartial.Authority) + path.Substring(0, api);
                    JsonObject reply;
                    lock (gate) {
                        reply = Api.Call(name, req);
                        Players.Save();
                    }
                    Log(ctx.Request.HttpMethod + " " + name + " -> " + I(reply["header"]["status"]));
                    Send(res, 200, "application/json", Encoding.UTF8.GetBytes(reply.ToJsonString(Plain)));
                } else if (contents >= 0) {
                    string[] rest = path.Substring(contents + 10).Split('/');
                    byte[] part = rest.Length == 2 ? Master.PackagePart(rest[0], rest[1]) : null;
                    Log("GET contents/" + string.Join("/", rest) + (part == null ? " -> 404" : " -> " + part.Length + " bytes"));
                    if (part == null) Send(res, 404, "text/plain", Encoding.UTF8.GetBytes("Not Found"));
                    else Send(res, 200, "application/octet-stream", part);
                } else if (web >= 0) {
                    // The web pages (news, help, terms) are not part of the stand-in: a plain page that asks the app to close it.
                    string html = "<html><body><p>" + WebUtility.HtmlEncode(path.Substring(web + 5)) +
                        "</p><a href=\"javascript:Unity.call('close')\">close</a></body></html>";
                    Send(res, 200, "text/html; charset=utf-8", Encoding.UTF8.GetBytes(html));
                } else {
                    Send(res, 404, "text/plain", Encoding.UTF8.GetBytes("Not Found"));
                }
            } catch (Exception e) {
                Log("error: " + e);
                try { Send(res, 500, "text/plain", Encoding.UTF8.GetBytes("Internal Server Error")); } catch (Exception) { }
            }
        }

        static void Send(HttpListenerResponse res, int code, string type, byte[] body)
        {
            res.StatusCode = code;
            res.ContentType = type;
            res.ContentLength64 = body.Length;
            res.OutputStream.Write(body, 0, body.Length);
            res.OutputStream.Close();
        }

        static readonly System.Text.Json.JsonSerializerOptions Plain = new System.Text.Json.JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        public static bool Quiet = false;
        static void Log(string text)
        {
            if (!Quiet) Console.Error.WriteLine("[server] " + text);
        }

        /// <summary>Query string and, for a POST, the form body. "name[0]=a&name[1]=b" becomes a list under "name".</summary>
        static Request ReadParams(HttpListenerRequest r)
        {
            var req = new Request();
            Parse(r.Url.Query.TrimStart('?'), req);
            if (r.HttpMethod == "POST" && r.HasEntityBody) {
                using var reader = new StreamReader(r.InputStream, Encoding.UTF8);
                Parse(reader.ReadToEnd(), req);
            }
            return req;
        }

        static void Parse(string text, Request req)
        {
            foreach (var pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries)) {
                int eq = pair.IndexOf('=');
                string k = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
                string v = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
                int br = k.IndexOf('[');
                if (br > 0 && k.EndsWith("]")) {
                    string list = k.Substring(0, br);
                    if (!req.Lists.TryGetValue(list, out var l)) req.Lists[list] = l = new List<string>();
                    l.Add(v);
                } else {
                    req.Values[k] = v;
                }
            }
        }
    }

    /// <summary>One API request: its parameters and the base URL it came in on (".../pot").</summary>
    public class Request
    {
        public Dictionary<string, string> Values = new Dictionary<string, string>();
        public Dictionary<string, List<string>> Lists = new Dictionary<string, List<string>>();
        public string Base;

        public string Str(string key, string def = "") => Values.TryGetValue(key, out var v) ? v : def;
        public long Long(string key, long def = 0) => long.TryParse(Str(key), out var v) ? v : def;
        public int Int(string key, int def = 0) => int.TryParse(Str(key), out var v) ? v : def;
        public List<long> Ids(string key)
        {
            var ids = new List<long>();
            if (Lists.TryGetValue(key, out var l))
                foreach (var s in l) if (long.TryParse(s, out var v)) ids.Add(v);
            return ids;
        }
    }
}
