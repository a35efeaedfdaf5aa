using System.Linq;
using UnityEngine;
using Xunit;

namespace Pot.Tests
{
    /// <summary>A new player's tutorial, chapter 3, through the game's code: home, the battle menu, the quest screen, the party editor, enhance, to step 4.</summary>
    public class TutorialHomeTests : GameSession
    {

        /// <summary>
        /// A player whose step 3 the server keeps (the first battle won) starts from the title: home opens newtutorial_3_1,
        /// each step is given the tap it points at (pictures, text, battle button, the battle menu's quest, home, doll
        /// menu, party), and the overlay hands on to the party editor; the party tutorial hands on to enhance, whose result
        /// goes home to the limit-break talk (3_7), at whose end step 4 is saved.
        /// </summary>
        [Fact]
        public void Step3PlayerGoesThroughChapter3AndStep4IsSaved()
        {
            Start();
            Assert.True(RunUntil(() => Active("ui_title/title/back") != null));
            // The state the first battle leaves: step 3 on the server, the tutorial flag on the device.
            pot.UsrData.tutolialStep(3, 1);
            PlayerPrefs.SetInt("checkIsTutorial", 1);
            Assert.True(RunUntil(() => !ApiService.isBusy, 30));

            Start();
            Assert.True(RunUntil(() => Active("ui_title/title/back") != null));
            RunUntil(() => false, 2);
            Tap(Active("ui_title/title/back"));
            Assert.True(RunUntil(() => home.tutorial_scene_3_1 != null, 60));

            var last = newtutorial_3_1.TutorialPhase.init;
            Assert.True(RunUntil(() => {
                newtutorial_3_1 overlay = home.tutorial_scene_3_1;
                if (overlay != null) last = overlay.Phase;
                string target = overlay == null ? "ui_topmenu_puppet/items/buttons0" : Target(last);
                GameObject button = target == null ? null : Active(target);
                if (button != null && !ApiService.isBusy) { Tap(button); RunUntil(() => false, 0.5); }
                return Shown("newtutorial_3_2");
            }, 120), "stopped at " + last);
            Assert.True(Shown("ui_dollmenu_party"));

            // The party tutorial: the editor's overlay (3_2), the slot's (3_3) and the editor's again (3_4) go on with
            // their text; its end opens the doll menu's enhance, where newtutorial_3_5 opens.
            Assert.True(RunUntil(() => {
                string text = new[] { "newtutorial_3_2", "newtutorial_3_3", "newtutorial_3_4" }.FirstOrDefault(n => Active(n + "/textArea") != null);
                if (text != null) Tap(Active(text + "/textArea"));
                RunUntil(() => false, 0.5);
                return ui_root.instance.checkTutorial_party && Shown("ui_dollmenu_party") && !Shown("newtutorial_3_4");
            }, 90));
            Tap(Active("ui_root/m_shortcutBar/puppet_button"));
            Assert.True(RunUntil(() => Active("ui_topmenu_puppet/items/buttons1") != null, 10));
            RunUntil(() => false, 1);
            Tap(Active("ui_topmenu_puppet/items/buttons1"));
            Assert.True(RunUntil(() => Shown("ui_dollmenu_enhance") && ui_dollmenu_enhance.tutorial_scene_3_5 != null
                && ui_dollmenu_enhance.tutorial_scene_3_5.Phase == newtutorial_3_5.TutorialPhase.step3, 30));

            // Enhance on the samples: the text, the base (step 6), the materials the steps point at (13-16), OK; the
            // result's overlay (3_6) goes home, where 3_7's picture ends chapter 3 and step 4 is saved.
            var step = newtutorial_3_5.TutorialPhase.init;
            Assert.True(RunUntil(() => {
                newtutorial_3_5 overlay = ui_dollmenu_enhance.tutorial_scene_3_5;
                step = overlay != null ? overlay.Phase : step;
                var cards = EngineHost.Roots.Where(r => r != null && r.name == "ui_dollmenu_enhance")
                    .SelectMany(r => r.GetComponentsInChildren<unitBoxCard>()).ToList();
                GameObject target = Active("newtutorial_3_7/tap_pictureObject0") ?? Active("newtutorial_3_6/textArea");
                if (target == null && step == newtutorial_3_5.TutorialPhase.step6) target = cards.FirstOrDefault(c => c.lastIndex == 1)?.gameObject;
                else if (target == null && step >= newtutorial_3_5.TutorialPhase.step13 && step <= newtutorial_3_5.TutorialPhase.step16)
                    target = cards.FirstOrDefault(c => c.transform.parent.parent.parent.name.StartsWith("enhanceMaterial") && c.lastIndex == step - newtutorial_3_5.TutorialPhase.step11)?.gameObject;
                else if (target == null && step == newtutorial_3_5.TutorialPhase.step17) target = EngineHost.Roots.Where(r => r != null).SelectMany(r => r.GetComponentsInChildren<Transform>())
                    .FirstOrDefault(t => t.name == "ok_button" && t.parent.name == "enhanceSelectDialogPrefab(Clone)")?.gameObject;
                else if (target == null) target = Active("newtutorial_3_5/textArea");
                if (target != null && !ApiService.isBusy) Tap(target);
                RunUntil(() => false, 0.5);
                return Shown("newtutorial_4_1") && !ApiService.isBusy;
            }, 90), "stopped at " + step);
            // The server keeps step 4: the game's own progress call reads it back.
            pot.UsrData.LocalSettings.TutorialStep = 0;
            bool answered = false;
            pot.UsrData.tutorialProgress((status, result, data) => answered = true, null);
            Assert.True(RunUntil(() => answered && !ApiService.isBusy, 30));
            Assert.Equal(4, pot.UsrData.LocalSettings.TutorialStep);
        }

        /// <summary>The button each step of newtutorial_3_1 points at.</summary>
        static string Target(newtutorial_3_1.TutorialPhase step)
        {
            int n = (int)step;
            if (n >= 3 && n <= 5) return "newtutorial_3_1/animation_1";
            if (n >= 6 && n <= 12) return "newtutorial_3_1/animation_2";
            if (n >= 13 && n <= 18) return "newtutorial_3_1/animation_3";
            switch (step) {
                case newtutorial_3_1.TutorialPhase.step21: return "ui_root/m_shortcutBar/battle_button";
                case newtutorial_3_1.TutorialPhase.step23: return "ui_topmenu_battle/items/buttons0";
                case newtutorial_3_1.TutorialPhase.step24: return "ui_root/m_shortcutBar/home_button";
                case newtutorial_3_1.TutorialPhase.step28: return "ui_root/m_shortcutBar/puppet_button";
                case newtutorial_3_1.TutorialPhase.step29: return "ui_topmenu_puppet/items/buttons0";
                case newtutorial_3_1.TutorialPhase.step20:
                case newtutorial_3_1.TutorialPhase.step22:
                case newtutorial_3_1.TutorialPhase.step26:
                case newtutorial_3_1.TutorialPhase.step27: return "newtutorial_3_1/textArea";
            }
            return null;
        }
    }
}
