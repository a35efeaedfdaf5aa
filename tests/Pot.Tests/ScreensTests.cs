using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using PotServer;
using UnityEngine;
using Xunit;

namespace Pot.Tests
{
    /// <summary>
    /// The home, party slot and enhance screens, each loaded by its scene name as the editor starts a scene
    /// (the scene loads ui_root itself, which boots, logs in and loads the user data), against the server stand-in.
    /// </summary>
    public class ScreensTests : GameSession
    {
        /// <summary>Asks the server again through the game's loaders, as the game does after a day change.</summary>
        static void Reload(Action<ApiService.API_EVENT> load)
        {
            bool back = false;
            load((status, result, usr) => back = true);
            Assert.True(RunUntil(() => back, 30));
        }

        [Fact]
        public void HomeShowsTheLoggedInPlayersUnreadMail()
        {
            Start("ui_home");
            // The badge counts the welcome mail.
            ctrlMailIcom mail = null;
            Assert.True(RunUntil(() => (mail = Find<ctrlMailIcom>()) != null && mail.Value == 1 && Find<home>() != null));

            Assert.Equal("ui_home", EngineHost.ActiveScene);
            Assert.NotEqual(0, pot.UsrData.Status.PlayerID);
        }

        [Fact]
        public void PartySlotSetInUiPartySetIsRegisteredOnTheServer()
        {
            // As card_0 does for a tapped slot: the leader of the empty second party.
            ui_party_set._edit_party = 2;
            ui_party_set.card_Id = 0;
            ui_party_set.partySetSceneName = "ui_dollmenu_party";
            Start("ui_party_set");
            partyCardSelectDialog dialog = null;
            Assert.True(RunUntil(() => (dialog = Find<partyCardSelectDialog>()) != null && dialog.UnitBox.CardList.Count > 0));
            unitBoxCard card = dialog.UnitBox.CardList.First(c => c != null && c.UnitData != null);
            long chosen = card.UnitData.UnitID;

            dialog.onSelectCardEvent(chosen, card);
            Assert.Equal(chosen, pot.UsrData.Deck[2].Units[0].UnitID);
            // Leaving the screen sends the edited deck (party/registry).
            Assert.True(RunUntil(() => EngineHost.ActiveScene != "ui_party_set"));
            RunUntil(() => false, 3);

            pot.UsrData.Deck[2].setUnit(0, null);
            Reload(cb => pot.UsrData.loadPlayerDeck(cb, null));
            Assert.Equal(chosen, pot.UsrData.Deck[2].Units[0].UnitID);
        }

        [Fact]
        public void EnhanceFeedsTheMaterialsToTheBaseUnit()
        {
            Start("ui_dollmenu_enhance");
            Assert.True(RunUntil(() => Find<enhanceBaseSelectDialog>() != null));
            var enhance = Find<ui_dollmenu_enhance>();
            List<pot.UsrUnitData> box = pot.UsrData.Unit.Data.Where(u => u != null).ToList();
            pot.UsrUnitData baseUnit = box[0], material = box[box.Count - 1];
            int totalBefore = baseUnit.TotalExp;

            enhance.onOkButtonTapedEvent(baseUnit);
            Assert.True(RunUntil(() => Find<enhanceMaterialSelectDialog>() != null));
            enhance.onMaterialOkButtonTapedEvent(new List<pot.UsrUnitData> { material });
            Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_enhance_result"));

            Assert.True(pot.UsrData.EnhanceResult.GetExp > 0);
            Assert.Equal(new[] { material.UnitID }, pot.UsrData.EnhanceResult.MateUnitID);
            // The server's box: the base has gained the exp, the material is gone.
            Reload(cb => pot.UsrData.loadPlayerUnit(cb, null, true));
            Assert.True(pot.UsrData.GetUnit(baseUnit.UnitID).TotalExp > totalBefore);
            Assert.Null(pot.UsrData.GetUnit(material.UnitID));
        }
    }
}
