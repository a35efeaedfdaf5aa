using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Pot.Tests
{
    /// <summary>The new player's tutorial from the title, through the game's code, against the server stand-in.</summary>
    public class TutorialTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "pot-tutorial-" + Guid.NewGuid().ToString("N"));
        readonly PotServer.GameServer server;

        public TutorialTests()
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

        /// <summary>Frames until the condition holds, paced so the game clock does not outrun the HTTP replies.</summary>
        static bool RunUntil(Func<bool> done, double seconds = 90)
        {
            var until = DateTime.UtcNow.AddSeconds(seconds);
            while (!done()) {
                if (DateTime.UtcNow > until) return false;
                EngineHost.Frame();
                Thread.Sleep(5);
            }
            return true;
        }

        static GameObject Active(string path) => GameObject.Find(path);

        /// <summary>A press and a release on the object's 2D collider, as the device gives them.</summary>
        static void Tap(GameObject target)
        {
            Vector3 screen = ui_root.instance.controlCamera.WorldToScreenPoint(target.GetComponent<Collider2D>().bounds.center);
            var point = new Vector2(screen.x, screen.y);
            EngineHost.SetPointer(point, true);
            EngineHost.RunFrames(2);
            EngineHost.SetPointer(point, false);
            EngineHost.RunFrames(2);
        }

        [Fact]
        public void NewPlayerAcceptsTheTermsAndTheTutorialStepIsSavedOnTheServer()
        {
            pot.MstData.releaseAll();
            pot.UsrData.releaseAll();
            RuntimeData.releaseAll();
            EngineHost.Init(dir);
            ui_root.startMode = 0; // as in a new process
            pot.Env.ApiEndpointUrl = server.Url + "pot/api";
            EngineHost.LoadScene(null);
            Assert.True(RunUntil(() => Active("ui_title/title/back") != null));
            Assert.Equal(0, pot.UsrData.LocalSettings.TutorialStep);
            RunUntil(() => false, 2); // the title's opening

            Tap(Active("ui_title/title/back"));
            Assert.True(RunUntil(() => Active("agrementDlgPrefab(Clone)/buttons2") != null, 30));
            RunUntil(() => false, 1); // the dialog's opening
            Tap(Active("agrementDlgPrefab(Clone)/buttons2")); // button03: yes
            Assert.True(RunUntil(() => EngineHost.Roots.Any(r => r != null && r.name == "newtutorial_1_1"), 60));

            // The server keeps step 1 of a first run: the game's own progress call reads it back.
            pot.UsrData.LocalSettings.TutorialStep = 0;
            pot.UsrData.LocalSettings.TutorialFirst = 0;
            bool answered = false;
            pot.UsrData.tutorialProgress((status, result, data) => answered = true, null);
            Assert.True(RunUntil(() => answered && !ApiService.isBusy, 30));
            Assert.Equal(1, pot.UsrData.LocalSettings.TutorialStep);
            Assert.Equal(1, pot.UsrData.LocalSettings.TutorialFirst);
        }
    }
}
