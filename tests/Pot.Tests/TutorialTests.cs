using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Pot.Tests
{
    /// <summary>The new player's tutorial from the title, through the game's code, against the server stand-in.</summary>
    public class TutorialTests : GameSession
    {

        [Fact]
        public void NewPlayerAcceptsTheTermsAndTheTutorialStepIsSavedOnTheServer()
        {
            Start();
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
