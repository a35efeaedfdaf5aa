using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Pot.Tests
{
    /// <summary>
    /// The unit screens of issue 16 (doll box and a doll's status, rebirth, sale, class change), each reached as the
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

        /// <summary>Home for a logged-in player, with the last two dolls of party 1 taken out of it (as its remove buttons do).</summary>
        static List<pot.UsrUnitData> FreeTwoDolls()
        {
            Assert.True(RunUntil(() => Find<home>() != null && pot.UsrData.Deck != null && pot.UsrData.Deck[1].Units[3] != null));
            var freed = new List<pot.UsrUnitData> { pot.UsrData.Deck[1].Units[2], pot.UsrData.Deck[1].Units[3] };
            pot.UsrData.Deck[1].setUnit(2, null);
            pot.UsrData.Deck[1].setUnit(3, null);
            pot.UsrData.kickServerData();
            Assert.True(RunUntil(() => !pot.UsrData.Deck[1].invalidate));
            return freed;
        }

        [Fact]
        public void SaleSellsThePickedDollForItsPrice()
        {
            Start("ui_home");
            pot.UsrUnitData doll = FreeTwoDolls()[0];
            int coin = pot.UsrData.Status.Coin;
            ui_root.instance.fadeToEnd("ui_dollmenu_sale", true);
            ui_sale_select select = null;
            Assert.True(RunUntil(() => (select = Find<ui_sale_select>()) != null && select.unitBox.CardList.Count > 0 && EngineHost.ActiveScene == "ui_dollmenu_sale"));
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
        }
    }
}
