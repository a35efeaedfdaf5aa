using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Pot.Tests
{
    /// <summary>
    /// What the player does for a test: a server stand-in of its own, a fresh world on a data folder, the API pointed
    /// at the server, a scene loaded, frames run, and input given as the device gives it.
    /// </summary>
    public abstract class GameSession : IDisposable
    {
        protected readonly string dir = Path.Combine(Path.GetTempPath(), "pot-test-" + Guid.NewGuid().ToString("N"));
        protected readonly PotServer.GameServer server;

        protected GameSession()
        {
            PotServer.GameServer.Quiet = true;
            server = PotServer.GameServer.Start(0, Path.Combine(dir, "players.json"));
        }

        public void Dispose()
        {
            server.Stop();
            EngineHost.Reset();
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// A start as a new process makes it, after the game's own restart release: scene 0 (null) boots normally,
        /// another scene starts as in the editor and loads ui_root itself.
        /// </summary>
        protected void Start(string scene = null)
        {
            pot.MstData.releaseAll();
            pot.UsrData.releaseAll();
            RuntimeData.releaseAll();
            // A new process starts from the default local settings, which releaseAll keeps (a tutorial ended in one test is not the next one's).
            typeof(pot.UsrData).GetField("localSettings", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, new pot.UsrLocalSettings());
            EngineHost.Init(dir);
            ui_root.startMode = 0;
            pot.Env.ApiEndpointUrl = server.Url + "pot/api";
            EngineHost.LoadScene(scene);
        }

        /// <summary>
        /// Frames until the condition holds, paced so the game clock runs at most three times as fast as the real one:
        /// ApiService times out on game time, and a reply slowed by a busy machine must not read as a stall.
        /// </summary>
        protected static bool RunUntil(Func<bool> done, double seconds = 60)
        {
            var start = DateTime.UtcNow;
            float clock = Time.time;
            while (!done()) {
                if ((DateTime.UtcNow - start).TotalSeconds > seconds) return false;
                EngineHost.Frame();
                Thread.Sleep(Math.Max(1, (int)((Time.time - clock) * 1000 / 3 - (DateTime.UtcNow - start).TotalMilliseconds)));
            }
            return true;
        }

        /// <summary>A press and a release on the object's 2D collider, as the device gives them.</summary>
        protected static void Tap(GameObject target)
        {
            Vector3 screen = ui_root.instance.controlCamera.WorldToScreenPoint(target.GetComponent<Collider2D>().bounds.center);
            var point = new Vector2(screen.x, screen.y);
            EngineHost.SetPointer(point, true);
            EngineHost.RunFrames(2);
            EngineHost.SetPointer(point, false);
            EngineHost.RunFrames(2);
        }

        /// <summary>
        /// A press, a move over frames and a release, as the start's drag gives them (a tap where both points are one):
        /// the first move the game counts (over 20 px) is still on the pressed object, and that one picks it.
        /// </summary>
        protected static void Drag(Vector2 from, Vector2 to)
        {
            EngineHost.SetPointer(from, true);
            EngineHost.RunFrames(2);
            if (from != to) EngineHost.SetPointer(from + (to - from) * (24f / (to - from).magnitude), true);
            EngineHost.Frame();
            for (int i = 1; i <= 8; i++) {
                EngineHost.SetPointer(from + (to - from) * (i / 8f), true);
                EngineHost.Frame();
            }
            EngineHost.SetPointer(to, false);
            EngineHost.RunFrames(2);
        }

        protected static GameObject Active(string path) => GameObject.Find(path);
        protected static bool Shown(string scene) => EngineHost.Roots.Any(r => r != null && r.name == scene);

        // A card of the hand dropped on the screen point where the map camera shows the cell.
        protected static void Drop(int card, Vector2 cell)
        {
            MainCardScreen cards = Find<MainCardScreen>();
            Vector3 c = ui_root.instance.controlCamera.WorldToScreenPoint(cards.contorlCard.CardList[card].GetComponent<Collider2D>().bounds.center);
            Vector3 m = GameObjectCommon.MapCamera.WorldToScreenPoint(GameObjectCommon.gameScreenObj.transform.position + (Vector3)cell);
            Drag(new Vector2(c.x, c.y), new Vector2(m.x, m.y));
        }

        protected static T Find<T>() where T : Component =>
            EngineHost.Roots.Where(r => r != null).SelectMany(r => r.GetComponentsInChildren<T>()).FirstOrDefault(c => c != null);
    }
}
