using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Pot.Tests
{
    /// <summary>The HUD's message box, opened and answered through the game's own code.</summary>
    public class UiTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "pot-ui-" + Guid.NewGuid().ToString("N"));
        readonly PotServer.GameServer server;

        public UiTests()
        {
            PotServer.GameServer.Quiet = true;
            server = PotServer.GameServer.Start(0, Path.Combine(dir, "players.json"));
        }

        public void Dispose()
        {
            server.Stop();
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>Scene 0 up to the title, paced so the game clock does not outrun the HTTP replies.</summary>
        void BootToTitle()
        {
            EngineHost.Init(dir);
            ui_root.startMode = 0; // as in a new process
            pot.Env.ApiEndpointUrl = server.Url + "pot/api";
            EngineHost.LoadScene(null);
            var until = DateTime.UtcNow.AddSeconds(90);
            while (EngineHost.ActiveScene != "ui_title" && DateTime.UtcNow < until) {
                EngineHost.Frame();
                Thread.Sleep(5);
            }
            Assert.Equal("ui_title", EngineHost.ActiveScene);
            EngineHost.RunFrames(30);
        }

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
        public void YesNoDialogAnswersOneWhenItsFirstButtonIsTapped()
        {
            BootToTitle();
            SceneBase scene = EngineHost.Roots.First(r => r.name == "ui_title").GetComponent<SceneBase>();

            dialog box = scene.showDialogYesNo("quit?");
            box.transform.position = new Vector3(0, 0, -50);
            EngineHost.RunFrames(2);
            Assert.Equal("quit?", box.text_label.text);
            Assert.True(box.isStay);

            Tap(box.transform.FindChild("button1").gameObject);
            Assert.Equal(1, box.result);
            Assert.True(box.isEnd);
            box.destroy();
            EngineHost.Frame();
            Assert.True(box == null);
        }
    }
}
