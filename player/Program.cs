// The start: does the Unity player's part (see README.md). Points the game at the server, loads a
// scene, runs frames at 30 a second and feeds it the commands read from standard input:
//   wait SECONDS | tap NAME[#N] | drag FROM TO | type TEXT | key NAME | pause | resume | clock HOURS | answer CALL STATUS [TIMES] | look | quit
// dotnet run --project player -- [scene] [--server URL] [--data DIR] [--limit SECONDS]
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;

namespace PotPlayer
{
    public static class Program
    {
        const double FrameSec = 1.0 / 30;
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static double nextFrame;
        static PotServer.GameServer own;

        public static int Main(string[] args)
        {
            string scene = null, server = null;
            string dataDir = Path.Combine(Path.GetTempPath(), "pot-player");
            double limit = 60;
            for (int i = 0; i < args.Length; i++) {
                if (args[i] == "--server" && i + 1 < args.Length) server = args[++i];
                else if (args[i] == "--data" && i + 1 < args.Length) dataDir = args[++i];
                else if (args[i] == "--limit" && i + 1 < args.Length) limit = double.Parse(args[++i], System.Globalization.CultureInfo.InvariantCulture);
                else scene = args[i];
            }
            dataDir = Path.GetFullPath(dataDir);

            if (server == null) {
                PotServer.GameServer.Quiet = Environment.GetEnvironmentVariable("POT_SERVER_LOG") == null;
                own = PotServer.GameServer.Start(0, Path.Combine(dataDir, "server", "players.json"));
                server = own.Url;
            }
            EngineHost.Init(dataDir);
            pot.Env.ApiEndpointUrl = ApiUrl(server);
            Console.WriteLine("player: data {0}, server {1}", dataDir, server);
            EngineHost.SceneLoaded += name => Console.WriteLine("scene: " + name);
            EngineHost.LoadScene(scene);

            // Commands are read on their own thread, so frames keep running while none is typed.
            var commands = new BlockingCollection<string>();
            new Thread(() => {
                string line;
                while ((line = Console.In.ReadLine()) != null) commands.Add(line);
                commands.CompleteAdding();
            }) { IsBackground = true }.Start();

            nextFrame = clock.Elapsed.TotalSeconds;
            while (!EngineHost.QuitRequested) {
                if (commands.TryTake(out var line)) {
                    if (!Run(line.Trim())) break;
                } else if (commands.IsCompleted) {
                    // End of input: run until the game quits or the time limit.
                    RunFor(limit);
                    break;
                } else {
                    Frame();
                }
            }
            if (EngineHost.QuitRequested) {
                Console.WriteLine("quit: Application.Quit");
                // The second the game's OnApplicationQuit waits, so its logout reaches the server.
                for (int i = 0; i < 30; i++) Frame();
            }
            own?.Stop();
            return 0;
        }

        /// <summary>The API base the game calls: the server's address with the "/pot/api" path its routes sit under.</summary>
        public static string ApiUrl(string server)
        {
            server = server.TrimEnd('/');
            return server.Contains("/api") ? server : server + "/pot/api";
        }

        /// <summary>One frame, then a sleep to keep 30 frames a second.</summary>
        static void Frame()
        {
            EngineHost.Frame();
            nextFrame += FrameSec;
            double ahead = nextFrame - clock.Elapsed.TotalSeconds;
            if (ahead > 0) Thread.Sleep(TimeSpan.FromSeconds(ahead));
            else if (ahead < -1) nextFrame = clock.Elapsed.TotalSeconds;
        }

        static void RunFor(double seconds)
        {
            int frames = (int)Math.Round(seconds / FrameSec);
            for (int i = 0; i < frames && !EngineHost.QuitRequested; i++) Frame();
        }

        static bool Run(string line)
        {
            if (line.Length == 0 || line.StartsWith("#")) return true;
            int sp = line.IndexOf(' ');
            string cmd = sp < 0 ? line : line.Substring(0, sp);
            string arg = sp < 0 ? "" : line.Substring(sp + 1).Trim();
            switch (cmd) {
            case "wait":
                RunFor(double.Parse(arg, System.Globalization.CultureInfo.InvariantCulture));
                break;
            case "tap":
                Tap(arg);
                break;
            case "drag":
                Drag(arg);
                break;
            case "type":
                EngineHost.SetKeyboardText(arg);
                Frame();
                break;
            case "key":
                // A key pressed for two frames and released, as the device's back key (Escape).
                if (!Enum.TryParse(arg, out KeyCode key)) { Console.WriteLine("key: no key " + arg); break; }
                EngineHost.SetKey(key, true);
                Frame(); Frame();
                EngineHost.SetKey(key, false);
                Frame();
                break;
            case "pause":
            case "resume":
                // The home button: the app goes to the background, and comes back.
                EngineHost.Pause(cmd == "pause");
                Frame();
                break;
            case "clock":
                // The server's clock, which the game reads (player/getServerTime), moved ahead by HOURS.
                if (own == null) { Console.WriteLine("clock: only the player's own server"); break; }
                own.Clock = TimeSpan.FromHours(double.Parse(arg, System.Globalization.CultureInfo.InvariantCulture));
                Console.WriteLine("clock: server time " + DateTime.UtcNow.Add(own.Clock).AddHours(9).ToString("yyyy-MM-dd HH:mm:ss") + " JST");
                break;
            case "answer": {
                // The server answers the next TIMES calls of CALL with STATUS (as ApiService.service reads it).
                var a = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (own == null || a.Length < 2) { Console.WriteLine("answer: CALL STATUS [TIMES], on the player's own server"); break; }
                own.Answer(a[0], int.Parse(a[1]), a.Length > 2 ? int.Parse(a[2]) : 1);
                break;
            }
            case "look":
                Look();
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
            }
            return true;
        }

        static string PathOf(Transform t) => t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;

        static IEnumerable<GameObject> Active()
        {
            var stack = new Stack<Transform>(EngineHost.Roots.Where(g => g != null && g.activeSelf).Select(g => g.transform).Reverse());
            while (stack.Count > 0) {
                var t = stack.Pop();
                yield return t.gameObject;
                for (int i = t.childCount - 1; i >= 0; i--) {
                    var c = t.GetChild(i);
                    if (c != null && c.gameObject.activeSelf) stack.Push(c);
                }
            }
        }

        /// <summary>The active scene, then each active object's path with its TextMesh text.</summary>
        static void Look()
        {
            Console.WriteLine("active scene: " + EngineHost.ActiveScene);
            foreach (var g in Active()) {
                // Read without GetComponent, which makes the component on a placeholder.
                var text = g.GetComponentsInChildren<TextMesh>().FirstOrDefault(t => t.gameObject == g);
                Console.WriteLine(text != null && !string.IsNullOrEmpty(text.text)
                    ? "  " + PathOf(g.transform) + "  \"" + text.text.Replace("\n", "\\n") + "\""
                    : "  " + PathOf(g.transform));
            }
        }

        /// <summary>
        /// A press and a release at the centre of the named object's 2D collider, turned into a screen point by the
        /// camera the game reads touches through; the game's own touch handling does the rest.
        /// </summary>
        static void Tap(string name)
        {
            if (!(ScreenPoint(name, "tap") is Vector2 point)) return;
            EngineHost.SetPointer(point, true);
            Frame(); Frame();
            EngineHost.SetPointer(point, false);
            Frame(); Frame();
        }

        /// <summary>
        /// A press at FROM, a move over several frames to TO (the first step a small one, still on FROM), and a release
        /// there: the way a card is dragged onto a map cell. FROM and TO are objects as for tap, or "x,y" screen points.
        /// </summary>
        static void Drag(string arg)
        {
            var parts = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 2) { Console.WriteLine("drag: FROM TO"); return; }
            if (!(ScreenPoint(parts[0], "drag") is Vector2 from) || !(ScreenPoint(parts[1], "drag") is Vector2 to)) return;
            EngineHost.SetPointer(from, true);
            Frame(); Frame();
            EngineHost.SetPointer(from + (to - from) * (24f / Math.Max(24f, Distance(from, to))), true);
            Frame();
            const int steps = 8;
            for (int i = 1; i <= steps; i++) {
                EngineHost.SetPointer(from + (to - from) * ((float)i / steps), true);
                Frame();
            }
            Frame();
            EngineHost.SetPointer(to, false);
            Frame(); Frame();
        }

        static float Distance(Vector2 a, Vector2 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));

        /// <summary>"x,y" as a screen point, else the screen point of the centre of the named active object's 2D collider.</summary>
        static Vector2? ScreenPoint(string name, string cmd)
        {
            var xy = name.Split(',');
            if (xy.Length == 2 && float.TryParse(xy[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float x)
                && float.TryParse(xy[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float y))
                return new Vector2(x, y);
            // NAME#N: the N-th (from 1) active object of that name or path, where several share it (the cards of a box).
            int nth = 1, hash = name.LastIndexOf('#');
            if (hash > 0 && int.TryParse(name.Substring(hash + 1), out nth)) name = name.Substring(0, hash); else nth = 1;
            var target = Active().Where(g => g.name == name || PathOf(g.transform) == name || PathOf(g.transform).EndsWith("/" + name)).Skip(nth - 1).FirstOrDefault();
            if (target == null) { Console.WriteLine(cmd + ": no active object " + name); return null; }
            var collider = target.GetComponent<Collider2D>();
            if (collider == null) { Console.WriteLine(cmd + ": " + name + " has no 2D collider"); return null; }
            Camera camera = ui_root.instance != null && ui_root.instance.controlCamera != null ? ui_root.instance.controlCamera : Camera.main;
            if (camera == null) { Console.WriteLine(cmd + ": no camera"); return null; }
            Vector3 screen = camera.WorldToScreenPoint(collider.bounds.center);
            return new Vector2(screen.x, screen.y);
        }
    }
}
