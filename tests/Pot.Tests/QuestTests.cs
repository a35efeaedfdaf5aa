using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Pot.Tests
{
    /// <summary>
    /// The quests, for a player past the tutorial, from home through the battle menu: a won battle to the result
    /// and back, a lost one continued with stones, one given up, a quest with too little stamina, an event quest.
    /// </summary>
    public class QuestTests : GameSession
    {
        static object Field(object o, string name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;

        /// <summary>The first active object whose path ends with the given one (the player's tap NAME).</summary>
        static new GameObject Active(string path)
        {
            var stack = new System.Collections.Generic.Stack<Transform>(EngineHost.Roots.Where(g => g != null && g.activeSelf).Select(g => g.transform).Reverse());
            while (stack.Count > 0) {
                var t = stack.Pop();
                if (t.name == path || Path(t) == path || Path(t).EndsWith("/" + path)) return t.gameObject;
                for (int i = t.childCount - 1; i >= 0; i--) if (t.GetChild(i) != null && t.GetChild(i).gameObject.activeSelf) stack.Push(t.GetChild(i));
            }
            return null;
        }

        /// <summary>Waits for the object to show and the screen to settle, then taps it.</summary>
        static void TapWhenShown(string path, double seconds = 30)
        {
            Assert.True(RunUntil(() => Active(path) != null, seconds), path);
            RunUntil(() => false, 1.5);
            Tap(Active(path));
        }

        /// <summary>A tap anywhere (the clear effect and the result's steps wait for one).</summary>
        static void TapScreen()
        {
            EngineHost.SetPointer(new Vector2(320, 568), true);
            EngineHost.RunFrames(2);
            EngineHost.SetPointer(new Vector2(320, 568), false);
            EngineHost.RunFrames(2);
        }

        static void Call(Action<ApiService.API_EVENT> call)
        {
            int status = 0;
            call((s, result, usr) => status = s);
            Assert.True(RunUntil(() => status != 0, 30));
        }

        /// <summary>Home for a player past the tutorial (its end, step 8, saved by the game).</summary>
        void Home()
        {
            Start("ui_home");
            Assert.True(RunUntil(() => Find<ctrlMailIcom>() != null && Find<ctrlMailIcom>().Value == 1 && Active("ui_root/m_shortcutBar/battle_button") != null));
            pot.UsrData.tutolialStep(8, 0);
            RunUntil(() => false, 2);
        }

        /// <summary>Battle menu, id 1 (ui_quest), the map on show started with the first helper and party 1.</summary>
        static MainUpdate Quest()
        {
            TapWhenShown("ui_root/m_shortcutBar/battle_button");
            TapWhenShown("ui_topmenu_battle/items/buttons0");
            return FromMapSelect();
        }

        /// <summary>Battle menu, ui_quest, the map's icon tapped, then started as Quest does.</summary>
        static MainUpdate Quest(int mapId)
        {
            TapWhenShown("ui_root/m_shortcutBar/battle_button");
            TapWhenShown("ui_topmenu_battle/items/buttons0");
            MapSelectCrystal icon = null;
            Assert.True(RunUntil(() => (icon = EngineHost.Roots.Where(r => r != null).SelectMany(r => r.GetComponentsInChildren<MapSelectCrystal>())
                .FirstOrDefault(c => ((pot.MstStageManagementData)Field(c, "map_management_data")).MapId == mapId)) != null, 30));
            RunUntil(() => false, 1.5);
            Tap(icon.Button.gameObject);
            return FromMapSelect();
        }

        static MainUpdate FromMapSelect()
        {
            TapWhenShown("mapSelectSecnePrefab(Clone)/button");
            TapWhenShown("friendPrefab(Clone)/button");
            TapWhenShown("ui_quest_friend_select/ok_button");
            TapWhenShown("ui_quest_party_select/questStartButton");
            Assert.True(RunUntil(() => Find<MainUpdate>() != null, 20));
            return Find<MainUpdate>();
        }

        static string Phase(MainUpdate main) => Field(main, "game_phase").ToString();

        /// <summary>Map 102 cleared through the game's own calls (game/start, game/end), so that map 103 (lost without units) opens.</summary>
        void Cleared102()
        {
            pot.UsrData.createQuestGame(pot.MstData.CreateReferenceMapId(1, 2, 1), 1, 102);
            Call(cb => pot.UsrData.gameRequestSend(cb, null));
            MainUpdate.checkEndResult = 0;
            pot.UsrData.gameResultSend(40, new int[0], new[] { 1, 0, 0 });
            Assert.True(RunUntil(() => MainUpdate.checkEndResult == 1, 30));
        }

        /// <summary>Map 103 lost: its waves reach the soul crystal, the game over dialog is tapped and the continue dialog shows.</summary>
        static void LoseToContinueDialog(MainUpdate main)
        {
            Assert.True(RunUntil(() => Phase(main) == "GameOver", 60));
            TapWhenShown("gameoverObject(Clone)/buttons0");
            Assert.True(RunUntil(() => Active("comebackObject(Clone)/buttons2") != null, 10));
        }

        [Fact]
        public void WonQuestShowsTheResultAndGoesBackToTheQuest()
        {
            Home();
            var before = pot.UsrData.Status;
            int exp = before.TotalExp, coin = before.Coin, units = pot.UsrData.Unit.Data.Count(u => u != null);
            MainUpdate main = Quest();
            Assert.Equal(102, pot.UsrData.GameSettings.MapID);

            // The waves pass; the crystal holds and the clear waits for a tap, then game/end and the result.
            Assert.True(RunUntil(() => Phase(main) == "GameClear", 60));
            RunUntil(() => false, 1);
            TapScreen();
            Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_gameClear_result", 30));
            int frames = 0;
            Assert.True(RunUntil(() => { if (++frames % 45 == 0) TapScreen(); return Active("friendApplyDialog(Clone)/buttons0") != null; }, 40));
            TapWhenShown("friendApplyDialog(Clone)/buttons0");
            Assert.True(RunUntil(() => { if (++frames % 45 == 0) TapScreen(); return EngineHost.ActiveScene == "ui_quest"; }, 30));

            // The server: the map's exp and coin, the first-clear unit in the box, the helper asked (friend/request).
            Call(cb => pot.UsrData.loadPlayerStatus(cb, null));
            Assert.Equal(exp + 40, pot.UsrData.Status.TotalExp);
            Assert.True(pot.UsrData.Status.Coin >= coin + 200);
            Call(cb => pot.UsrData.loadPlayerUnit(cb, null, true));
            Assert.Equal(units + 1, pot.UsrData.Unit.Data.Count(u => u != null));
        }

        /// <summary>
        /// Party 1 with its second slot left empty (its unit moved to the fifth): the card after the gap, placed and told
        /// to escape from its command, takes its own unit back.
        /// </summary>
        [Fact]
        public void EscapeOnTheCardAfterAnEmptySlotTakesItsUnitBack()
        {
            Home();
            pot.UsrDeckData deck = pot.UsrData.currentDeck;
            deck.setUnit(4, deck.Units[1]);
            deck.setUnit(1, null);
            pot.UsrData.kickEditParty();
            Assert.True(RunUntil(() => !deck.invalidate && !ApiService.isBusy, 30));
            Quest();

            MainCardScreen cards = null;
            MainBattleChara battle = null;
            Assert.True(RunUntil(() => (cards = Find<MainCardScreen>()) != null && (battle = Find<MainBattleChara>()) != null
                && cards.contorlCard.CardList.Count > 1 && cards.contorlCard.CardList[1].CardUse, 30));
            MapPrefab cell = Find<ControlMap>().MapPrefabData.First(m => m.placeKind == MapConst.PlaceKind.SetTower && OnScreen(m));
            Drop(1, cell.boundLayout.center);
            Assert.True(RunUntil(() => battle.TowerExistenceCount() == 1, 10));
            BattleCardPrefab card = cards.contorlCard.CardList[1];
            RunUntil(() => false, 1.5);
            Tap(card.gameObject);
            Assert.True(RunUntil(() => card.CommandObjActive, 5));
            Tap(card.EscapeButton.gameObject);
            // Its unit is taken back: the card is out of the sortie (ready again, or recovering when hurt).
            Assert.True(RunUntil(() => card.Phase != BattleCardPrefab.ePhase.sortie, 10));
        }

        static bool OnScreen(MapPrefab m)
        {
            Vector3 p = GameObjectCommon.MapCamera.WorldToScreenPoint(GameObjectCommon.gameScreenObj.transform.position + (Vector3)m.boundLayout.center);
            return p.x > 0 && p.x < Screen.width && p.y > 0 && p.y < Screen.height;
        }

        [Fact]
        public void LostBattleContinuesWithStonesThenGoesToTheShop()
        {
            Home();
            Cleared102();
            MainUpdate main = Quest(103);
            Assert.Equal(103, pot.UsrData.GameSettings.MapID);
            LoseToContinueDialog(main);
            // Yes: game/continue takes the 5 stones and the waves come again.
            TapWhenShown("comebackObject(Clone)/buttons2");
            Assert.True(RunUntil(() => Phase(main) == "Main", 20));
            Call(cb => pot.UsrData.loadPlayerStatus(cb, null));
            Assert.Equal(0, pot.UsrData.Status.Stone);

            // Lost again: the server refuses the continue, and the shortage dialog's yes opens the stone shop.
            LoseToContinueDialog(main);
            TapWhenShown("comebackObject(Clone)/buttons2");
            TapWhenShown("stoneNoneObject(Clone)/buttons2");
            Assert.True(RunUntil(() => Find<ui_shop_purchase>() != null, 20));
        }

        [Fact]
        public void GivenUpBattleGoesBackToTheQuest()
        {
            Home();
            Cleared102();
            MainUpdate main = Quest(103);
            LoseToContinueDialog(main);
            TapWhenShown("comebackObject(Clone)/buttons3");
            TapWhenShown("giveupObject(Clone)/buttons2");
            Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_quest" && Find<MainUpdate>() == null, 30));
        }

        [Fact]
        public void QuestWithTooLittleStaminaGoesToRecoveryAndBack()
        {
            Home();
            // Two starts of map 103 (10 stamina each) leave 1 of 21.
            for (int i = 0; i < 2; i++) {
                pot.UsrData.createQuestGame(pot.MstData.CreateReferenceMapId(1, 3, 1), 1, 103);
                Call(cb => pot.UsrData.gameRequestSend(cb, null));
            }
            TapWhenShown("ui_root/m_shortcutBar/battle_button");
            TapWhenShown("ui_topmenu_battle/items/buttons0");
            TapWhenShown("mapSelectSecnePrefab(Clone)/button");
            TapWhenShown("noStaminaPrefab(Clone)/buttons0");
            Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_stamina_recovery", 20));
            Assert.Equal("ui_quest", ui_stamina_recovery.QuestSceneName);
            // Cancel goes back to the quest.
            TapWhenShown("ui_stamina_recovery/ask_dialog(Clone)/buttons1");
            Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_quest", 20));
        }

        [Fact]
        public void PartyArrowTurnsToTheNextParty()
        {
            Home();
            TapWhenShown("ui_root/m_shortcutBar/battle_button");
            TapWhenShown("ui_topmenu_battle/items/buttons0");
            TapWhenShown("mapSelectSecnePrefab(Clone)/button");
            TapWhenShown("friendPrefab(Clone)/button");
            TapWhenShown("ui_quest_friend_select/ok_button");
            Assert.Equal(1, pot.UsrData.Status.DeckID);
            TapWhenShown("ui_quest_party_select/rightArrow");
            Assert.True(RunUntil(() => pot.UsrData.Status.DeckID == 2, 10));
        }

        [Fact]
        public void EventQuestStartsFromTheEventMenu()
        {
            Home();
            TapWhenShown("ui_root/m_shortcutBar/battle_button");
            TapWhenShown("ui_topmenu_battle/items/buttons1");
            TapWhenShown("ui_topmenu_event/items/buttons2");
            Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_event_dialy_select", 20));
            FromMapSelect();
            Assert.Equal(pot.UsrGameRequest.eGameType.eEvent, pot.UsrData.GameSettings.GameType);
            Assert.Equal(401, pot.UsrData.GameSettings.MapID);
            Assert.Equal("ui_event_dialy_select", ui_root.instance.sceneBattleReturn);
        }
    }
}
