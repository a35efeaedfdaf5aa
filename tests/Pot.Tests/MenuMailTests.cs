using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Pot.Tests
{
    /// <summary>
    /// Mail and the login bonus from home, the other menu's screens and the data transfer, each screen loaded
    /// as the editor starts it or reached from scene 0, against the server stand-in.
    /// </summary>
    public class MenuMailTests : GameSession
    {
        static GameObject Obj(string path) => GameObject.Find(path);

        /// <summary>Waits for an answer of the game's own loader.</summary>
        static void Ask(Action<ApiService.API_EVENT> call)
        {
            bool back = false;
            call((status, result, usr) => back = true);
            Assert.True(RunUntil(() => back, 30));
        }

        /// <summary>Taps a control, opens its keyboard and types the text, as the start's tap and type do.</summary>
        static void TapAndType(string path, string text)
        {
            Tap(Obj(path));
            EngineHost.SetKeyboardText(text);
            EngineHost.RunFrames(2);
        }

        /// <summary>Waits for home to have asked the server for its badge (the welcome mail unread): the boot is done.</summary>
        static void WaitForHome()
        {
            ctrlMailIcom mail = null;
            Assert.True(RunUntil(() => (mail = Find<ctrlMailIcom>()) != null && mail.Value == 1));
        }

        /// <summary>A player past the tutorial: made by a first start, its tutorial ended as the title ends it (step 8).</summary>
        void PlayerPastTheTutorial()
        {
            Start("ui_home");
            WaitForHome();
            Ask(cb => pot.UsrData.tutorialSave(8, 0, 0, cb, null));
        }

        [Fact]
        public void TheWelcomeMailIsReadAndItsStonesReceived()
        {
            Start("ui_mail_receiving");
            Assert.True(RunUntil(() => Obj("ui_mail_receiving/mailList/list_parent/mailPrefab(Clone)/receivingButton") != null));
            RunUntil(() => false, 3);
            int stones = pot.UsrData.Status.Stone;

            Tap(Obj("ui_mail_receiving/mailList/list_parent/mailPrefab(Clone)/receivingButton"));
            Assert.True(RunUntil(() => Find<MailTextDialog>() != null && pot.UsrData.Status.Stone == stones + 5));
            Assert.Equal("ようこそ", Find<MailTextDialog>().MailData.Subject);
            // The server has it read: the home badge's count is 0.
            int unread = -1;
            pot.UsrData.loadMailCount((status, result, usr) => unread = (int)result, null);
            Assert.True(RunUntil(() => unread == 0, 30));
        }

        [Fact]
        public void AMailboxTheServerRefusesGoesBackHome()
        {
            server.Answer("mail/list", -1);
            Start("ui_mail_receiving");
            Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_home" && Find<home>() != null));
            Assert.False(Shown("ui_mail_receiving")); // the screen left is gone, not waiting on under home
        }

        [Fact]
        public void TheFirstLoginOfADayShowsTheBonusOnce()
        {
            PlayerPastTheTutorial();
            for (int run = 0; run < 2; run++) {
                Start();
                Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_title", 90));
                RunUntil(() => false, 3);
                Tap(Obj("ui_title/title/back"));
                Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_home", 30));
                // Home asks player/loginbonus once a login; only a new day's answer goes to the bonus screen.
                bool shown = RunUntil(() => EngineHost.ActiveScene == "ui_login_bonus_continuity", 5);
                Assert.Equal(run == 0, shown);
            }
        }

        [Fact]
        public void TheCollectionShowsEveryNumberedUnitAndTheOnesMet()
        {
            Start("ui_menu_dolllist");
            bookBox box = null;
            Assert.True(RunUntil(() => (box = Find<bookBox>()) != null && box.CardList.Count > 0));
            Assert.Equal(pot.MstData.LibraryUnit.Data.Count(u => u.Number > 0), box.CardList.Count);
            Assert.Equal(pot.UsrData.Book.Data.Count, box.CardList.Count(c => c.UnitData != null));
        }

        [Fact]
        public void ASoundSettingIsKeptAfterANewStart()
        {
            Start("ui_menu_option");
            Assert.True(RunUntil(() => Obj("ui_menu_option/bgm_off_button") != null));
            RunUntil(() => false, 3);
            Tap(Obj("ui_menu_option/bgm_off_button"));
            Assert.Equal(0f, pot.UsrData.LocalSettings.SoundnBgmVolume);

            Start("ui_home");
            WaitForHome();
            Assert.Equal(0f, pot.UsrData.LocalSettings.SoundnBgmVolume);
            Assert.Equal(1f, pot.UsrData.LocalSettings.SoundSeVolume);
        }

        [Fact]
        public void ARenameIsReadBackFromTheServer()
        {
            Start("ui_menu_profile");
            Assert.True(RunUntil(() => Obj("ui_menu_profile/profile_info/name_change_button") != null && Find<ui_menu_profile>() != null));
            RunUntil(() => false, 3);
            Tap(Obj("ui_menu_profile/profile_info/name_change_button"));
            Assert.True(RunUntil(() => Find<PlayerNameDialog>() != null, 5));
            TapAndType("ui_menu_profile/profile_info/playerNameDialogPrefab(Clone)/input_button", "Alice");
            Tap(Obj("ui_menu_profile/profile_info/playerNameDialogPrefab(Clone)/ok_button"));
            Assert.True(RunUntil(() => Obj("ui_menu_profile/profile_plate/player_name").GetComponent<TextMesh>().text == "Alice", 30));

            pot.UsrData.Status.PlayerName = "";
            Ask(cb => pot.UsrData.loadPlayerStatus(cb, null));
            Assert.Equal("Alice", pot.UsrData.Status.PlayerName);
        }

        [Fact]
        public void TheItemScreenListsThePlayersItems()
        {
            Start("ui_menu_item");
            Assert.True(RunUntil(() => Find<ItemSelectBox>() != null));
            Assert.NotEmpty(pot.UsrData.Status.UsrItemData.ItemList);
            Assert.Equal(pot.UsrData.Status.UsrItemData.ItemList.Count, Obj("ui_menu_item/item_parent").transform.childCount);
        }

        [Fact]
        public void ASerialCodeSendsItsPresentOnceAndIsThenUsed()
        {
            Start("ui_serialcode");
            Assert.True(RunUntil(() => Obj("ui_serialcode/btnInput") != null && Find<ui_serialcode>() != null));
            RunUntil(() => false, 3);
            TextMesh text = Obj("ui_serialcode/text").GetComponent<TextMesh>();
            foreach (string answer in new[] { "シリアルコード報酬を\nメールで送信しました。", "そのシリアルコードは使用済みです。" }) {
                TapAndType("ui_serialcode/btnInput", "pot2026");
                Tap(Obj("ui_serialcode/btnOK"));
                Assert.True(RunUntil(() => text.text == answer, 30));
            }
            TapAndType("ui_serialcode/btnInput", "NOSUCHCODE");
            Tap(Obj("ui_serialcode/btnOK"));
            Assert.True(RunUntil(() => text.text == "そのシリアルコードは合致しません。", 30));
        }

        [Fact]
        public void AWebPageOfTheMenuLoadsTheUrlTheGameBuilt()
        {
            PlayerPastTheTutorial();
            Start("ui_home");
            WaitForHome();
            RunUntil(() => false, 3);
            var shown = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(shown);
            try {
                Tap(Obj("ui_root/m_shortcutBar/menu_button"));
                Assert.True(RunUntil(() => Obj("ui_topmenu_menu/items/buttons3") != null, 10));
                RunUntil(() => false, 3);
                Tap(Obj("ui_topmenu_menu/items/buttons3"));
                Assert.True(RunUntil(() => shown.ToString().Contains("LoadURL(" + server.Url + "pot/web/menu/help)"), 10));
            } finally {
                Console.SetOut(console);
            }
        }

        [Fact]
        public void ATransferCodeMovesThePlayerToAnEmptyDataFolder()
        {
            PlayerPastTheTutorial();
            long player = pot.Env.PlayerID;
            Start("ui_menu_modelchangecode");
            Assert.True(RunUntil(() => Obj("ui_menu_modelchangecode/issue_button") != null && Find<ui_menu_modelchangecode>() != null));
            RunUntil(() => false, 3);
            Tap(Obj("ui_menu_modelchangecode/issue_button"));
            TextMesh code = Obj("ui_menu_modelchangecode/code_text").GetComponent<TextMesh>();
            Assert.True(RunUntil(() => code.text.Length == 8, 30));

            // Another device: a data folder of its own, which boots as a new player until the code is entered on the title.
            pot.MstData.releaseAll();
            pot.UsrData.releaseAll();
            RuntimeData.releaseAll();
            EngineHost.Init(Path.Combine(dir, "other"));
            ui_root.startMode = 0;
            EngineHost.LoadScene(null);
            Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_title", 90));
            Assert.NotEqual(player, pot.Env.PlayerID);
            RunUntil(() => false, 3);
            Tap(Obj("ui_title/title/dataMigrationButton"));
            Assert.True(RunUntil(() => Find<DataMigrationDialog>() != null, 10));
            RunUntil(() => false, 1);
            TapAndType("ui_data_migration/dataMigrationDailogPrefab(Clone)/usrId_button", player.ToString());
            TapAndType("ui_data_migration/dataMigrationDailogPrefab(Clone)/code_button", code.text);
            Tap(Obj("ui_data_migration/dataMigrationDailogPrefab(Clone)/buttons0"));
            Assert.True(RunUntil(() => pot.Env.PlayerID == player && Obj("ui_data_migration/dataMigrationOkDailogPrefab(Clone)") != null, 30));
            RunUntil(() => false, 1);
            // The result dialog closes on a tap anywhere.
            EngineHost.SetPointer(new Vector2(320, 568), true);
            EngineHost.RunFrames(2);
            EngineHost.SetPointer(new Vector2(320, 568), false);
            // ui_root starts again and loads the moved player's data.
            Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_title" && pot.UsrData.Status != null && pot.UsrData.Status.PlayerID == player, 90));
            // The restart downloaded and installed division 1's package (ui_root.BundleTest): its catalogue is in place.
            Assert.True(pot.Env.exists("f4/f4580372fef01d5408909009517676a1"));
        }
    }
}
