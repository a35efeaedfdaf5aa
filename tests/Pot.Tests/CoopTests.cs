using System.Linq;
using System.Net.Http;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

namespace Pot.Tests
{
    /// <summary>
    /// Co-op from ui_multi_top, as a player taps it, against the server stand-in's rooms and the in-process
    /// Photon stand-in.
    /// </summary>
    public class CoopTests : GameSession
    {
        /// <summary>A server call as another client makes it (a player in another process).</summary>
        JsonNode Call(string name, string query) =>
            JsonNode.Parse(new HttpClient().GetStringAsync(server.Url + "pot/api/" + name + "?" + query).Result)["data"];

        /// <summary>Frames until the active object at that path is there, then a tap on it.</summary>
        static void TapWhenShown(string path)
        {
            GameObject target = null;
            Assert.True(RunUntil(() => Taking() && (target = Shown(path)) != null && target.GetComponent<Collider2D>() != null), "not shown: " + path);
            Tap(target);
        }

        /// <summary>The shown scene takes input (SceneBase's user phase).</summary>
        static bool Taking()
        {
            var scene = EngineHost.Roots.Where(r => r != null && r.name == EngineHost.ActiveScene).Select(r => r.GetComponent<SceneBase>()).FirstOrDefault(c => c != null);
            return scene != null && typeof(SceneBase).GetField("m_Phase", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(scene).ToString() == "scene_user";
        }

        static new GameObject Shown(string path) =>
            EngineHost.Roots.Where(r => r != null).SelectMany(r => r.GetComponentsInChildren<Transform>())
                .Select(t => t.gameObject).FirstOrDefault(g => g.activeInHierarchy && Path(g.transform).EndsWith(path));

        static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;

        /// <summary>The host's path from ui_multi_top to its room on the co-op sheet's map 3001.</summary>
        void HostsARoom(bool setupRefused = false)
        {
            PhotonNetwork.Disconnect();
            if (setupRefused) server.Answer("game/multi", -1);
            Start("ui_multi_top");
            TapWhenShown("ui_multi_top/button0");
            TapWhenShown("hostSettingDialogPrefab(Clone)/searchButton");
            TapWhenShown("mapSelectSecnePrefab(Clone)/button");
            TapWhenShown("ui_multi_party_select/button0");
            if (setupRefused) {
                // The refused game/multi shows the error dialog and the party's button is taken again.
                Assert.True(RunUntil(() => Shown("ui_multi_party_select/_multiOkDialog(Clone)") != null));
                TapWhenShown("ui_multi_party_select/button0");
            }
            // game/multi, multi/create, the Photon room named by the room id; then game/settings makes the host ready.
            Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_multi_room" && PhotonNetwork.inRoom
                && PhotonNetwork.player.customProperties.ContainsKey("IsRoomReady") && (bool)PhotonNetwork.player.customProperties["IsRoomReady"]));
        }

        [Fact]
        public void HostAloneWinsTheCoopBattleWithPlacedUnitsToTheResult()
        {
            HostsARoom();
            long roomId = long.Parse(PhotonNetwork.room.name);
            long player = pot.UsrData.Status.PlayerID;
            int exp = (int)Call("player/data", "player_id=" + player)["player"]["exp"];
            int stamina = pot.UsrData.Status.Stamina;
            JsonNode room = Call("multi/roomdata", "room_id=" + roomId);
            Assert.Equal(player, (long)room["first"]["player_id"]);
            Assert.Equal(4, room["first"]["party"].AsArray().Count);
            TapWhenShown("ui_multi_room/button1");
            ui_multi_battle_main battle = null;
            MainCardScreen cards = null;
            Assert.True(RunUntil(() => (battle = Find<ui_multi_battle_main>()) != null && (cards = Find<MainCardScreen>()) != null
                && cards.contorlCard.CardList.Count == 4 && cards.contorlCard.CardList.All(c => c.CardUse)));
            // multi/start closed the room and took the map's stamina (4).
            Assert.Equal(1, (int)Call("multi/roomdata", "room_id=" + roomId)["status"]);
            Assert.Equal(stamina - 4, (int)Call("player/data", "player_id=" + player)["player"]["stamina"]);
            Assert.False(PhotonNetwork.room.open);
            // Three cards dragged onto cells beside the road, each in the host's turn (a placement ends it; alone, the next is the host's).
            MainBattleChara units = Find<MainBattleChara>();
            Vector2[] cells = { new Vector2(5, 3), new Vector2(5, 1), new Vector2(4, 3) };
            for (int i = 0; i < cells.Length; i++)
            {
                BattleCardPrefab card = cards.contorlCard.CardList[i];
                Assert.True(RunUntil(() => battle.isTurnPlayer, 10));
                MapPrefab cell = Find<ControlMap>().MapPrefabData.First(m => m.boundLayout.center == cells[i]);
                Vector3 on = GameObjectCommon.MapCamera.WorldToScreenPoint(GameObjectCommon.gameScreenObj.transform.position + (Vector3)cell.boundLayout.center);
                Drag(ui_root.instance.controlCamera.WorldToScreenPoint(card.GetComponent<Collider2D>().bounds.center), on);
                int placed = i + 1;
                Assert.True(RunUntil(() => units.TowerExistenceCount() == placed, 10));
            }
            // The units beat the three waves before one reaches the crystal (1 hp): the clear dialog waits for a tap, then
            // game/multi_end and ui_gameClear_result.
            Assert.True(RunUntil(() => Shown("gameclearObject(Clone)") != null, 60));
            int frames = 0;
            Assert.True(RunUntil(() => { if (++frames % 30 == 0) Drag(new Vector2(320, 568), new Vector2(320, 568)); return EngineHost.ActiveScene == "ui_gameClear_result"; }, 30));
            // game/multi_end gave the map's exp and closed the owner's room.
            Assert.Equal(exp + 20, (int)Call("player/data", "player_id=" + player)["player"]["exp"]);
            Assert.Null(Call("multi/roomdata", "room_id=" + roomId)?["room_id"]);
        }

        [Fact]
        public void ARefusedHostSetupShowsTheErrorAndTheHostTriesAgain() => HostsARoom(setupRefused: true);

        [Fact]
        public void GuestAsksToJoinAListedRoomAndGetsTheGonePhotonRoomsAnswer()
        {
            PhotonNetwork.Disconnect();
            // A host in another process: its room is on the server, its Photon room is not in this process.
            long host = (long)Call("player/create", "device_id=other")["player"]["player_id"];
            string q = "player_id=" + host;
            long game = (long)Call("game/multi", q + "&game_type=3&r_map_id=30000101&stage_id=30&map_id=3001&party_id=7")["game_settings"]["game_id"];
            long roomId = (long)Call("multi/create", q + "&game_id=" + game + "&rank=1&friend=0&party_id=7")["room_id"];

            Start("ui_multi_top");
            TapWhenShown("ui_multi_top/button1");
            TapWhenShown("ui_multi_party_select/button1");
            // multi/list shows the room; its plate's ok asks to join it (multi/join), then Photon's join. A join refused
            // with no room error gives the list back, and the ok is taken again.
            server.Answer("multi/join", -1);
            TapWhenShown("panelPrefab(Clone)/joinedPlate/okButton");
            RunUntil(() => false, 2);
            Assert.True(RunUntil(() => !ApiService.isBusy));
            TapWhenShown("panelPrefab(Clone)/joinedPlate/okButton");
            Assert.True(RunUntil(() => Shown("ui_multi_host_select/multiOkDialog(Clone)") != null));

            Assert.Equal("ui_multi_host_select", EngineHost.ActiveScene);
            Assert.False(PhotonNetwork.inRoom);
            // The failed Photon join sent multi/quit: the room holds its host alone again.
            JsonNode room = Call("multi/roomdata", "room_id=" + roomId);
            Assert.Equal(host, (long)room["first"]["player_id"]);
            Assert.Null(room["second"]["player_id"]);
        }
    }
}
