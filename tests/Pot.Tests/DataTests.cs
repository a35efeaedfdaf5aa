using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using pot;
using UnityEngine;
using Xunit;

namespace Pot.Tests
{
    public class DataTests
    {
        static Dictionary<string, object> Json(string text)
        {
            return MiniJSON.Json.Deserialize(text) as Dictionary<string, object>;
        }

        /// <summary>
        /// A fresh world with the game clock (ui_root.instance) and the masters loaded by MstData.loadAllResource, laid
        /// out as the content package lays them out (the "all" catalogue, then each file at its catalogue path under
        /// persistentDataPath/Platform).
        /// </summary>
        static void LoadMasters()
        {
            EngineHost.Init(Path.Combine(Path.GetTempPath(), "pot-data-tests-mst"));
            new GameObject("ui_root").AddComponent<ui_root>();
            string root = Path.Combine(Application.persistentDataPath, Env.Platform);
            var rows = new List<string>();
            foreach (string file in Directory.GetFiles(Path.Combine(System.AppContext.BaseDirectory, "data", "master"), "*.json"))
            {
                string name = Path.GetFileNameWithoutExtension(file);
                Directory.CreateDirectory(Path.Combine(root, "ab"));
                // The tables a unit is built from are the server's; the others are empty under each container key.
                if (name == "mst_unit_data" || name.StartsWith("mst_enhance") || name == "mst_individuals_value_data" || name == "mst_battle_levelup_status_data")
                    File.Copy(file, Path.Combine(root, "ab", name), true);
                else if (name == "mst_game_item_data")
                    File.WriteAllText(Path.Combine(root, "ab", name), "{\"data\":[{\"id\":1,\"type\":\"holystone\"},{\"id\":2,\"type\":\"gacha_ticket\"}]}");
                else
                    File.WriteAllText(Path.Combine(root, "ab", name), "{\"items\":[],\"data\":[],\"list\":[],\"stages\":[],\"maps\":[],\"banner\":[]}");
                rows.Add("{\"name\":\"" + name + "\",\"path\":\"ab/" + name + "\",\"version\":0,\"crc\":0}");
            }
            Directory.CreateDirectory(Path.Combine(root, "91"));
            File.WriteAllText(Path.Combine(root, "91", "918a8043a371a3f4798b7a4e51c0d43a"),
                "{\"version\":1,\"date\":\"2026-01-01 00:00:00\",\"data\":[" + string.Join(",", rows) + "]}");
            MstData.releaseAll();
            UsrData.releaseAll();
            MstData.LoadWaitProc = false; // no ui_logo here to lift the load's pause after the units (a boot before leaves it on)
            var run = MstData.loadAllResource();
            for (int steps = 0; steps < 10000 && run.MoveNext(); steps++)
            {
                var www = run.Current as WWW;
                while (www != null && !www.isDone) { Thread.Sleep(1); }
            }
            Assert.True(MstData.IsAllReady);
        }

        /// <summary>
        /// As player/data, puppetbox/list and party/list answer (keys of stubs/server), parsed by the classes
        /// UsrData's handlers hand them to; then the deck edited as ui_party_set does and written as the code writes it.
        /// </summary>
        [Fact]
        public void StatusUnitsAndDecksParseFromTheServersAnswersAndTheDeckIsWrittenBack()
        {
            LoadMasters();
            // player/data into the status already held (loadPlayerStatus's path once a status exists).
            var status = UsrData.Status;
            status.loadJson(Json(
                "{\"player_id\":100001,\"name\":\"ぽっと\",\"zokusei\":2,\"rank\":3,\"exp\":120,\"stamina\":20,\"stamina_max\":23," +
                "\"stamina_date\":\"2026-01-01 12:00:00\",\"coin\":10000,\"holystone\":7,\"pay_holystone\":2,\"free_holystone\":5," +
                "\"rareticket\":1,\"gachapoint\":200,\"friend_max\":10,\"box_size\":100,\"party_id\":2,\"multi_party_id\":8,\"item_data\":[]}"));
            Assert.Equal(new object[] { 100001L, CharaAttributeKind.Water, 3, 120, 23, 7, 2, 5, 1, 200, 100, 2, 8 },
                new object[] { status.PlayerID, status.Zokusei, status.Rank, status.TotalExp, status.StaminaMax, status.Stone, status.payStone,
                    status.freeStone, status.RaregachaTicket, status.FriendPoint, status.MainboxSize, status.DeckID, status.MultiParty });
            Assert.Equal(new System.DateTime(2026, 1, 1, 12, 0, 0), status.staminaDateTime);
            // The item list starts with the stones and tickets of the status.
            Assert.Equal(7, status.UsrItemData.ItemList.First(i => i.ItemID == MstData.LibraryGameItemData.KindGet(ItemKind.holystone).ID).Num);
            // game_result.new_status changes only what moves in a battle; the ids stay.
            status.loadNewStatus(Json("{\"rank\":4,\"coin\":10500,\"party_id\":5}"));
            Assert.Equal(new[] { 4, 10500, 2 }, new[] { status.Rank, status.Coin, status.DeckID });

            // puppetbox/list: "id" is the serial, "puppet_id" the master; a serial already in the box is updated in place.
            UsrData.Unit.loadJson(Json("{\"list\":[" +
                "{\"id\":501,\"player_id\":100001,\"puppet_id\":12000700,\"level\":3,\"exp\":40,\"limitover\":1,\"soul_chip\":0,\"date_insert\":\"2026-01-02 09:00:00\"}," +
                "{\"id\":502,\"player_id\":100001,\"puppet_id\":21000200,\"level\":1}," +
                "{\"id\":503,\"player_id\":100001,\"puppet_id\":11009900,\"level\":1}]}"));
            var first = UsrData.GetUnit(501);
            Assert.Equal(new System.DateTime(2026, 1, 2, 9, 0, 0), first.GetDate);
            UsrData.Unit.loadJson(Json("{\"list\":[{\"id\":501,\"puppet_id\":12000700,\"level\":4,\"limitover\":1}]}"));
            Assert.Equal(3, UsrData.Unit.Data.Count);
            Assert.Same(first, UsrData.Unit.Data[0]);
            Assert.Equal(new[] { 12000700, 21000200, 11000100 }, UsrData.Unit.Data.Select(u => u.MstID));
            Assert.Equal(4, first.Level);
            Assert.Equal(MstData.GetUnit(12000700).MaxLevel + 10, first.MaxLevel);
            Assert.Equal(MstData.GetUnit(12000700).Cost, first.Cost);

            // party/list: the slots hold the box's own units; every party id 1..12 exists afterwards.
            var decks = new UsrLibraryDeckData(Json("{\"party\":[{\"party_id\":2,\"puppet_id_list\":[502,0,501,0,0,0,0,0,0,0]}]}"));
            Assert.Equal(Enumerable.Range(1, 12), decks.Data.Select(d => d.DeckID));
            var deck = decks[2];
            Assert.Same(UsrData.GetUnit(502), deck.Units[0]);
            Assert.Null(deck.Units[1]);
            Assert.Same(first, deck.Units[2]);
            Assert.False(deck.invalidate);

            // ui_party_set puts a unit in a slot; kickEditParty sends the deck's UnitID for party_id DeckID and clears the mark.
            deck.setUnit(1, UsrData.GetUnit(503));
            Assert.True(deck.invalidate);
            Assert.Equal(new long[] { 502, 503, 501 }, deck.UnitID.Take(3));
            Assert.Equal(deck.Json, decks.makeUpdateJson());
            var again = new UsrLibraryDeckData(Json(decks.toJson()));
            Assert.Equal(deck.UnitID, again[2].UnitID);
        }

        /// <summary>
        /// summon/result as the server answers it, joined to the unit box as UsrData.gacha's handler does: each drawn unit
        /// goes into the box, new to the book ones are marked new, and one already held is updated in place.
        /// </summary>
        [Fact]
        public void SummonResultJoinsTheUnitBox()
        {
            LoadMasters();
            UsrData.Unit.loadJson(Json("{\"list\":[{\"id\":601,\"puppet_id\":11000100,\"level\":1}]}"));
            UsrData.Book.append(11000100);

            var result = new UsrSummonResult(Json("{\"gacha_kind\":1,\"puppet\":[" +
                "{\"id\":602,\"puppet_id\":15001000,\"level\":1},{\"id\":603,\"puppet_id\":11000100,\"level\":1}," +
                "{\"id\":601,\"puppet_id\":11000100,\"level\":2}],\"player\":{\"holystone\":0}}"));
            foreach (UsrUnitData child in result.Units) { UsrData.appendUnit(child); }

            Assert.Equal(GachaKind.rare, result.GachaKind);
            Assert.Equal(new long[] { 601, 602, 603 }, UsrData.Unit.Data.Select(u => u.UnitID));
            Assert.Same(result.Units[0], UsrData.GetUnit(602));
            Assert.Equal(new[] { false, true, false }, UsrData.Unit.Data.Select(u => u.NewFlag));
            Assert.True(UsrData.Book.contains(15001000));
            Assert.Equal(2, UsrData.GetUnit(601).Level);
        }

        /// <summary>A random unit (the summon result a screen opened without a draw shows) can be the last of its rarity.</summary>
        [Fact]
        public void ARandomUnitCanBeTheLastOfItsRarity()
        {
            LoadMasters();
            var field = typeof(Env).GetField("__random__", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            object random = field.GetValue(null);
            field.SetValue(null, new LastPick());
            try {
                UsrUnitData unit = UsrSummonResult.random(1, RarityKind.N, GachaKind.nomal).Units[0];
                Assert.Equal(11000200, unit.MstID); // the N fighters are 11000100 and 11000200
            } finally {
                field.SetValue(null, random);
            }
        }

        /// <summary>Draws that always take the highest value allowed.</summary>
        class LastPick : System.Random
        {
            public override int Next(int maxValue) => System.Math.Max(0, maxValue - 1);
        }

        /// <summary>Clears of one map as the game end records them: each collectible earned stays, and the two make all.</summary>
        [Fact]
        public void StageClearKeepsEachCollectibleEarned()
        {
            var clear = new UsrStageClearData(1, 1000101, System.DateTime.Now);
            clear.clear(System.DateTime.Now, EAchievement.ACHEVEMENT_1 | EAchievement.ACHEVEMENT_2);
            clear.clear(System.DateTime.Now, EAchievement.ACHEVEMENT_1);
            Assert.Equal(EAchievement.ACHEVEMENT_1 | EAchievement.ACHEVEMENT_2, clear.Achievements);
            clear.clear(System.DateTime.Now, EAchievement.ACHEVEMENT_1 | EAchievement.ACHEVEMENT_3);
            Assert.Equal(EAchievement.ACHEVEMENT_ALL, clear.Achievements);
        }

        [Fact]
        public void ZipExtractsThePackageWithItsStatuses()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pot-data-tests-zip");
            if (Directory.Exists(dir)) { Directory.Delete(dir, true); }
            Directory.CreateDirectory(dir);
            string package = Path.Combine(dir, "pkg_2_1.zip");
            using (ZipArchive zip = ZipFile.Open(package, ZipArchiveMode.Create))
            {
                using (var w = new StreamWriter(zip.CreateEntry("Android/f9/f96d").Open())) { w.Write("{\"version\":1000001}"); }
                using (var w = new StreamWriter(zip.CreateEntry("Android/ab/mst_unit_data").Open())) { w.Write("{\"items\":[]}"); }
            }
            string storage = Path.Combine(dir, "persistent");
            File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(storage, "Android", "f9")).FullName, "f96d"), "old");

            var calls = new List<string>();
            var run = Calrivio.Zip.Extract(package, storage, (status, file, num, max) => calls.Add(string.Format("{0}:{1}/{2}", status, num, max)));
            while (run.MoveNext()) { }

            Assert.Equal(new[] { "1:0/2", "2:1/2", "2:2/2", "3:2/2" }, calls);
            Assert.Equal("{\"version\":1000001}", File.ReadAllText(Path.Combine(storage, "Android", "f9", "f96d")));
            Assert.Equal("{\"items\":[]}", File.ReadAllText(Path.Combine(storage, "Android", "ab", "mst_unit_data")));
        }

        [Fact]
        public void SupportCharaIsLookedUpByAttribute()
        {
            var lib = new MstLibrarySupportCharaData(Json(
                "{\"items\":[{\"zokusei\":1,\"id\":11000100},{\"zokusei\":\"Water\",\"id\":21000200}]}"));

            Assert.Equal(11000100, lib.Get(CharaAttributeKind.Fire).Id);
            Assert.Equal(21000200, lib.Get(CharaAttributeKind.Water).Id);
            // No row: CommonFunction.SupportCharaLoad falls back to its fixed unit.
            Assert.Null(lib.Get(CharaAttributeKind.Wood));
        }

        [Fact]
        public void StorePurchaseIsNotPaidUnlessTheStoreSaysSo()
        {
            // As in a process whose shop has not started the service yet (a shop test before this one starts it).
            typeof(inAppPurcaseService).GetField("started", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
            inAppPurcaseService.purchaseProduct(1, "stone_5", 1);
            Assert.Equal(inAppPurcaseService.Result.fail, inAppPurcaseService.result);

            inAppPurcaseService.startService();
            inAppPurcaseService.purchaseProduct(1, "stone_5", 1);
            Assert.False(inAppPurcaseService.isBusy);
            Assert.Equal(inAppPurcaseService.Result.cansel, inAppPurcaseService.result);
            Assert.Equal(string.Empty, inAppPurcaseService.receipt);

            try
            {
                Billing.Store.SetAnswerForTest(true, "receipt-1");
                inAppPurcaseService.purchaseProduct(1, "stone_5", 1);
                Assert.Equal(inAppPurcaseService.Result.ok, inAppPurcaseService.result);
                Assert.Equal("receipt-1", inAppPurcaseService.receipt);
            }
            finally
            {
                Billing.Store.SetAnswerForTest(false, "cancelled");
            }
        }
    }
}
