using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Pot.Tests
{
    /// <summary>
    /// The unit screens (doll box and a doll's status, rebirth, sale, class change), each reached as the
    /// game reaches it, against the server stand-in.
    /// </summary>
    public class UnitScreensTests : GameSession
    {
        /// <summary>Asks the server again through the game's loaders.</summary>
        static void Reload(Action<ApiService.API_EVENT> load)
        {
            bool back = false;
            load((status, result, usr) => back = true);
            Assert.True(RunUntil(() => back, 30));
        }

        /// <summary>Home for a logged-in player, with the last two dolls of party 1 taken out of every party (as the remove buttons do).</summary>
        static List<pot.UsrUnitData> FreeTwoDolls()
        {
            Assert.True(RunUntil(() => Find<home>() != null && pot.UsrData.Deck != null && pot.UsrData.Deck[1].Units[3] != null));
            var freed = new List<pot.UsrUnitData> { pot.UsrData.Deck[1].Units[2], pot.UsrData.Deck[1].Units[3] };
            // Out of every party that holds them: the first quest party and the first co-op party (7).
            foreach (pot.UsrDeckData deck in pot.UsrData.Deck.Data)
                for (int i = 0; i < deck.Units.Length; i++)
                    if (deck.Units[i] != null && freed.Any(f => f.UnitID == deck.Units[i].UnitID)) deck.setUnit(i, null);
            pot.UsrData.kickServerData();
            Assert.True(RunUntil(() => pot.UsrData.Deck.Data.All(d => !d.invalidate)));
            return freed;
        }

        /// <summary>
        /// The server stand-in's record of the logged-in player, for a box a new player does not have yet (a second doll
        /// of a kind, a doll at its maximum level); the client reads it back through its own loader.
        /// </summary>
        System.Text.Json.Nodes.JsonObject ServerPlayer()
        {
            object store = typeof(PotServer.GameServer).GetField("Players", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(server);
            return (System.Text.Json.Nodes.JsonObject)store.GetType().GetMethod("Get").Invoke(store, new object[] { (long)pot.UsrData.Status.PlayerID });
        }

        void AddServerUnit(int mstId)
        {
            object store = typeof(PotServer.GameServer).GetField("Players", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(server);
            store.GetType().GetMethod("AddUnit").Invoke(store, new object[] { ServerPlayer(), mstId, 1, DateTime.Now });
        }

        [Fact]
        public void FavouriteSetOnADollOpenedFromTheBoxIsReadBackAfterANewStart()
        {
            Start("ui_home");
            Assert.True(RunUntil(() => Find<home>() != null && pot.UsrData.Deck != null && pot.UsrData.Deck[1].Units[0] != null));
            ui_root.instance.fadeToEnd("ui_dollbox", true);
            ui_dollbox box = null;
            Assert.True(RunUntil(() => (box = Find<ui_dollbox>()) != null && Find<unitBox>() != null && Find<unitBox>().CardList.Count > 0));
            RunUntil(() => false, 2);
            unitBoxCard card = Find<unitBox>().CardList[0];
            long id = card.UnitData.UnitID;
            Tap(card.gameObject);
            dollstatus_details details = null;
            Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_dollstatus" && (details = Find<dollstatus_details>()) != null));
            RunUntil(() => false, 2);
            // Both attacks of a new player's dolls hit the ground, and so does the doll's shown target.
            Assert.Equal((int)pot.PlaceType.ground, Find<dollstatus_statusvlaue>().PlaceType);
            Tap(details.transform.FindChild("favoriteButton").gameObject);
            Assert.True(pot.UsrData.GetUnit(id).Favorite);
            // Leaving the doll's status sends the mark (puppetbox/favorite).
            Tap(ui_root.instance.commonButtons.backButton.gameObject);
            RunUntil(() => false, 3);

            Start("ui_home");
            Assert.True(RunUntil(() => Find<home>() != null && pot.UsrData.Unit != null && pot.UsrData.GetUnit(id) != null));
            Assert.True(pot.UsrData.GetUnit(id).Favorite);
        }

        [Fact]
        public void RebirthRaisesTheBasesLimitBreakAndTakesTheMaterial()
        {
            Start("ui_home");
            Assert.True(RunUntil(() => Find<home>() != null && pot.UsrData.Deck != null && pot.UsrData.Deck[1].Units[0] != null));
            pot.UsrUnitData baseUnit = pot.UsrData.Unit.Data.First(u => u.MstID == 11000100);
            AddServerUnit(11000100);
            Reload(cb => pot.UsrData.loadPlayerUnit(cb, null, true));
            pot.UsrUnitData material = pot.UsrData.Unit.Data.First(u => u.MstID == 11000100 && u.UnitID != baseUnit.UnitID);
            // Past its first visit (the rebirth tutorial ends so).
            ui_root.instance.checkTutorial_rebirth = true;
            int coin = pot.UsrData.Status.Coin;

            ui_root.instance.fadeToEnd("ui_dollmenu_rebirth", true);
            Assert.True(RunUntil(() => Find<rebirthBaseSelectDialog>() != null));
            var rebirth = Find<ui_dollmenu_rebirth>();
            Assert.True(rebirth.onOkButtonTapedEvent(baseUnit));
            Assert.True(RunUntil(() => Find<RebirthSelectDialog>() != null && Find<RebirthSelectDialog>().gameObject.activeSelf));
            RebirthSelectDialog row = Find<RebirthSelectDialog>();
            RunUntil(() => false, 2);
            // The empty row's first slot opens the material select.
            Tap(row.transform.FindChild("card_parent").GetChild(0).gameObject);
            rebirthMaterialSelectDialog materials = null;
            Assert.True(RunUntil(() => (materials = Find<rebirthMaterialSelectDialog>()) != null));
            RunUntil(() => false, 2);
            // A fresh card is not selected: the tap picks it, and the material row's OK takes it to the rebirth row.
            Tap(materials.UnitBox.CardList.First(c => c.UnitData.UnitID == material.UnitID).gameObject);
            Tap(materials.GetComponentInChildren<RebirthSelectDialog>().transform.FindChild("ok_button").gameObject);
            Assert.True(RunUntil(() => row.gameObject.activeSelf && row.SpendCoin > 0));
            Tap(row.transform.FindChild("rebirth_button").gameObject);
            Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_rebirth_result" && Find<DollResultDialog>() != null));
            // The result drops the used material from the client's box, with no call of its own.
            Assert.Null(pot.UsrData.GetUnit(material.UnitID));

            Assert.Equal(1, pot.UsrData.RebirthResult.AfterUnitData.LimitBreak);
            Assert.Equal(coin - StatusCalculate.RebirthCoin(baseUnit), pot.UsrData.Status.Coin);
            Reload(cb => pot.UsrData.loadPlayerUnit(cb, null, true));
            Assert.Equal(1, pot.UsrData.GetUnit(baseUnit.UnitID).LimitBreak);
            Assert.Null(pot.UsrData.GetUnit(material.UnitID));
        }

        [Fact]
        public void FirstRebirthVisitsTutorialRunsToItsEndAndIsSaved()
        {
            Start("ui_home");
            Assert.True(RunUntil(() => Find<home>() != null && pot.UsrData.Deck != null && pot.UsrData.Deck[1].Units[0] != null));
            ui_root.instance.fadeToEnd("ui_dollmenu_rebirth", true);
            newtutorial_3_5 t35 = null;
            Assert.True(RunUntil(() => (t35 = Find<newtutorial_3_5>()) != null && Find<rebirthBaseSelectDialog>() != null));
            RunUntil(() => false, 2);
            Action text35 = () => { Tap(t35.transform.FindChild("textArea").gameObject); RunUntil(() => false, 0.5); };
            // The player's taps (README): four texts, the second sample doll as base, two texts, the row's slot,
            // the third sample doll, a text, the material row's OK, the rebirth button.
            for (int i = 0; i < 4; i++) text35();
            Tap(Find<rebirthBaseSelectDialog>().GetComponentsInChildren<unitBoxCard>().Where(c => c.name == "unitBoxCard(Clone)").ElementAt(1).gameObject);
            RunUntil(() => false, 2);
            text35(); text35();
            RebirthSelectDialog row = Find<RebirthSelectDialog>();
            Tap(row.transform.FindChild("card_parent").GetChild(0).gameObject);
            rebirthMaterialSelectDialog materials = null;
            Assert.True(RunUntil(() => (materials = Find<rebirthMaterialSelectDialog>()) != null));
            RunUntil(() => false, 2);
            Tap(materials.GetComponentsInChildren<unitBoxCard>().Where(c => c.transform.parent.name == "itemBase").ElementAt(2).gameObject);
            RunUntil(() => false, 2);
            text35();
            Tap(materials.GetComponentInChildren<RebirthSelectDialog>().transform.FindChild("ok_button").gameObject);
            Assert.True(RunUntil(() => t35.Phase == newtutorial_3_5.TutorialPhase.step120));
            Tap(row.transform.FindChild("rebirth_button").gameObject);

            // ui_rebirth_result with newtutorial_3_6: the result's OK opens the doll's status, back goes on to the
            // three texts, then home with the tutorial saved as ended.
            DollResultDialog result = null;
            Assert.True(RunUntil(() => Find<newtutorial_3_6>() != null && (result = Find<DollResultDialog>()) != null));
            RunUntil(() => false, 2);
            Tap(result.transform.FindChild("ok_button").gameObject);
            Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_dollstatus"));
            RunUntil(() => false, 2);
            Tap(ui_root.instance.commonButtons.backButton.gameObject);
            newtutorial_3_6 t36 = Find<newtutorial_3_6>();
            Assert.True(RunUntil(() => t36.Phase == newtutorial_3_6.TutorialPhase.step102));
            for (int i = 0; i < 3; i++) { Tap(t36.transform.FindChild("textArea").gameObject); RunUntil(() => false, 0.5); }
            Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_home"));
            Assert.True(ui_root.instance.checkTutorial_rebirth);
            Assert.Equal(1, PlayerPrefs.GetInt("checkTutorial_rebirth", 0));
        }

        [Fact]
        public void ClassChangeSceneLoadsByNameAndChangesAMaxLevelDollsClass()
        {
            Start("ui_home");
            Assert.True(RunUntil(() => Find<home>() != null && pot.UsrData.Deck != null && pot.UsrData.Deck[1].Units[0] != null));
            long id = pot.UsrData.Unit.Data.First(u => u.MstID == 12000700).UnitID;
            foreach (var u in ServerPlayer()["units"].AsArray()) if ((long)u["id"] == id) u["level"] = 40;
            Reload(cb => pot.UsrData.loadPlayerUnit(cb, null, true));
            pot.UsrUnitData doll = pot.UsrData.GetUnit(id);
            Assert.True(doll.isLevelMax);

            // By its name, as a web page's scene# link asks for it.
            ui_root.instance.fadeToEnd("ui_dollmenu_classChange", true);
            Assert.True(RunUntil(() => Find<classChangeBaseSelectDialog>() != null));
            var cc = Find<ui_dollmenu_classChange>();
            Assert.True(cc.onOkButtonTapedEvent(doll));
            Assert.True(RunUntil(() => Find<ClassChangeMaterialDialog>() != null && Find<ClassChangeMaterialDialog>().gameObject.activeSelf));
            RunUntil(() => false, 2);
            Find<ClassChangeMaterialDialog>().onOkTaped(null, 0, 0);
            CommonDialog check = null;
            Assert.True(RunUntil(() => (check = cc.GetComponentsInChildren<CommonDialog>().FirstOrDefault(d => d.name.StartsWith("classChangeCheck"))) != null && check.isStay));
            Tap(check.transform.FindChild("buttons2").gameObject); // yes
            Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_classChange_result"));
            // The before/after dialog opens on the new doll's status; its OK goes back to the class change.
            DollResultDialog result = null;
            Assert.True(RunUntil(() => (result = Find<DollResultDialog>()) != null));
            RunUntil(() => false, 2);
            Tap(result.transform.FindChild("ok_button").gameObject);
            Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_dollmenu_classChange"));

            Assert.Equal(14000800, pot.UsrData.ClassChangeResult.AfterUnitData.MstID);
            Reload(cb => pot.UsrData.loadPlayerUnit(cb, null, true));
            Assert.Equal(14000800, pot.UsrData.GetUnit(id).MstID);
        }

        [Fact]
        public void SaleSellsThePickedDollForItsPrice()
        {
            Start("ui_home");
            List<pot.UsrUnitData> freed = FreeTwoDolls();
            pot.UsrUnitData doll = freed[0];
            int coin = pot.UsrData.Status.Coin;
            ui_root.instance.fadeToEnd("ui_dollmenu_sale", true);
            ui_sale_select select = null;
            Assert.True(RunUntil(() => (select = Find<ui_sale_select>()) != null && select.unitBox != null && select.unitBox.CardList.Count > 0 && EngineHost.ActiveScene == "ui_dollmenu_sale"));
            RunUntil(() => false, 2);
            // A doll still in a party is greyed and cannot be picked.
            unitBoxCard inParty = select.unitBox.CardList.First(c => c.UnitData == pot.UsrData.Deck[1].Units[0]);
            select.unitBox.onSelectCardEvent(inParty.UnitData.UnitID, inParty);
            unitBoxCard card = select.unitBox.CardList.First(c => c.UnitData.UnitID == doll.UnitID);
            Tap(card.gameObject);
            Assert.Equal(1, Find<SaleBar>().selectVal_text.value);

            Find<SaleBar>().okButton.onTapedEvent(null, 0, 0);
            DollSaleDialog confirm = null;
            Assert.True(RunUntil(() => (confirm = Find<DollSaleDialog>()) != null && confirm.Dialog.isStay));
            Tap(confirm.Dialog.transform.FindChild("yes_button").gameObject);
            Assert.True(RunUntil(() => pot.UsrData.GetUnit(doll.UnitID) == null));

            var row = pot.MstData.LibrarySaleCoinData.Get(doll.Rarity);
            Assert.Equal(coin + row.BaseCoin + row.LevelGainCoin * (doll.Level - 1), pot.UsrData.Status.Coin);
            Assert.DoesNotContain(Find<ui_sale_select>().unitBox.CardList, c => c != null && c.UnitData.UnitID == doll.UnitID);
            // The server's box has lost it too.
            Reload(cb => pot.UsrData.loadPlayerUnit(cb, null, true));
            Assert.Null(pot.UsrData.GetUnit(doll.UnitID));

            // Leaving takes the screen's box with it; a second visit sells the other freed doll from its own box.
            unitBox box = Find<ui_sale_select>().unitBox;
            Tap(GameObject.Find("ui_root/m_shortcutBar/home_button"));
            Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_home" && box == null));
            ui_root.instance.fadeToEnd("ui_dollmenu_sale", true);
            Assert.True(RunUntil(() => (select = Find<ui_sale_select>()) != null && select.unitBox != null && select.unitBox.CardList.Count > 0 && EngineHost.ActiveScene == "ui_dollmenu_sale"));
            RunUntil(() => false, 2);
            Tap(select.unitBox.CardList.First(c => c.UnitData.UnitID == freed[1].UnitID).gameObject);
            Find<SaleBar>().okButton.onTapedEvent(null, 0, 0);
            Assert.True(RunUntil(() => (confirm = Find<DollSaleDialog>()) != null && confirm.Dialog.isStay));
            Tap(confirm.Dialog.transform.FindChild("yes_button").gameObject);
            Assert.True(RunUntil(() => pot.UsrData.GetUnit(freed[1].UnitID) == null));
        }

        [Fact]
        public void CoopPartyEditorsPageIsTheCoopPartySentOnLeaving()
        {
            Start("ui_home");
            Assert.True(RunUntil(() => Find<home>() != null && pot.UsrData.Deck != null && pot.UsrData.Deck[1].Units[0] != null));
            ui_root.instance.fadeToEnd("ui_dollmenu_multiparty", true);
            ui_dollmenu_multiparty editor = null;
            Assert.True(RunUntil(() => (editor = Find<ui_dollmenu_multiparty>()) != null && editor.transform.FindChild("rightArrow") != null));
            RunUntil(() => false, 2);
            // The first page is the first co-op party (7); the arrow turns to the next one.
            Tap(editor.transform.FindChild("rightArrow").gameObject);
            Assert.True(RunUntil(() => pot.UsrData.Status.MultiParty == 8));
            Assert.Equal(1, pot.UsrData.Status.DeckID);
            Tap(ui_root.instance.commonButtons.backButton.gameObject);
            Assert.True(RunUntil(() => (int)ServerPlayer()["status"]["multi_party_id"] == 8));
        }
    }
}
