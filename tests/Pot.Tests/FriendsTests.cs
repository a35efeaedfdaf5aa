using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

namespace Pot.Tests
{
    /// <summary>
    /// Issue 18: friends between players on one server stand-in. The player of this data folder goes through the
    /// friend screens; the other players are made and act through the server's own routes, as their clients call them.
    /// </summary>
    public class FriendsTests : GameSession
    {
        readonly HttpClient http = new HttpClient();

        /// <summary>Another player's call to the server's API; the reply's data.</summary>
        JsonNode Call(string route, params (string, object)[] form)
        {
            var body = new FormUrlEncodedContent(form.Select(kv => new KeyValuePair<string, string>(kv.Item1, kv.Item2.ToString())));
            var reply = JsonNode.Parse(http.PostAsync(server.Url + "pot/api/" + route, body).Result.Content.ReadAsStringAsync().Result);
            Assert.Equal(1, (int)reply["header"]["status"]);
            return reply["data"];
        }

        long NewPlayer() => (long)Call("player/create", ("device_id", Guid.NewGuid().ToString("N")))["player"]["player_id"];

        static GameObject Child(Component c, string name) => c.transform.FindChild(name).gameObject;

        /// <summary>The first plate of the scene's list, tapped, then the screen's button, then yes in the confirmation.</summary>
        void ConfirmOnFirstPlate(Component screen, string button)
        {
            Tap(Find<friendList_select>().FriendList[0].Button.gameObject);
            Tap(Child(screen, button));
            FriendDeleteDialog confirm = null;
            Assert.True(RunUntil(() => (confirm = Find<FriendDeleteDialog>()) != null && confirm.gameObject.activeInHierarchy, 10));
            RunUntil(() => false, 1); // the dialog's opening
            Tap(Child(confirm, "yes_button"));
        }

        [Fact]
        public void RequestSentBySearchAndRequestApprovedAreListedOnBothSides()
        {
            long asked = NewPlayer(), asking = NewPlayer();

            // ui_friends_search: the id typed into the search dialog finds the player, whose request dialog sends it.
            Start("ui_friends_search");
            FriendSearchDialog search = null;
            Assert.True(RunUntil(() => (search = Find<FriendSearchDialog>()) != null));
            RunUntil(() => false, 1); // the dialog's opening
            Tap(Child(search, "textBox"));
            EngineHost.SetKeyboardText(asked.ToString());
            EngineHost.RunFrames(2);
            Tap(Child(search, "searchButton"));
            FriendRequestDialog found = null;
            Assert.True(RunUntil(() => (found = Find<FriendRequestDialog>()) != null, 20));
            RunUntil(() => false, 1);
            Tap(Child(found, "buttons0")); // ok
            Assert.True(RunUntil(() => Find<FriendRequestDialog>() == null && Find<FriendSearchDialog>() != null && !ApiService.isBusy, 20));
            long me = pot.UsrData.Status.PlayerID;
            Assert.Equal(me, (long)Call("friend/pending", ("player_id", asked))["list"][0]["player_id"]);

            // ui_friends_approval: another player's request, approved.
            Call("friend/request", ("player_id", asking), ("friend_id", me), ("type", 1));
            Start("ui_friends_approval");
            Assert.True(RunUntil(() => Find<friendList_select>()?.FriendNum == 1));
            RunUntil(() => false, 1);
            ConfirmOnFirstPlate(Find<ui_friends_approval>(), "approval_button");
            Assert.True(RunUntil(() => Find<friendList_select>().FriendNum == 0 && !ApiService.isBusy, 20));

            // ui_friends_list: the friend, and the request still waiting; the friend lists this player too.
            Start("ui_friends_list");
            friendList_select list = null;
            Assert.True(RunUntil(() => (list = Find<friendList_select>()) != null && list.FriendNum == 2));
            Assert.Equal(pot.FriendStatus.friend, list.FriendList.Single(p => p.FriendStatus.PlayerID == asking).FriendStatus.FriendStatus);
            Assert.Equal(pot.FriendStatus.request, list.FriendList.Single(p => p.FriendStatus.PlayerID == asked).FriendStatus.FriendStatus);
            var theirs = Call("friend/list", ("player_id", asking))["list"].AsArray();
            Assert.Equal(me, (long)theirs.Single()["player_id"]);
            Assert.Equal(1, (int)theirs.Single()["status"]);
        }
    }
}
