using System.Linq;
using UnityEngine;
using Xunit;

namespace Pot.Tests
{
    /// <summary>A new player's tutorial through the game's code: the title, chapter 1 and the first battle.</summary>
    public class TutorialBattleTests : GameSession
    {

        /// <summary>
        /// The terms answered, chapter 1's pictures tapped, and the first battle (map 9901): each step's text tapped, the
        /// two cards dropped on the cells the tutorial points at, the battle won by those units and the clear tapped; the
        /// result's overlay saves step 3 on the server and goes home. A game clear in the middle of the steps fails it.
        /// </summary>
        [Fact]
        public void NewPlayerWinsTheFirstBattleAndStep3IsSaved()
        {
            Start();
            Assert.True(RunUntil(() => Active("ui_title/title/back") != null));
            RunUntil(() => false, 2);
            Tap(Active("ui_title/title/back"));
            Assert.True(RunUntil(() => Active("agrementDlgPrefab(Clone)/buttons2") != null, 30));
            RunUntil(() => false, 1);
            Tap(Active("agrementDlgPrefab(Clone)/buttons2"));
            Assert.True(RunUntil(() => Shown("newtutorial_1_1"), 60));

            // Chapter 1: each step wants its picture tapped; the last one starts the battle.
            Assert.True(RunUntil(() => {
                GameObject picture = Enumerable.Range(0, 4).Select(n => Active("newtutorial_1_1/tap_pictureObject" + n)).FirstOrDefault(g => g != null);
                if (picture != null && !Shown("main")) Tap(picture);
                return Shown("main");
            }, 60));

            // Chapter 2: the overlay's steps up to 31, where the first run's result is sent; then the clear.
            var last = newtutorial_2_1.TutorialPhase.init;
            Assert.True(RunUntil(() => {
                newtutorial_2_1 overlay = MainUpdate.tutorial_scene_2;
                if (overlay != null && overlay) {
                    last = overlay.Phase;
                    if (last == newtutorial_2_1.TutorialPhase.step15) Drop(0, new Vector2(10, 4));
                    else if (last == newtutorial_2_1.TutorialPhase.step20) Drop(1, new Vector2(9, 5));
                    else if (last == newtutorial_2_1.TutorialPhase.step27) Tap(Active("newtutorial_2_1/tap_pictureObject0"));
                    else if (last == newtutorial_2_1.TutorialPhase.step28) Tap(Active("newtutorial_2_1/tap_pictureObject1"));
                    else Tap(Active("newtutorial_2_1/textArea"));
                }
                else TapScreen(); // the clear waits for a tap anywhere
                return Shown("ui_gameClear_result");
            }, 120), "stopped at " + last);
            Assert.Equal(newtutorial_2_1.TutorialPhase.step30, last);

            // The result's pages go on with a tap; its overlay then saves step 3 and goes home.
            Assert.True(RunUntil(() => {
                if (!Shown("ui_home")) TapScreen();
                return pot.UsrData.LocalSettings.TutorialStep == 3 && Shown("ui_home") && !ApiService.isBusy;
            }, 60));
            // The server keeps step 3: the game's own progress call reads it back.
            pot.UsrData.LocalSettings.TutorialStep = 0;
            bool answered = false;
            pot.UsrData.tutorialProgress((status, result, data) => answered = true, null);
            Assert.True(RunUntil(() => answered && !ApiService.isBusy, 30));
            Assert.Equal(3, pot.UsrData.LocalSettings.TutorialStep);
        }

        static void TapScreen()
        {
            EngineHost.SetPointer(new Vector2(320, 568), true);
            EngineHost.RunFrames(2);
            EngineHost.SetPointer(new Vector2(320, 568), false);
            EngineHost.RunFrames(2);
        }

    }
}
