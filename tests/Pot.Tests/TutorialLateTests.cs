using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

namespace Pot.Tests
{
    /// <summary>A player at the tutorial's step 4 through the game's code: chapter 4's screens and the second battle.</summary>
    public class TutorialLateTests : GameSession
    {
        static int SubStep => pot.UsrData.LocalSettings.TutorialSubStep;

        /// <summary>
        /// From step 4 saved on the server: home's newtutorial_4_1 to the battle menu, the difficulty select (4_2), the
        /// quest (4_3), the helper (4_4) and the party (4_5), whose start saves step 5 and starts map 9902; in the battle
        /// (newtutorial_5_1) the first card on cell 11,4 and the sixth on 8,4, each other step's text tapped up to step 47,
        /// where the battle is won: the clear's tap moves the overlay to step 48, which sends the result (game/end), and the
        /// first run's result saves step 6 and goes home, where chapter 6 (newtutorial_6_1) opens.
        /// </summary>
        [Fact]
        public void PlayerAtStep4WinsTheSecondBattleAndStep6IsSaved()
        {
            JsonObject player = StartAtStep(4);
            Assert.True(RunUntil(() => Shown("newtutorial_4_1"), 30));

            string where = "";
            // Chapter 4: each overlay's text tapped; the step that points at a button gets that button.
            Assert.True(RunUntil(() => {
                if (Shown("main")) return true;
                GameObject target =
                    Shown("newtutorial_4_5") ? (SubStep >= 6 ? Active("ui_quest_party_select/questStartButton") : Active("newtutorial_4_5/textArea"))
                    : Shown("newtutorial_4_4") ? (SubStep == 5 ? Active("ui_quest_friend_select/friendList/friendPrefab(Clone)/button") : SubStep == 7 ? Active("ui_quest_friend_select/ok_button") : Active("newtutorial_4_4/textArea"))
                    : Shown("newtutorial_4_3") ? (SubStep == 5 ? Active("ui_quest/uiQuestPrefabObject(Clone)/mapSelectSecnePrefab(Clone)/button") : Active("newtutorial_4_3/textArea"))
                    : Shown("newtutorial_4_2") ? (SubStep == 4 ? Active("ui_quest_difficulty_select/beginner/button") : Active("newtutorial_4_2/textArea"))
                    : home.tutorial_scene_4_1 != null ? (home.tutorial_scene_4_1.Phase == newtutorial_4_1.TutorialPhase.step7
                        ? Active("ui_root/m_shortcutBar/battle_button") : Active("newtutorial_4_1/textArea"))
                    : Shown("ui_topmenu_battle") ? Active("ui_topmenu_battle/items/buttons0") : null;
                where = string.Join(",", EngineHost.Roots.Where(r => r != null).Select(r => r.name)) + " sub " + SubStep + " " + (target != null ? target.name : "-");
                if (target != null) Tap(target);
                RunUntil(() => false, 0.3);
                return false;
            }, 120), where);
            Assert.Equal(5, pot.UsrData.LocalSettings.TutorialStep);

            // Chapter 5: the overlay's steps up to 47, where the battle is won; the clear's tap moves it to 48, which
            // sends the result.
            var last = newtutorial_5_1.TutorialPhase.init;
            Assert.True(RunUntil(() => {
                newtutorial_5_1 overlay = MainUpdate.tutorial_scene_5;
                if (overlay != null && overlay) {
                    last = overlay.Phase;
                    if (last == newtutorial_5_1.TutorialPhase.step5) Drop(0, new Vector2(11, 4));
                    else if (last == newtutorial_5_1.TutorialPhase.step26) Drop(5, new Vector2(8, 4));
                    else if (last < newtutorial_5_1.TutorialPhase.step47) Tap(Active("newtutorial_5_1/textArea"));
                    else if (last == newtutorial_5_1.TutorialPhase.step47 && Find<GameClearEffect>() != null) TapScreen();
                    RunUntil(() => false, 0.5);
                }
                return last == newtutorial_5_1.TutorialPhase.step48 && !ApiService.isBusy;
            }, 150), "stopped at " + last);
            // game/end took map 9902's game off the server's list, which game/start put it on.
            Assert.Empty((JsonObject)player["games"]);
            Assert.True(RunUntil(() => {
                if (!Shown("ui_home")) TapScreen();
                return Shown("newtutorial_6_1");
            }, 60));
            Assert.Equal(6, (int)player["tutorial"]["step"]);
        }

        /// <summary>
        /// From step 6 saved on the server: home's newtutorial_6_1 to the summon screen (6_2, 6_4), the tutorial's draw
        /// (summon/result, 7-1 saved) and its reveal, home's newtutorial_7_1 and the name dialog (player/name), whose end
        /// saves step 8; then the other menu's tutorial item (id 9) starts the tutorial again at step 1.
        /// </summary>
        [Fact]
        public void PlayerAtStep6SummonsNamesAndStep8IsSavedThenTheMenuStartsItAgain()
        {
            JsonObject player = StartAtStep(6);
            Assert.True(RunUntil(() => Shown("newtutorial_6_1"), 30));
            RunUntil(() => false, 2);

            TapOn("newtutorial_6_1/textArea");
            TapOn("ui_root/m_shortcutBar/summon_button", 12);
            TapOn("newtutorial_6_2/textArea");
            TapOn("newtutorial_6_2/textArea", 3);
            TapOn("ui_summon/playButtonUp");
            TapOn("newtutorial_6_4/textArea");
            TapOn("newtutorial_6_4/textArea");
            TapOn("ui_summon/dialogPrefab(Clone)/buttons1", 15);
            TapOn("ui_summon_direction/screen_button", 8);
            for (int i = 0; i < 3; i++) TapOn("newtutorial_7_1/textArea");
            PlayerNameDialog name = null;
            Assert.True(RunUntil(() => (name = Find<PlayerNameDialog>()) != null, 30));
            RunUntil(() => false, 2);
            Tap(name.transform.FindChild("input_button").gameObject);
            EngineHost.SetKeyboardText("ハル");
            RunUntil(() => false, 2);
            Tap(name.transform.FindChild("ok_button").gameObject);
            RunUntil(() => false, 4);
            // Steps 6 and 7 go on with the text, step 8 with its picture, step 9 with the text.
            for (int i = 0; i < 2; i++) TapOn("newtutorial_7_1/textArea");
            TapOn("newtutorial_7_1/tap_pictureObject0");
            TapOn("newtutorial_7_1/textArea");
            Assert.True(RunUntil(() => !ApiService.isBusy && (int)player["tutorial"]["step"] == 8, 20));
            Assert.Equal("ハル", (string)player["status"]["name"]);

            TapOn("ui_root/m_shortcutBar/menu_button", 3);
            TapOn("ui_topmenu_menu/items/buttons8");
            Assert.True(RunUntil(() => Shown("newtutorial_1_1"), 30));
            Assert.Equal(1, (int)player["tutorial"]["step"]);
        }

        // A new player's first boot; then the server's state set to the step of the first run, a second start and the
        // title's tap.
        JsonObject StartAtStep(int step)
        {
            Start();
            Assert.True(RunUntil(() => Active("ui_title/title/back") != null));
            RunUntil(() => false, 3);
            Assert.True(RunUntil(() => !ApiService.isBusy));
            JsonObject player = server.Players.Get(pot.UsrData.Status.PlayerID);
            player["tutorial"] = new JsonObject { ["step"] = step, ["substep"] = 0, ["endflag"] = 1 };
            Start();
            Assert.True(RunUntil(() => Active("ui_title/title/back") != null));
            Assert.Equal(step, pot.UsrData.LocalSettings.TutorialStep);
            RunUntil(() => false, 2);
            Tap(Active("ui_title/title/back"));
            return player;
        }

        static void TapOn(string path, double then = 1)
        {
            Assert.True(RunUntil(() => Active(path) != null, 30), path);
            Tap(Active(path));
            RunUntil(() => false, then);
        }

        static void TapScreen()
        {
            EngineHost.SetPointer(new Vector2(100, 1000), true);
            EngineHost.RunFrames(2);
            EngineHost.SetPointer(new Vector2(100, 1000), false);
            EngineHost.RunFrames(30);
        }

    }
}
