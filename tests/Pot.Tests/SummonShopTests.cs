using System;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

using static PotServer.Json;

namespace Pot.Tests
{
    /// <summary>
    /// Summon and the shop for a player past the tutorial, from ui_home through the shortcut bar, against
    /// the server stand-in: draws, the stone shortage, a full box, a purchase the store answers not paid, the box
    /// extension and the stamina refill.
    /// </summary>
    public class SummonShopTests : GameSession
    {

        /// <summary>The player as the server holds it.</summary>
        JsonObject Player => server.Players.Get(pot.UsrData.Status.PlayerID);
        /// <summary>
        /// The node is the server's own object, not a copy, so assigning into Status changes what
        /// the server answers next.
        /// </summary>
        JsonObject Status => (JsonObject)Player["status"];
        /// <summary>
        /// Free and paid stones are summed, so a cost taken from either kind shows as the same drop
        /// of one.
        /// </summary>
        int Stones => I(Status["free_holystone"]) + I(Status["pay_holystone"]);

        /// <summary>Home for a player past the tutorial (the step ui_title sends for one who has finished it).</summary>
        void Home()
        {
            Start("ui_home");
            // A badge of 1 (the welcome mail unread) marks the boot as done. Only then does the
            // tutorial step get saved, so the later menus treat the player as past it.
            Assert.True(RunUntil(() => Find<ctrlMailIcom>() is ctrlMailIcom mail && mail.Value == 1 && Find<home>() != null));
            pot.UsrData.tutolialStep(8, 0);
        }

        /// <summary>
        /// Returns false instead of asserting, so each caller's Assert.True reports the failing
        /// path's step.
        /// </summary>
        bool TapWhenShown(string path, double seconds = 60)
        {
            GameObject target = null;
            if (!RunUntil(() => (target = Active(path)) != null, seconds)) return false;
            // The object is tapped only after ten more frames, letting the screen finish appearing
            // so the tap is not lost.
            EngineHost.RunFrames(10);
            Tap(target);
            return true;
        }

        /// <summary>ui_summon's screen is built (its plate made) and its buttons answer.</summary>
        void Summon()
        {
            Assert.True(TapWhenShown("ui_root/m_shortcutBar/summon_button"));
            // The plate only appears once the summon list has been answered, so its presence means
            // the buttons are live.
            Assert.True(RunUntil(() => Active("ui_summon/summonPlatePrefab(Clone)") != null));
        }

        [Fact]
        public void DrawsWithTheTicketThenStonesPutTheUnitsInTheBox()
        {
            Home();
            Summon();
            // The ids held before the draws, so the new units can be found later by set
            // difference.
            var before = Player["units"].AsArray().Select(u => L(u["id"])).ToList();
            for (int draw = 0; draw < 2; draw++) {
                EngineHost.RunFrames(30);
                Assert.True(TapWhenShown("ui_summon/playButtonUp"));
                Assert.True(TapWhenShown("ui_summon/dialogPrefab(Clone)/buttons1")); // yes
                Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_summon_result_list"), draw + " " + EngineHost.ActiveScene);
                // Each new unit's reveal, then the list, which goes back to ui_summon once it has shown them all.
                Assert.True(RunUntil(() => {
                    // Whichever screen_button is showing is tapped each frame. This steps through
                    // the reveals and the list until ui_summon and its plate are back.
                    GameObject screen = Active("ui_summon_direction/screen_button") ?? Active("ui_summon_result_list/screen_button");
                    if (screen != null) Tap(screen);
                    return EngineHost.ActiveScene == "ui_summon" && Active("ui_summon/summonPlatePrefab(Clone)") != null;
                }, 90));
            }

            // Both counts end at zero, so the ticket paid for one draw and the stones for the
            // other.
            Assert.Equal(0, I(Status["rareticket"]));
            Assert.Equal(0, Stones);
            // With one unit per draw, two draws leave exactly two new ids. Each must also be in
            // the game's reloaded box.
            var drawn = Player["units"].AsArray().Select(u => L(u["id"])).Except(before).ToList();
            Assert.Equal(2, drawn.Count);
            foreach (long id in drawn) Assert.Contains(pot.UsrData.Unit.Data, u => u != null && u.UnitID == id);
        }

        [Fact]
        public void ASummonMenuTheServerRefusesGoesBackHomeAndTheNextVisitShowsIt()
        {
            Home();
            // The next summon/list request is refused. The test then expects ui_summon to close
            // back to home, and a second visit to build its plate normally.
            server.Answer("summon/list", -1);
            Assert.True(TapWhenShown("ui_root/m_shortcutBar/summon_button"));
            Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_summon"));
            Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_home" && Find<home>() != null));
            RunUntil(() => false, 3);
            Summon();
        }

        [Fact]
        public void TooFewStonesLeadToTheStoneShop()
        {
            Home();
            // With 4 stones and no ticket, the test expects the draw to open the stone shortage
            // dialog rather than a confirmation.
            Status["free_holystone"] = 4;
            Status["rareticket"] = 0;
            Summon();
            Assert.True(TapWhenShown("ui_summon/playButtonUp"));
            Assert.True(TapWhenShown("ui_summon/stoneImpossibleDialogPrefab(Clone)/buttons2")); // buy
            Assert.True(RunUntil(() => Find<ui_shop_purchase_2>() != null && Find<ui_shop_purchase>() != null));
        }

        [Fact]
        public void AFullBoxOffersTheBoxExtension()
        {
            Home();
            // A box size equal to the unit count leaves no free slot, so opening summon offers the
            // extension first.
            Status["box_size"] = Player["units"].AsArray().Count;
            Summon();
            Assert.True(TapWhenShown("ui_summon/dialog_prefab(Clone)/extension_button"));
            Assert.True(RunUntil(() => EngineHost.ActiveScene == "ui_box_extension"));
        }

        [Fact]
        public void AStonePurchaseAnsweredNotPaidAddsNoStone()
        {
            Home();
            int stones = Stones;
            Assert.True(TapWhenShown("ui_root/m_shortcutBar/shop_button"));
            Assert.True(TapWhenShown("ui_topmenu_shop/items/buttons0"));
            // The age check: the first visit asks; "20 or over" is saved with the access time.
            Assert.True(TapWhenShown("ui_shop_purchase/age_verification_dialog(Clone)/buttons2"));
            Assert.True(TapWhenShown("ui_shop_purchase/plate_transform/buyPlatePrefab(Clone)/button"));
            // The purchase ends with the store's not-paid result, and no request is left in
            // flight.
            Assert.True(RunUntil(() => !inAppPurcaseService.isBusy && inAppPurcaseService.result == inAppPurcaseService.Result.cansel));
            EngineHost.RunFrames(30);

            Assert.Equal(3, I(Player["age_division"]));
            Assert.NotNull(Player["access"]["1000003"]);
            // No stone is added and no payments node is written for a purchase that was not paid.
            Assert.Equal(stones, Stones);
            Assert.Null(Player["payments"]);
            Assert.Equal("ui_shop_purchase", EngineHost.ActiveScene);
        }

        [Fact]
        public void TheBoxIsExtendedForAStone()
        {
            Home();
            int stones = Stones, size = I(Status["box_size"]);
            Assert.True(TapWhenShown("ui_root/m_shortcutBar/shop_button"));
            Assert.True(TapWhenShown("ui_topmenu_shop/items/buttons1"));
            Assert.True(TapWhenShown("ui_box_extension/box_extension_dialog(Clone)/buttons0")); // ok
            Assert.True(RunUntil(() => Active("ui_box_extension/box_extension_ok_dialog(Clone)") != null));

            // One stone buys five slots. For example, 50 becomes 55 on the server and in the
            // game's own MainboxSize.
            Assert.Equal(size + 5, I(Status["box_size"]));
            Assert.Equal(stones - 1, Stones);
            Assert.Equal(size + 5, pot.UsrData.Status.MainboxSize);
        }

        [Fact]
        public void ABoxExtensionItemIsUsedBeforeStones()
        {
            Home();
            ((JsonArray)Status["item_data"]).Add(new JsonObject { ["1"] = new JsonObject { ["item_id"] = 4, ["num"] = 1 } });
            int stones = Stones, size = I(Status["box_size"]);
            Assert.True(TapWhenShown("ui_root/m_shortcutBar/shop_button"));
            Assert.True(TapWhenShown("ui_topmenu_shop/items/buttons1"));
            Assert.True(TapWhenShown("ui_box_extension/box_extension_dialog(Clone)/buttons0"));
            Assert.True(RunUntil(() => Active("ui_box_extension/box_extension_ok_dialog(Clone)") != null));

            Assert.Equal(size + 5, I(Status["box_size"]));
            Assert.Equal(stones, Stones);
            // The stone count is unchanged and the item entry is removed once its single use is
            // spent.
            Assert.Empty((JsonArray)Status["item_data"]);
        }

        [Fact]
        public void StaminaIsRefilledForAStone()
        {
            Home();
            Status["stamina"] = 1;
            int stones = Stones, max = I(Status["stamina_max"]);
            Assert.True(TapWhenShown("ui_root/m_shortcutBar/shop_button"));
            Assert.True(TapWhenShown("ui_topmenu_shop/items/buttons2"));
            Assert.True(TapWhenShown("ui_stamina_recovery/ask_dialog(Clone)/buttons0")); // ok
            Assert.True(RunUntil(() => Active("ui_stamina_recovery/ok_dialog(Clone)") != null));

            // The refill adds the full maximum to what is left rather than capping at it. For
            // example, 1 stamina with a maximum of 21 becomes 22.
            Assert.Equal(1 + max, I(Status["stamina"]));
            Assert.Equal(stones - 1, Stones);
        }
    }
}
