/*
 * Opens the title scene's yes/no message box through the game's own SceneBase, taps its first
 * button and checks the answer it records, then destroys the box and checks that it is gone one
 * frame later.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Pot.Tests
{
    /// <summary>The HUD's message box, opened and answered through the game's own code.</summary>
    public class UiTests : GameSession
    {
        [Fact]
        public void YesNoDialogAnswersOneWhenItsFirstButtonIsTapped()
        {
            Start();
            Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_title", 90));
            EngineHost.RunFrames(30);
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
            // One frame lets the removal take effect; the null check relies on Unity's equality,
            // which reports a destroyed object as null.
            EngineHost.Frame();
            Assert.True(box == null);
        }
    }
}
