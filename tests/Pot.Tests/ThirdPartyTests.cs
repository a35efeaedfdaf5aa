/*
 * Checks two libraries the game relies on, without a game session. A server reply parsed by
 * MiniJSON and wrapped in ServerResult keeps its status and typed data. A PhotonService host
 * connects, creates a room from its lobby event, sets properties and hears its own RPC, all driven
 * by EngineHost frames.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Pot.Tests
{
    public class ThirdPartyTests
    {
        [Fact]
        public void ServerReplyParsesIntoServerResult()
        {
            string reply = "{\"header\":{\"status\":1,\"status_param\":0,\"error_code\":0},"
                + "\"data\":{\"room_id\":12345678901,\"rate\":1.5,\"open\":true,\"units\":[{\"id\":3},null],\"name\":\"a\\u3042\"}}";
            var result = new ServerResult(MiniJSON.Json.Deserialize(reply) as Dictionary<string, object>);

            Assert.Equal(1, result.Status);
            // MiniJSON returns whole numbers as long, so 12345678901 keeps its value and casts
            // straight to long.
            Assert.Equal(12345678901L, (long)result.Data["room_id"]);
            Assert.Equal(1.5, (double)result.Data["rate"]);
            Assert.True((bool)result.Data["open"]);
            var units = (List<object>)result.Data["units"];
            Assert.Equal(3L, ((Dictionary<string, object>)units[0])["id"]);
            Assert.Null(units[1]);
            Assert.Equal("a\u3042", result.Data["name"]);

            // ApiService treats a reply that is not JSON (an HTML error page) as a failed call.
            Assert.Null(MiniJSON.Json.Deserialize("<html>502 Bad Gateway</html>"));
        }

        [Fact]
        public void CoopHostCreatesRoomAndHearsItsOwnRpc()
        {
            // Without a game session, the engine host is set up here and any earlier Photon
            // connection is dropped first.
            EngineHost.Init(Path.Combine(Path.GetTempPath(), "pot-thirdparty-tests"));
            PhotonNetwork.Disconnect();
            var go = new GameObject("PhotonService");
            go.AddComponent<PhotonView>();
            var service = go.AddComponent<PhotonService>();
            var heard = new List<string>();
            // Joining the lobby creates room "1001" with GameID 42. Joining that room then marks
            // the player ready and sends the RPC, so one connect call sets off the whole chain.
            service.JoinedLobby += () => PhotonService.CreateRoom(new System.Collections.Hashtable { { "GameID", 42L } }, "1001", 4);
            service.JoinedRoom += () =>
            {
                PhotonService.ChangePlayerCustomProperties("RoomReady", true);
                service.SendRPC("updateRoomData", "now");
            };
            service.RPC += (sender, command, value) => heard.Add(sender + " " + command + " " + value);

            PhotonService.ConnectUsingSettings("1.0", "7", new System.Collections.Hashtable { { "PlayerID", 7L } });
            // The five frames cover connect, lobby, room and the RPC's delivery before the
            // asserts.
            EngineHost.RunFrames(5);

            Assert.True(PhotonNetwork.isMasterClient);
            Assert.Equal("7", service.MyName);
            Assert.Equal(42L, (long)PhotonNetwork.room.customProperties["GameID"]);
            Assert.Equal("1001", PhotonNetwork.GetRoomList().Single().name);
            Assert.Equal(new object[] { 7L, true }, new[] { PhotonNetwork.player.customProperties["PlayerID"], PhotonNetwork.player.customProperties["RoomReady"] });
            // The host hears its own RPC once, so the list holds exactly that line.
            Assert.Equal(new[] { "0 updateRoomData now" }, heard);
        }
    }
}
