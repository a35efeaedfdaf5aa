using System.Linq;
using UnityEngine;
using Xunit;

namespace Pot.Tests
{
    public class DebugMenuTests : GameSession
    {
        /// <summary>
        /// The battle's debug button opens the debug menu; its buttons change the player's stamina, tickets and units,
        /// and a 98-x quest starts a game on the server on the stage it names.
        /// </summary>
        [Fact]
        public void DebugMenuFromBattleChangesTheGameState()
        {
            Start("main");
            MainCardScreen cards = null;
            // The battle's main phase: its buttons take taps.
            Assert.True(RunUntil(() => (cards = Find<MainCardScreen>()) != null && cards.contorlCard.CardList.Count > 0 && cards.contorlCard.CardList[0].CardUse));
            Tap(Find<ControlDebugButton>().main_debug.gameObject);
            ui_menu_buttonSelect menu = null;
            Assert.True(RunUntil(() => (menu = Find<ui_menu_buttonSelect>()) != null && menu.buttons[51].Id == 51, 20));
            // The fade-in ends before the menu takes taps.
            RunUntil(() => false, 3);

            Tap(menu.buttons[8].gameObject);
            Assert.Equal(0, pot.UsrData.Status.Stamina);
            Tap(menu.buttons[37].gameObject);
            Assert.Equal(999, pot.UsrData.Status.RaregachaTicket);

            // All characters open, level up raises them, level min puts every unit at 1, sell all keeps the deck's units.
            Tap(menu.buttons[31].gameObject);
            int all = pot.UsrData.Unit.Data.Count, levels = pot.UsrData.Unit.Data.Sum(u => u.Level);
            Tap(menu.buttons[49].gameObject);
            Assert.True(pot.UsrData.Unit.Data.Sum(u => u.Level) > levels);
            Tap(menu.buttons[5].gameObject);
            Assert.All(pot.UsrData.Unit.Data, u => Assert.Equal(1, u.Level));
            Tap(menu.buttons[38].gameObject);
            var deck = pot.UsrData.Deck.Data.SelectMany(d => d.Units).Where(u => u != null).Distinct().ToList();
            Assert.True(pot.UsrData.Unit.Data.Count < all);
            Assert.All(pot.UsrData.Unit.Data, u => Assert.True(deck.Contains(u) || u.Favorite));

            Tap(menu.buttons[0].gameObject);
            Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_quest_friend_select", 20));
            Assert.Equal(200001, pot.UsrData.GameSettings.MapID);
        }
        /// <summary>
        /// The battle's hidden key opens the keypad on its eleventh tap; the player's id typed on it opens the battle's
        /// debug menu, another number does not.
        /// </summary>
        [Fact]
        public void BattleKeypadOpensTheMenuForThePlayersId()
        {
            Start("main");
            MainCardScreen cards = null;
            Assert.True(RunUntil(() => (cards = Find<MainCardScreen>()) != null && cards.contorlCard.CardList.Count > 0 && cards.contorlCard.CardList[0].CardUse));
            var menu = Find<BattleDebugMenu>();
            var key = menu.transform.FindChild("numeric_key_button").gameObject;
            var keypad = menu.transform.FindChild("numerick_keypad").gameObject;
            for (int i = 0; i < 11; i++) Tap(key);
            Assert.True(keypad.activeSelf);

            void Type(string number) { foreach (char d in number) Tap(keypad.transform.FindChild("button" + d).gameObject); }
            Type("9");
            Assert.True(keypad.activeSelf);
            // The clear key (id above 9) empties the number.
            Tap(keypad.transform.FindChild("button10").gameObject);
            Type(pot.Env.PlayerID.ToString());
            Assert.False(keypad.activeSelf);
            Assert.True(menu.transform.FindChild("origin").gameObject.activeSelf);
        }
    }
}
