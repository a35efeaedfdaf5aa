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
    /// Friends between players on one server stand-in. The player of this data folder goes through the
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

        /// <summary>The player's plate in the scene's list (the first one for 0), tapped, then the screen's button, then yes in the confirmation.</summary>
        void ConfirmOnPlate(Component screen, string button, long player = 0)
        {
            Tap(Find<friendList_select>().FriendList.First(p => player == 0 || p.FriendStatus.PlayerID == player).Button.gameObject);
            Tap(Child(screen, button));
            // The dialog shown, not the prefab the list screen holds in its field.
            FriendDeleteDialog confirm = null;
            Assert.True(RunUntil(() => (confirm = EngineHost.Roots.Where(r => r != null).SelectMany(r => r.GetComponentsInChildren<FriendDeleteDialog>())
                .FirstOrDefault(d => d.name.EndsWith("(Clone)"))) != null, 10));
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
            ConfirmOnPlate(Find<ui_friends_approval>(), "approval_button");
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

            // The request still waiting, withdrawn (text_button3: abandonment), is gone from the asked player's pending list.
            RunUntil(() => false, 1); // the screen's opening
            ConfirmOnPlate(Find<ui_friends_list>(), "text_button3", asked);
            Assert.True(RunUntil(() => list.FriendNum == 1 && !ApiService.isBusy, 20));
            Assert.Empty(Call("friend/pending", ("player_id", asked))["list"].AsArray());
        }

        [Fact]
        public void FavouriteSentOnLeavingAndDeleteAreReadBackInTheList()
        {
            long friend = NewPlayer();
            Start("ui_friends_list");
            Assert.True(RunUntil(() => Find<ui_friends_list>() != null && pot.UsrData.Status.PlayerID != 0));
            long me = pot.UsrData.Status.PlayerID;
            Call("friend/request", ("player_id", friend), ("friend_id", me), ("type", 1));
            Call("friend/approval", ("player_id", me), ("friend_id", friend), ("type", 1));

            // Favourite (text_button0), then leave for home: the flag goes with friend/favorite.
            Start("ui_friends_list");
            Assert.True(RunUntil(() => Find<friendList_select>()?.FriendNum == 1));
            RunUntil(() => false, 1);
            Tap(Find<friendList_select>().FriendList[0].Button.gameObject);
            Tap(Child(Find<ui_friends_list>(), "text_button0"));
            Tap(GameObject.Find("ui_root/m_shortcutBar/home_button"));
            Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_home" && (int)Call("friend/list", ("player_id", me))["list"][0]["favorite"] == 1));

            // Read back as favourite, then deleted (text_button1): neither lists the other.
            Start("ui_friends_list");
            friendList_select list = null;
            Assert.True(RunUntil(() => (list = Find<friendList_select>())?.FriendNum == 1));
            Assert.True(list.FriendList[0].FriendStatus.Favorite);
            RunUntil(() => false, 1);
            ConfirmOnPlate(Find<ui_friends_list>(), "text_button1");
            Assert.True(RunUntil(() => list.FriendNum == 0 && !ApiService.isBusy, 20));
            Assert.Empty(Call("friend/list", ("player_id", friend))["list"].AsArray());
        }
    }
}
