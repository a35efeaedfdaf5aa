// Stand-in for the game server's API: each endpoint the client calls, answered from the request, the
// player's state and the master data, in the types of the client's parsers (integers only, dates as
// "yyyy-MM-dd HH:mm:ss" in JST, the client's clock).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

using static PotServer.Json;

namespace PotServer
{
    class Api
    {
        readonly MasterData master;
        readonly PlayerStore players;
        readonly Random random = new Random();
        readonly Dictionary<string, Func<Request, JsonObject, JsonObject>> routes;

        /// <summary>Status -1 (an app-level error) with an error code.</summary>
        class Refused : Exception { public int Code; public JsonObject Reply; public Refused(int code, JsonObject data = null) { Code = code; Reply = data; } }

        /// <summary>How far the server's clock runs ahead of this machine's (the start's clock command).</summary>
        public static TimeSpan Clock;
        public static DateTime Now => DateTime.UtcNow.AddHours(9) + Clock;
        /// <summary>Statuses set to be answered to the next calls of a path, one a call, instead of the call's own answer.</summary>
        public readonly Dictionary<string, Queue<int>> Answers = new Dictionary<string, Queue<int>>();
        public static string Date(DateTime t) => t.ToString("yyyy-MM-dd HH:mm:ss");

        public Api(MasterData master, PlayerStore players)
        {
            this.master = master;
            this.players = players;
            routes = new Dictionary<string, Func<Request, JsonObject, JsonObject>> {
                // boot and account
                ["player/getAccessDomain"] = (r, p) => new JsonObject { ["domain"] = r.Base },
                ["resource/contents"] = (r, p) => master.Contents(r.Int("div_no"), r.Str("platform"), r.Base),
                ["player/create"] = (r, p) => new JsonObject { ["player"] = StatusOf(players.Create(r.Str("device_id"), Now)) },
                ["player/login"] = Login,
                ["player/suspend"] = (r, p) => new JsonObject(),
                ["player/getServerTime"] = (r, p) => new JsonObject { ["time"] = DateTimeOffset.UtcNow.Add(Clock).ToUnixTimeSeconds() },
                ["invite/exclude_version"] = (r, p) => new JsonObject { ["version"] = (string)master.Settings["exclude_version"] },
                ["player/data"] = (r, p) => new JsonObject { ["player"] = StatusOf(Need(p)) },
                ["migration/create"] = MigrationCreate,
                ["migration/input"] = MigrationInput,
                ["serialcode/input"] = SerialCodeInput,
                ["player/name"] = (r, p) => { Status(Need(p))["name"] = r.Str("name"); Status(p)["zokusei"] = r.Int("attribute"); return new JsonObject(); },
                // The first run's flag (endflag 1) ends for good once the tutorial passes its last step (7) or the client sends 0.
                ["tutorial/save"] = (r, p) => {
                    bool ended = r.Int("step") > 7 || r.Int("endflag") == 0 || Get((JsonObject)Need(p)["tutorial"], "endflag") == 0;
                    p["tutorial"] = new JsonObject { ["step"] = r.Int("step"), ["substep"] = r.Int("substep"), ["endflag"] = ended ? 0 : 1 };
                    return new JsonObject();
                },
                ["tutorial/progress"] = (r, p) => (JsonObject)Need(p)["tutorial"].DeepClone(),
                ["info/list"] = (r, p) => new JsonObject { ["info"] = master.Settings["info"].DeepClone() },
                ["stage/management"] = (r, p) => new JsonObject { ["data"] = master.Rows("mst_stage_management_data").DeepClone() },
                ["payment/list"] = (r, p) => new JsonObject { ["data"] = master.Rows("mst_store_info").DeepClone() },
                ["multi/start_mapid"] = (r, p) => new JsonObject { ["mapid"] = I(master.Settings["multi_start_mapid"]) },
                ["multi/active"] = (r, p) => new JsonObject { ["active"] = I(master.Settings["multi_active"]) },
                ["collection/list"] = (r, p) => new JsonObject { ["inherit_percent"] = I(master.Settings["inherit_percent"]), ["player_collection"] = new JsonArray(((JsonObject)Need(p)["collection"]).Select(kv => kv.Value.DeepClone()).ToArray()) },
                // units and parties
                ["puppetbox/list"] = (r, p) => new JsonObject { ["list"] = Need(p)["units"].DeepClone() },
                ["puppetbox/material"] = (r, p) => new JsonObject { ["list"] = new JsonArray(((JsonObject)Need(p)["materials"]).Select(kv => (JsonNode)new JsonObject { ["material_id"] = int.Parse(kv.Key), ["num"] = I(kv.Value), ["date_insert"] = Date(Now) }).ToArray()) },
                ["puppetbox/favorite"] = Favorite,
                ["party/list"] = (r, p) => new JsonObject { ["party"] = Need(p)["parties"].DeepClone() },
                // The client selects its quest party (1-6) and its co-op party (7-12, ui_multi_party_select's decks) here alike.
                ["party/select"] = (r, p) => { Status(Need(p))[r.Int("party_id") > 6 ? "multi_party_id" : "party_id"] = r.Int("party_id"); return new JsonObject(); },
                ["party/registry"] = PartyRegistry,
                ["enhance/result"] = Enhance,
                ["sale/result"] = Sale,
                ["limitbreak/result"] = LimitBreak,
                ["classchange/result"] = ClassChange,
                ["summon/list"] = (r, p) => new JsonObject { ["list"] = new JsonArray(((JsonArray)master.Settings["summon"]).Select(s => (JsonNode)SummonItem((JsonObject)s)).ToArray()) },
                ["summon/result"] = Summon,
                // shop
                ["age/division"] = (r, p) => Need(p)["age_division"] == null ? new JsonObject() : new JsonObject { ["age_division"] = I(p["age_division"]) },
                ["age/save"] = (r, p) => { Need(p)["age_division"] = r.Int("age_division"); return new JsonObject(); },
                ["access/time"] = (r, p) => Need(p)["access"]?[r.Str("scene_id")] is JsonNode t ? new JsonObject { ["access_time"] = (string)t } : new JsonObject(),
                ["access/save"] = (r, p) => { ((JsonObject)(Need(p)["access"] ??= new JsonObject()))[r.Str("scene_id")] = Date(Now); return new JsonObject(); },
                ["log/monthly_amount"] = MonthlyAmount,
                ["puppetbox/extension"] = BoxExtension,
                ["stamina/setmax"] = StaminaSetMax,
                ["item/used"] = ItemUsed,
                // quests
                ["game/achievement"] = (r, p) => new JsonObject { ["list"] = new JsonArray(((JsonObject)Need(p)["clears"]).Select(kv => kv.Value.DeepClone()).ToArray()) },
                ["game/helper"] = (r, p) => new JsonObject { ["list"] = new JsonArray(Friends(Need(p), 1).Concat(Strangers(p)).ToArray()) },
                ["game/start"] = GameStart,
                ["game/continue"] = GameContinue,
                ["game/end"] = GameEnd,
                ["ranking/target_reaching_info"] = Reaching,
                // co-op: the game and its room (rooms live while the server runs)
                ["game/multi"] = (r, p) => NewGame(r, Need(p), Map(r.Int("map_id")) ?? throw new Refused(501)),
                ["game/settings"] = GameSettings,
                ["game/multi_end"] = GameMultiEnd,
                ["multi/create"] = MultiCreate,
                ["multi/list"] = MultiList,
                ["multi/join"] = MultiJoin,
                ["multi/quit"] = MultiQuit,
                ["multi/reset"] = (r, p) => { var room = OwnRoom(r, p); room.Members.RemoveRange(1, room.Members.Count - 1); return new JsonObject { ["result"] = true }; },
                ["multi/delete"] = (r, p) => { rooms.Remove(OwnRoom(r, p).Id); return new JsonObject(); },
                ["multi/start"] = MultiStart,
                ["multi/roomdata"] = MultiRoomData,
                ["multi/watchdog"] = (r, p) => { bool alive = rooms.TryGetValue(r.Long("room_id"), out var room) && room.Owner == L(Need(p)["player_id"]); if (alive) room.Watched = DateTime.UtcNow; return new JsonObject { ["result"] = alive }; },
                // friends
                // The list holds friends and the requests I sent (withdrawn there); pending holds the requests sent to me.
                ["friend/list"] = (r, p) => new JsonObject { ["last_update"] = Date(Now), ["list"] = new JsonArray(Friends(Need(p), 1, 3).ToArray()) },
                ["friend/pending"] = (r, p) => new JsonObject { ["last_update"] = Date(Now), ["list"] = new JsonArray(Friends(Need(p), 2).ToArray()) },
                ["friend/search"] = FriendSearch,
                ["friend/request"] = FriendRequest,
                ["friend/approval"] = FriendApproval,
                ["friend/delete"] = (r, p) => { Unlink(Need(p), r.Long("friend_id")); return new JsonObject(); },
                ["friend/favorite"] = FriendFavorite,
                // mail and login bonus
                ["mail/unread_num"] = (r, p) => new JsonObject { ["num"] = Mails(Need(p)).Count(m => I(m["already_read"]) == 0) },
                ["mail/list"] = (r, p) => new JsonObject { ["list"] = new JsonArray(Mails(Need(p)).Select(m => m.DeepClone()).ToArray()) },
                ["mail/message"] = (r, p) => MailOpen(Need(p), Mails(p).Where(m => L(m["mail_id"]) == r.Long("mail_id")).ToList()),
                ["mail/accept"] = (r, p) => MailOpen(Need(p), Mails(p).Where(m => I(m["already_read"]) == 0).ToList()),
                ["mail/delete"] = MailDelete,
                ["mail/protect"] = (r, p) => { foreach (var m in Mails(Need(p)).Where(m => L(m["mail_id"]) == r.Long("mail_id"))) m["protect"] = r.Int("type"); return new JsonObject(); },
                ["player/loginbonus"] = LoginBonus,
            };
        }

        public JsonObject Call(string name, Request r)
        {
            var p = players.Get(r.Long("player_id"));
            int status = 1, code = 0;
            JsonObject data;
            if (Answers.TryGetValue(name, out var set) && set.Count > 0) {
                status = set.Dequeue();
                data = new JsonObject();
            } else if (routes.TryGetValue(name, out var route)) {
                try { data = route(r, p); }
                catch (Refused e) { status = -1; code = e.Code; data = e.Reply ?? new JsonObject(); }
            } else {
                Console.Error.WriteLine("[server] not served: " + name);
                status = -1; code = 404; data = new JsonObject();
            }
            return new JsonObject {
                ["header"] = new JsonObject { ["status"] = status, ["status_param"] = 0, ["error_code"] = code },
                ["data"] = data,
            };
        }

        static JsonObject Need(JsonObject p) => p ?? throw new Refused(100);
        static JsonObject Status(JsonObject p) => (JsonObject)p["status"];
        static IEnumerable<JsonObject> Units(JsonObject p) => ((JsonArray)p["units"]).OfType<JsonObject>();
        static IEnumerable<JsonObject> Mails(JsonObject p) => ((JsonArray)p["mail"]).OfType<JsonObject>();
        static int Get(JsonNode n, string key) => n[key] == null ? 0 : I(n[key]);

        // ---- status ------------------------------------------------------------------------------

        /// <summary>The status as sent: stamina recovered for the time passed, rank and limits from the rank table.</summary>
        JsonObject StatusOf(JsonObject p)
        {
            var s = Status(p);
            var ranks = master.Rows("mst_rankup_data").OfType<JsonObject>().ToList();
            int rank = 1;
            for (int i = 0; i < ranks.Count; i++) if (I(s["exp"]) >= I(ranks[i]["total_exp"])) rank = I(ranks[i]["rank"]);
            var row = ranks.FirstOrDefault(x => I(x["rank"]) == rank);
            if (row != null && rank != I(s["rank"])) {
                // A rank up fills the stamina to the new maximum.
                s["stamina_max"] = I(row["stamina"]);
                s["friend_max"] = I(row["friend"]);
                s["stamina"] = I(row["stamina"]);
                s["stamina_date"] = Date(Now);
            }
            s["rank"] = rank;
            int max = I(s["stamina_max"]), stamina = I(s["stamina"]);
            int every = I(master.Settings["stamina_recover_seconds"]);
            var since = DateTime.Parse((string)s["stamina_date"]);
            int gained = (int)((Now - since).TotalSeconds / every);
            if (stamina >= max) s["stamina_date"] = Date(Now);
            else if (gained > 0) {
                s["stamina"] = Math.Min(max, stamina + gained);
                s["stamina_date"] = Date(since.AddSeconds(gained * every));
            }
            s["holystone"] = I(s["free_holystone"]) + I(s["pay_holystone"]);
            var sent = (JsonObject)s.DeepClone();
            // The client reads stamina_date as the time the stamina is full again (UsrPlayerStatusData, the stamina-full notice).
            if (I(s["stamina"]) < max) sent["stamina_date"] = Date(DateTime.Parse((string)s["stamina_date"]).AddSeconds((max - I(s["stamina"])) * every));
            return sent;
        }

        /// <summary>Takes stones, free ones first.</summary>
        static bool PayStone(JsonObject s, int n)
        {
            int free = I(s["free_holystone"]), pay = I(s["pay_holystone"]);
            if (free + pay < n) return false;
            int fromFree = Math.Min(free, n);
            s["free_holystone"] = free - fromFree;
            s["pay_holystone"] = pay - (n - fromFree);
            s["holystone"] = free + pay - n;
            return true;
        }

        /// <summary>A new transfer code for the player (8 digits, the client's number pad), replacing the last one.</summary>
        JsonObject MigrationCreate(Request r, JsonObject p)
        {
            string code = random.Next(10000000, 100000000).ToString();
            Need(p)["migration"] = new JsonObject { ["code"] = code, ["used"] = false };
            return new JsonObject { ["code"] = code };
        }

        /// <summary>The player of the id, on the device asking, when the code is that player's: the code is used up then.</summary>
        JsonObject MigrationInput(Request r, JsonObject p)
        {
            var m = p?["migration"] as JsonObject;
            if (m == null || (string)m["code"] != r.Str("code")) return new JsonObject { ["result"] = false };
            if ((bool)m["used"]) return new JsonObject { ["result"] = "used" };
            m["used"] = true;
            p["device_id"] = r.Str("device_id");
            p["session_id"] = Guid.NewGuid().ToString("N");
            return new JsonObject { ["result"] = true, ["session_id"] = (string)p["session_id"] };
        }

        /// <summary>A code of the serial code table sends its present by mail, once a player.</summary>
        JsonObject SerialCodeInput(Request r, JsonObject p)
        {
            var row = ((JsonArray)master.Settings["serial_codes"]).OfType<JsonObject>().FirstOrDefault(c => (string)c["code"] == r.Str("code").Trim().ToUpperInvariant());
            if (row == null) return new JsonObject { ["result"] = false };
            var used = (JsonArray)(Need(p)["serial_codes"] ??= new JsonArray());
            if (used.Any(c => (string)c == (string)row["code"])) return new JsonObject { ["result"] = "used" };
            used.Add((string)row["code"]);
            SendMail(p, new JsonObject { ["subject"] = (string)row["subject"], ["sentence"] = (string)row["sentence"], ["present"] = row["present"].DeepClone() }, Now);
            return new JsonObject { ["result"] = true };
        }

        JsonObject Login(Request r, JsonObject p)
        {
            // A known player logs in from the device it was made on; anything else is told to start over.
            bool ok = p != null && (string)p["device_id"] == r.Str("device_id");
            var reply = new JsonObject { ["result"] = ok };
            if (ok) {
                p["session_id"] = Guid.NewGuid().ToString("N");
                p["last_login"] = Date(Now);
                reply["session_id"] = (string)p["session_id"];
            }
            return reply;
        }

        // ---- units -------------------------------------------------------------------------------

        JsonObject Unit(JsonObject p, long id) => Units(p).FirstOrDefault(u => L(u["id"]) == id);

        JsonObject Favorite(Request r, JsonObject p)
        {
            foreach (var id in r.Ids("register_id_list")) { var u = Unit(Need(p), id); if (u != null) u["favorite"] = 1; }
            foreach (var id in r.Ids("unregister_id_list")) { var u = Unit(Need(p), id); if (u != null) u["favorite"] = 0; }
            return new JsonObject();
        }

        JsonObject PartyRegistry(Request r, JsonObject p)
        {
            var ids = r.Ids("puppet_id_list");
            var party = ((JsonArray)Need(p)["parties"]).OfType<JsonObject>().FirstOrDefault(x => I(x["party_id"]) == r.Int("party_id")) ?? throw new Refused(201);
            if (ids.Any(id => id != 0 && Unit(p, id) == null)) throw new Refused(202);
            var list = new JsonArray();
            for (int i = 0; i < 10; i++) list.Add(i < ids.Count ? ids[i] : 0L);
            party["puppet_id_list"] = list;
            return new JsonObject();
        }

        bool InParty(JsonObject p, long id) => ((JsonArray)p["parties"]).Any(x => ((JsonArray)x["puppet_id_list"]).Any(v => L(v) == id));

        List<JsonObject> Rarity(string table, int rarity) => master.Rows(table).OfType<JsonObject>().Where(x => I(x["rarity"]) == rarity).OrderBy(x => I(x["level"])).ToList();

        int MaxLevel(JsonObject unit, JsonObject mst)
        {
            var row = master.Rows("mst_enhance_rarity").OfType<JsonObject>().FirstOrDefault(x => I(x["rarity"]) == I(mst["rarity"]));
            return (row == null ? 1 : I(row["max_level"])) + Get(unit, "limitover") * 10;
        }

        /// <summary>
        /// enhance/result: the materials' exp (the unit's enhance_exp, or the rarity/level table when it is negative;
        /// half again for the same attribute; doubled or tripled on a great or super success) is added to the base,
        /// which levels up along the level-up table to its cap; coin = rarity rate × exp × base coin. The materials go.
        /// </summary>
        JsonObject Enhance(Request r, JsonObject p)
        {
            var s = Status(Need(p));
            var baseUnit = Unit(p, r.Long("base_id")) ?? throw new Refused(301);
            var mats = r.Ids("mix_id_list").Select(id => Unit(p, id) ?? throw new Refused(302)).ToList();
            if (mats.Count == 0 || mats.Contains(baseUnit)) throw new Refused(303);
            var mst = master.Unit(I(baseUnit["puppet_id"]));
            int exp = 0;
            foreach (var m in mats) {
                var mm = master.Unit(I(m["puppet_id"]));
                int e = I(mm["enhance_exp"]);
                if (e < 0) {
                    var rows = Rarity("mst_enhance_exp", I(mm["rarity"]));
                    var row = rows.FirstOrDefault(x => I(x["level"]) == I(m["level"])) ?? rows.LastOrDefault();
                    e = row == null ? 0 : I(row["exp"]);
                }
                if (I(mm["zokusei"]) == I(mst["zokusei"])) e = (int)(e * 1.5f);
                exp += e;
            }
            var chance = master.Rows("mst_enhance_success").OfType<JsonObject>().LastOrDefault(x => I(x["unit_count"]) <= mats.Count);
            int success = 0;
            if (chance != null) {
                int roll = random.Next(100);
                if (roll < I(chance["rate_super"])) success = 2;
                else if (roll < I(chance["rate_super"]) + I(chance["rate_great"])) success = 1;
            }
            exp *= success + 1;
            float rate = master.Rows("mst_enhance_rarity").OfType<JsonObject>().Where(x => I(x["rarity"]) == I(mst["rarity"])).Select(x => Get(x, "rate_coin") / 100f).FirstOrDefault();
            float baseCoin = master.Rows("mst_enhance_coin_coefficient").OfType<JsonObject>().Where(x => I(x["kind"]) == 1).Select(x => Get(x, "base_coin") / 100f).DefaultIfEmpty(0.1f).First();
            int coin = (int)(rate * exp * baseCoin);
            if (I(s["coin"]) < coin) throw new Refused(304);
            s["coin"] = I(s["coin"]) - coin;
            // Level up along the level-up table (exp is the exp inside the current level).
            var levels = Rarity("mst_enhance_levelup_exp", I(mst["rarity"]));
            int max = MaxLevel(baseUnit, mst), level = I(baseUnit["level"]), have = I(baseUnit["exp"]) + exp;
            while (level < max) {
                var row = levels.FirstOrDefault(x => I(x["level"]) == level) ?? levels.LastOrDefault();
                if (row == null || have < I(row["exp"])) break;
                have -= I(row["exp"]);
                level++;
            }
            baseUnit["level"] = level;
            baseUnit["exp"] = level >= max ? 0 : have;
            baseUnit["date_update"] = Date(Now);
            foreach (var m in mats) { ((JsonArray)p["units"]).Remove(m); RemoveFromParties(p, L(m["id"])); }
            return new JsonObject { ["enhance_result"] = baseUnit.DeepClone(), ["success"] = success, ["consumed_coin"] = coin };
        }

        void RemoveFromParties(JsonObject p, long id)
        {
            foreach (JsonObject party in (JsonArray)p["parties"]) {
                var list = (JsonArray)party["puppet_id_list"];
                for (int i = 0; i < list.Count; i++) if (L(list[i]) == id) list[i] = 0L;
            }
        }

        /// <summary>sale/result: each unit sells for base_coin + level_gain_coin × (level - 1) of its rarity; units in a party stay.</summary>
        JsonObject Sale(Request r, JsonObject p)
        {
            var s = Status(Need(p));
            int coin = 0;
            var sold = new JsonArray();
            foreach (var id in r.Ids("puppet_id_list")) {
                var u = Unit(p, id);
                if (u == null || InParty(p, id) || Get(u, "favorite") != 0) continue;
                var mst = master.Unit(I(u["puppet_id"]));
                var row = master.Rows("mst_sale_coin_data").OfType<JsonObject>().FirstOrDefault(x => I(x["rarity"]) == I(mst["rarity"]));
                if (row != null) coin += I(row["base_coin"]) + I(row["level_gain_coin"]) * (I(u["level"]) - 1);
                ((JsonArray)p["units"]).Remove(u);
                sold.Add(id);
            }
            s["coin"] = Math.Min(I(s["coin"]) + coin, LimitOf(4));
            return new JsonObject { ["coin"] = coin, ["sale_puppet"] = sold };
        }

        /// <summary>The coin one rebirth material costs, by rarity (N, HN, R, SR, SSR), as the client shows it.</summary>
        static readonly int[] RebirthCoin = { 0, 5000, 10000, 15000, 50000, 100000 };

        /// <summary>
        /// limitbreak/result: each material (a doll of the base's kind, or the limit-break doll of its rarity and
        /// attribute) raises the base's limit break by one, up to the rarity's max_limit_break; coin = materials ×
        /// the rarity's rebirth coin. The materials go.
        /// </summary>
        JsonObject LimitBreak(Request r, JsonObject p)
        {
            var s = Status(Need(p));
            var baseUnit = Unit(p, r.Long("puppet_id")) ?? throw new Refused(311);
            var mats = r.Ids("mix_id_list").Select(id => Unit(p, id) ?? throw new Refused(312)).ToList();
            if (mats.Count == 0 || mats.Contains(baseUnit)) throw new Refused(313);
            var mst = master.Unit(I(baseUnit["puppet_id"]));
            int rarity = I(mst["rarity"]);
            int item = master.Rows("mst_game_item_data").OfType<JsonObject>().Where(x => Get(x, "rarity") == rarity && Get(x, "attr") == I(mst["zokusei"])).Select(x => Get(x, "puppet_mst_id")).FirstOrDefault();
            if (mats.Any(m => I(m["puppet_id"]) != I(mst["mst_id"]) && (item == 0 || I(m["puppet_id"]) != item))) throw new Refused(314);
            int max = master.Rows("mst_enhance_rarity").OfType<JsonObject>().Where(x => I(x["rarity"]) == rarity).Select(x => Get(x, "max_limit_break")).FirstOrDefault();
            int count = Get(baseUnit, "limitover") + mats.Count;
            if (count > max) throw new Refused(315);
            int coin = mats.Count * (rarity < RebirthCoin.Length ? RebirthCoin[rarity] : 0);
            if (I(s["coin"]) < coin) throw new Refused(304);
            s["coin"] = I(s["coin"]) - coin;
            baseUnit["limitover"] = count;
            baseUnit["date_update"] = Date(Now);
            foreach (var m in mats) { ((JsonArray)p["units"]).Remove(m); RemoveFromParties(p, L(m["id"])); }
            return new JsonObject { ["lb_result"] = new JsonArray(baseUnit.DeepClone()), ["consumed_coin"] = coin };
        }

        /// <summary>
        /// classchange/result: a doll at its maximum level whose rarity may change class and whose kind has a next
        /// class becomes that class (same serial, level 1); the rarity's coin and materials are spent.
        /// </summary>
        JsonObject ClassChange(Request r, JsonObject p)
        {
            var s = Status(Need(p));
            var unit = Unit(p, r.Long("puppet_id")) ?? throw new Refused(321);
            var mst = master.Unit(I(unit["puppet_id"]));
            int rarity = I(mst["rarity"]);
            bool can = master.Rows("mst_class_change_can_data").OfType<JsonObject>().Any(x => I(x["rarity"]) == rarity && I(x["can_class_change"]) != 0);
            var after = master.Rows("mst_class_change_after_data").OfType<JsonObject>().FirstOrDefault(x => I(x["before_id"]) == I(mst["mst_id"]));
            if (!can || after == null) throw new Refused(322);
            if (I(unit["level"]) < MaxLevel(unit, mst)) throw new Refused(323);
            var have = (JsonObject)p["materials"];
            var needs = master.Rows("mst_class_change_material_data").OfType<JsonObject>().Where(x => I(x["rarity"]) == rarity).ToList();
            if (needs.Any(x => Get(have, x["material_kind"].ToString()) < I(x["amount"]))) throw new Refused(324);
            int coin = master.Rows("mst_class_change_coin_data").OfType<JsonObject>().Where(x => I(x["rarity"]) == rarity).Select(x => I(x["coin"])).FirstOrDefault();
            if (I(s["coin"]) < coin) throw new Refused(304);
            s["coin"] = I(s["coin"]) - coin;
            foreach (var x in needs) { string k = x["material_kind"].ToString(); have[k] = Get(have, k) - I(x["amount"]); }
            unit["puppet_id"] = I(after["after_id"]);
            unit["level"] = 1;
            unit["exp"] = 0;
            unit["cc"] = Get(unit, "cc") + 1;
            unit["date_update"] = Date(Now);
            return new JsonObject { ["cc_result"] = new JsonArray(unit.DeepClone()), ["consumed_coin"] = coin };
        }

        int LimitOf(int type) => master.Rows("mst_limit_data").OfType<JsonObject>().Where(x => I(x["type"]) == type).Select(x => I(x["limit_value"])).DefaultIfEmpty(int.MaxValue).First();

        // ---- summon ------------------------------------------------------------------------------

        static JsonObject SummonItem(JsonObject s)
        {
            var item = (JsonObject)s.DeepClone();
            item.Remove("rates");
            item.Remove("pool");
            return item;
        }

        /// <summary>
        /// summon/result: type 1 draws one unit, type 2 the item's multi_count; paid with tickets when the item takes
        /// them and the player has enough, else gacha points, else stones. Each unit: a rarity by the item's rates,
        /// then a unit of that rarity from its pool (or from every unit of that rarity).
        /// </summary>
        JsonObject Summon(Request r, JsonObject p)
        {
            var s = Status(Need(p));
            var item = ((JsonArray)master.Settings["summon"]).OfType<JsonObject>().FirstOrDefault(x => I(x["summon_id"]) == r.Int("summon_id")) ?? throw new Refused(401);
            int count = r.Int("type") == 2 ? I(item["multi_count"]) : 1;
            int times = r.Int("type") == 2 ? I(item["multi_cost_times"]) : 1;
            if (Units(p).Count() + count > I(s["box_size"])) throw new Refused(402);
            int ticket = Get(item, "ticket") * times, point = Get(item, "gachapoint") * times, stone = Get(item, "stone") * times;
            if (ticket > 0 && I(s["rareticket"]) >= ticket) s["rareticket"] = I(s["rareticket"]) - ticket;
            else if (point > 0 && I(s["gachapoint"]) >= point) s["gachapoint"] = I(s["gachapoint"]) - point;
            else if (stone <= 0 || !PayStone(s, stone)) throw new Refused(403);
            var units = new JsonArray();
            var rates = (JsonObject)item["rates"];
            for (int i = 0; i < count; i++) {
                int roll = random.Next(rates.Sum(kv => I(kv.Value))), rarity = 0;
                foreach (var kv in rates) { roll -= I(kv.Value); if (roll < 0) { rarity = int.Parse(kv.Key); break; } }
                var pool = item["pool"] is JsonArray ids && ids.Count > 0
                    ? ids.Select(x => master.Unit(I(x))).Where(u => u != null && I(u["rarity"]) == rarity).ToList()
                    : master.Rows("mst_unit_data").OfType<JsonObject>().Where(u => I(u["rarity"]) == rarity && I(u["number"]) > 0).ToList();
                if (pool.Count == 0) throw new Refused(404);
                units.Add(players.AddUnit(p, I(pool[random.Next(pool.Count)]["mst_id"]), 1, Now).DeepClone());
            }
            return new JsonObject { ["gacha_kind"] = I(item["summon_id"]) / 1000000 == 1 ? 0 : 1, ["puppet"] = units, ["player"] = StatusOf(p) };
        }

        // ---- shop --------------------------------------------------------------------------------

        /// <summary>log/monthly_amount: the prices of this month's paid purchases (the payments log; the store answers
        /// every purchase not paid, so it stays empty).</summary>
        JsonObject MonthlyAmount(Request r, JsonObject p)
        {
            string month = Now.ToString("yyyy-MM");
            int sum = ((JsonArray)Need(p)["payments"] ?? new JsonArray()).Where(x => ((string)x["date"]).StartsWith(month)).Sum(x => I(x["price"]));
            return new JsonObject { ["monthly_amount"] = sum };
        }

        JsonObject UseStone(int type) => master.Rows("mst_use_stone_data").OfType<JsonObject>().FirstOrDefault(x => I(x["use_type"]) == type) ?? throw new Refused(601);

        /// <summary>puppetbox/extension: the box grows by the box_extend row's effect for its stones, up to the box limit.</summary>
        JsonObject BoxExtension(Request r, JsonObject p)
        {
            var s = Status(Need(p));
            var row = UseStone(5);
            if (I(s["box_size"]) >= LimitOf(8)) throw new Refused(602);
            if (!PayStone(s, I(row["spend_value"]))) throw new Refused(603);
            s["box_size"] = Math.Min(I(s["box_size"]) + I(row["effect"]), LimitOf(8));
            return new JsonObject { ["player"] = StatusOf(p) };
        }

        /// <summary>stamina/setmax: for the stamina_recovery row's stones, a full stamina bar is added to what is left.</summary>
        JsonObject StaminaSetMax(Request r, JsonObject p)
        {
            var cur = StatusOf(Need(p));
            if (I(cur["stamina"]) >= I(cur["stamina_max"])) throw new Refused(604);
            if (!PayStone(Status(p), I(UseStone(1)["spend_value"]))) throw new Refused(603);
            Refill(p);
            return new JsonObject { ["player"] = StatusOf(p) };
        }

        void Refill(JsonObject p)
        {
            var s = Status(p);
            s["stamina"] = I(s["stamina"]) + I(s["stamina_max"]);
            s["stamina_date"] = Date(Now);
        }

        /// <summary>item/used: one of the player's items (item_id is its own id in item_data) is used up: a box extension
        /// item grows the box as stones would, a stamina item refills stamina.</summary>
        JsonObject ItemUsed(Request r, JsonObject p)
        {
            var s = Status(Need(p));
            string key = r.Str("item_id");
            var entry = ((JsonArray)s["item_data"]).OfType<JsonObject>().FirstOrDefault(x => x[key] != null) ?? throw new Refused(605);
            var held = (JsonObject)entry[key];
            if (I(held["num"]) <= 0) throw new Refused(605);
            var item = master.Rows("mst_game_item_data").OfType<JsonObject>().FirstOrDefault(x => I(x["id"]) == I(held["item_id"])) ?? throw new Refused(606);
            switch (I(item["type"])) {
            case 27: StatusOf(p); Refill(p); break;
            case 29:
                if (I(s["box_size"]) >= LimitOf(8)) throw new Refused(602);
                s["box_size"] = Math.Min(I(s["box_size"]) + I(UseStone(5)["effect"]), LimitOf(8));
                break;
            default: throw new Refused(607);
            }
            held["num"] = I(held["num"]) - 1;
            if (I(held["num"]) == 0) ((JsonArray)s["item_data"]).Remove(entry);
            return new JsonObject { ["player"] = StatusOf(p) };
        }

        // ---- quests ------------------------------------------------------------------------------

        JsonObject Map(int mapId)
        {
            var maps = master.Table("mst_stage_data")["maps"] as JsonArray;
            return maps?.OfType<JsonObject>().FirstOrDefault(m => I(m["map_id"]) == mapId);
        }

        /// <summary>
        /// game/start: the map's stamina is taken (-1 with data.stamina when short); the encounters are the map's
        /// encounter rows; the drops are drawn from the map's chest table by ratio, kept until game/end.
        /// </summary>
        JsonObject GameStart(Request r, JsonObject p)
        {
            var map = Map(r.Int("map_id")) ?? throw new Refused(501);
            TakeStamina(Need(p), Get(map, "stamina"));
            return NewGame(r, p, map);
        }

        /// <summary>Takes the stamina (recovered for the time passed); -1 with data.stamina when short.</summary>
        void TakeStamina(JsonObject p, int stamina)
        {
            var s = Status(p);
            var cur = StatusOf(p);
            if (I(cur["stamina"]) < stamina) throw new Refused(502, new JsonObject { ["stamina"] = I(cur["stamina"]) });
            if (I(cur["stamina"]) >= I(cur["stamina_max"])) s["stamina_date"] = Date(Now);
            s["stamina"] = I(cur["stamina"]) - stamina;
        }

        /// <summary>A game on the map for the player, kept under its id until its end: encounters and drops.</summary>
        JsonObject NewGame(Request r, JsonObject p, JsonObject map)
        {
            long gameId = L(p["player_id"]) * 1000000 + ((JsonObject)p["games"]).Count + 1;
            var drops = new JsonArray();
            int serial = 1;
            var chest = master.Rows("mst_drop_chest_data").OfType<JsonObject>().Where(x => I(x["table_number"]) == Get(map, "chest_number")).ToList();
            for (int i = 0; i < Get(map, "encount_num") && chest.Count > 0; i++) {
                int total = chest.Sum(x => I(x["ratio"])), roll = random.Next(Math.Max(total, 1));
                var row = chest.FirstOrDefault(x => (roll -= I(x["ratio"])) < 0);
                if (row == null) continue;
                var drop = new JsonObject { ["serial_id"] = serial++, ["item_kind"] = Get(row, "item_kind"), ["item_sub"] = Get(row, "box_kind") != 0 ? Get(row, "box_kind") : Get(row, "cc_material"), ["amount"] = Get(row, "amount") };
                if (Get(row, "item_kind") == 1) drop["puppet"] = new JsonObject { ["id"] = 0, ["puppet_id"] = Get(row, "unit_id"), ["level"] = 1 };
                drops.Add(drop);
            }
            var settings = new JsonObject {
                ["game_id"] = gameId, ["game_type"] = r.Int("game_type"), ["r_map_id"] = r.Int("r_map_id"),
                ["stage_id"] = r.Int("stage_id"), ["map_id"] = r.Int("map_id"), ["party_id"] = r.Int("party_id"), ["friend_id"] = r.Long("friend_id"),
                ["encounts"] = map["encount"].DeepClone(), ["drop_items"] = drops,
            };
            var friend = players.Get(r.Long("friend_id"));
            if (friend != null) settings["friend_status"] = FriendOf(p, friend);
            ((JsonObject)p["games"])[gameId.ToString()] = settings.DeepClone();
            return new JsonObject { ["game_settings"] = settings, ["player_status"] = StatusOf(p) };
        }

        JsonObject GameContinue(Request r, JsonObject p)
        {
            if (p?["games"]?[r.Str("game_id")] == null) throw new Refused(503);
            var cost = master.Rows("mst_use_stone_data").OfType<JsonObject>().Where(x => I(x["use_type"]) == 2).Select(x => I(x["spend_value"])).FirstOrDefault();
            if (!PayStone(Status(p), cost)) throw new Refused(504);
            return new JsonObject();
        }

        /// <summary>
        /// game/end: the player gets the map's exp and coin, the drops picked up (by serial id) from those drawn at
        /// start, and the map is recorded as cleared with the achievements sent; the next map of the stage opens.
        /// </summary>
        JsonObject GameEnd(Request r, JsonObject p)
        {
            var game = Need(p)["games"][r.Str("game_id")] as JsonObject ?? throw new Refused(503);
            ((JsonObject)p["games"]).Remove(r.Str("game_id"));
            return EndGame(r, p, game);
        }

        /// <summary>The rewards of the game for the player who ends it.</summary>
        JsonObject EndGame(Request r, JsonObject p, JsonObject game)
        {
            var s = Status(p);
            var old = StatusOf(p);
            var map = Map(I(game["map_id"]));
            s["exp"] = I(s["exp"]) + Get(map, "map_exp");
            s["coin"] = Math.Min(I(s["coin"]) + Get(map, "reward_coin"), LimitOf(4));
            var picked = r.Ids("drop_id_list");
            var got = new JsonArray();
            foreach (JsonObject d in (JsonArray)game["drop_items"])
                if (picked.Contains(I(d["serial_id"]))) got.Add(Give(p, d));
            var ach = r.Ids("achievement");
            int bits = 0;
            for (int i = 0; i < ach.Count && i < 3; i++) if (ach[i] != 0) bits |= 1 << i;
            var clears = (JsonObject)p["clears"];
            string key = game["r_map_id"].ToString();
            // The first clear of a map gives its reward table (mst_map_reward_data rows of the map's map_reward_drop).
            bool first = clears[key]?["date_clear"] == null;
            var reward = new JsonArray();
            if (first)
                foreach (var row in master.Rows("mst_map_reward_data").OfType<JsonObject>().Where(x => I(x["table_number"]) == Get(map, "map_reward_drop")))
                    reward.Add(Give(p, new JsonObject { ["serial_id"] = 0, ["item_kind"] = I(row["item_kind"]), ["item_sub"] = Get(row, "box_kind"), ["amount"] = I(row["amount"]),
                        ["puppet"] = new JsonObject { ["id"] = 0, ["puppet_id"] = Get(row, "unit_id"), ["level"] = 1 } }));
            var clear = clears[key] as JsonObject ?? new JsonObject { ["map_id"] = I(game["r_map_id"]), ["achievement"] = 0, ["date_open"] = Date(Now) };
            clear["achievement"] = Get(clear, "achievement") | bits;
            clear["date_clear"] = Date(Now);
            clears[key] = clear;
            int next = I(game["r_map_id"]) + 1;
            if (master.Rows("mst_stage_management_data").Any(x => Get(x, "sheet_id") * 1000000 + Get(x, "reference_stage_number") * 100 + Get(x, "map_reference_number") == next) && clears[next.ToString()] == null)
                clears[next.ToString()] = new JsonObject { ["map_id"] = next, ["achievement"] = 0, ["date_open"] = Date(Now), ["date_clear"] = null };
            var result = new JsonObject {
                ["game_id"] = L(game["game_id"]), ["r_map_id"] = I(game["r_map_id"]), ["map_id"] = I(game["map_id"]), ["stage_id"] = I(game["stage_id"]),
                ["player_exp"] = Get(map, "map_exp"), ["achievement"] = new JsonArray(Enumerable.Range(0, 3).Select(i => (JsonNode)((bits >> i) & 1)).ToArray()),
                ["drop_items"] = got, ["reward_drop"] = new JsonArray(), ["new_status"] = StatusOf(p), ["old_status"] = old,
                ["reward_bonus"] = new JsonObject { ["serial_id"] = 0, ["item_kind"] = 8, ["item_sub"] = 0, ["amount"] = Get(map, "reward_coin") },
            };
            // An empty reward_drop shows no first-clear reward.
            if (first) result["reward_drop"] = reward;
            return new JsonObject { ["game_result"] = result };
        }

        /// <summary>
        /// ranking/target_reaching_info: the event's clear rewards (settings "reaching"), each reached once the player has
        /// cleared that many maps of the event's sheet (the event id is the reference map id of the event's ranking row).
        /// </summary>
        JsonObject Reaching(Request r, JsonObject p)
        {
            int sheet = r.Int("event_id") / 1000000;
            int cleared = ((JsonObject)Need(p)["clears"]).Count(kv => I(kv.Value["map_id"]) / 1000000 == sheet && kv.Value["date_clear"] != null);
            var list = new JsonArray();
            foreach (JsonObject row in (JsonArray)master.Settings["reaching"]) {
                var info = (JsonObject)row.DeepClone();
                info["is_reached"] = cleared >= I(row["value"]) ? 1 : 0;
                list.Add(info);
            }
            return new JsonObject { ["reaching_data"] = list };
        }

        /// <summary>An item (drop or reward) into the player's state: a unit into the box, stones, coin, tickets, points, materials.</summary>
        JsonObject Give(JsonObject p, JsonObject d)
        {
            var s = Status(p);
            var drop = (JsonObject)d.DeepClone();
            switch (I(d["item_kind"])) {
            case 1: drop["puppet"] = players.AddUnit(p, I(d["puppet"]["puppet_id"]), 1, Now).DeepClone(); break;
            case 7: s["free_holystone"] = I(s["free_holystone"]) + I(d["amount"]); break;
            case 8: s["coin"] = Math.Min(I(s["coin"]) + I(d["amount"]), LimitOf(4)); break;
            case 9: s["rareticket"] = I(s["rareticket"]) + I(d["amount"]); break;
            case 14: s["gachapoint"] = I(s["gachapoint"]) + I(d["amount"]); break;
            case 24: var mats = (JsonObject)p["materials"]; string k = d["item_sub"].ToString(); mats[k] = Get(mats, k) + I(d["amount"]); break;
            }
            if (I(d["item_kind"]) != 1) drop.Remove("puppet");
            return drop;
        }

        // ---- co-op ------------------------------------------------------------------------------

        /// <summary>A co-op room: its owner's game, the entry conditions and the members (owner first) with their parties.</summary>
        class Room
        {
            public long Id, Owner, GameId;
            public int Status, Rank, Friend, MapId, RefMapId;
            public string Pin;
            public DateTime Watched;
            public List<(long Player, int Party)> Members = new List<(long, int)>();
        }

        /// <summary>A room the host does not keep alive (multi/watchdog every 15 s) is taken off the list.</summary>
        static readonly TimeSpan RoomLife = TimeSpan.FromSeconds(60);
        readonly Dictionary<long, Room> rooms = new Dictionary<long, Room>();
        long lastRoomId;

        JsonObject GameOf(long playerId, long gameId) => players.Get(playerId)?["games"]?[gameId.ToString()] as JsonObject;

        /// <summary>game/settings: the co-op game by its id, from its owner's games. The client sends the id cast to an int.</summary>
        JsonObject GameSettings(Request r, JsonObject p)
        {
            Need(p);
            var game = players.Each().SelectMany(o => ((JsonObject)o["games"]).Select(kv => kv.Value as JsonObject))
                .FirstOrDefault(g => g != null && (int)L(g["game_id"]) == r.Int("game_id")) ?? throw new Refused(503);
            return new JsonObject { ["game_settings"] = game.DeepClone() };
        }

        /// <summary>multi/create: a room for the player's own co-op game, named by a new room id.</summary>
        JsonObject MultiCreate(Request r, JsonObject p)
        {
            var game = GameOf(L(Need(p)["player_id"]), r.Long("game_id")) ?? throw new Refused(503);
            var room = new Room {
                Id = ++lastRoomId, Owner = L(p["player_id"]), GameId = r.Long("game_id"), Rank = r.Int("rank"), Friend = r.Int("friend"),
                Pin = r.Str("pin"), MapId = I(game["map_id"]), RefMapId = I(game["r_map_id"]), Watched = DateTime.UtcNow,
            };
            room.Members.Add((room.Owner, r.Int("party_id")));
            rooms[room.Id] = room;
            return new JsonObject { ["room_id"] = room.Id };
        }

        /// <summary>A member as the room list and room data give it: player_id, name, rank and the units of the party brought.</summary>
        JsonObject Member(long playerId, int partyId)
        {
            var o = players.Get(playerId);
            if (o == null) return new JsonObject();
            var s = StatusOf(o);
            var party = ((JsonArray)o["parties"]).OfType<JsonObject>().FirstOrDefault(x => I(x["party_id"]) == partyId);
            var units = party == null ? new JsonArray() : new JsonArray(((JsonArray)party["puppet_id_list"]).Select(v => Unit(o, L(v))).Where(u => u != null).Select(u => u.DeepClone()).ToArray());
            return new JsonObject { ["player_id"] = playerId, ["name"] = (string)s["name"], ["rank"] = I(s["rank"]), ["party"] = units };
        }

        /// <summary>multi/list: the open rooms still kept alive, on the map asked for (0: all maps).</summary>
        JsonObject MultiList(Request r, JsonObject p)
        {
            Need(p);
            var list = new JsonArray();
            foreach (var room in rooms.Values.Where(x => x.Status == 0 && DateTime.UtcNow - x.Watched < RoomLife && (r.Int("map_id") == 0 || x.MapId == r.Int("map_id")))) {
                var e = new JsonObject {
                    ["room_id"] = room.Id, ["owner_id"] = room.Owner, ["game_id"] = room.GameId, ["status"] = room.Status, ["rank"] = room.Rank,
                    ["friend"] = room.Friend, ["pin"] = room.Pin == "" ? 0 : 1, ["r_map_id"] = room.RefMapId,
                };
                for (int i = 1; i <= 3; i++) e["join_id" + i] = i < room.Members.Count ? room.Members[i].Player : 0L;
                e["owner"] = Member(room.Owner, room.Members[0].Party);
                list.Add(e);
            }
            return new JsonObject { ["list"] = list };
        }

        /// <summary>multi/join: 260 the room is gone, started or full; 261 rank too low; 262 friends only; 263 wrong pin.</summary>
        JsonObject MultiJoin(Request r, JsonObject p)
        {
            long me = L(Need(p)["player_id"]);
            if (!rooms.TryGetValue(r.Long("room_id"), out var room) || room.Status != 0 || DateTime.UtcNow - room.Watched >= RoomLife) throw new Refused(260);
            if (room.Members.Any(m => m.Player == me)) return new JsonObject { ["result"] = true };
            if (room.Members.Count >= 4) throw new Refused(260);
            if (I(StatusOf(p)["rank"]) < room.Rank) throw new Refused(261);
            if (room.Friend == 1 && !((JsonArray)p["friends"]).Any(f => L(f["player_id"]) == room.Owner && I(f["status"]) == 1)) throw new Refused(262);
            if (room.Pin != "" && room.Pin != r.Str("pin")) throw new Refused(263);
            room.Members.Add((me, r.Int("party_id")));
            return new JsonObject { ["result"] = true };
        }

        /// <summary>multi/quit: the player (any member, sent without a session) leaves; the owner leaving breaks the room up.</summary>
        JsonObject MultiQuit(Request r, JsonObject p)
        {
            long who = r.Long("player_id");
            if (!rooms.TryGetValue(r.Long("room_id"), out var room) || !room.Members.Any(m => m.Player == who)) return new JsonObject { ["result"] = false };
            if (room.Owner == who) rooms.Remove(room.Id);
            else room.Members.RemoveAll(m => m.Player == who);
            return new JsonObject { ["result"] = true };
        }

        Room OwnRoom(Request r, JsonObject p) =>
            rooms.TryGetValue(r.Long("room_id"), out var room) && room.Owner == L(Need(p)["player_id"]) ? room : throw new Refused(260);

        /// <summary>multi/start: the room closes and each member pays the map's stamina.</summary>
        JsonObject MultiStart(Request r, JsonObject p)
        {
            var room = OwnRoom(r, p);
            int stamina = Get(Map(room.MapId), "stamina");
            var members = room.Members.Select(m => players.Get(m.Player)).Where(o => o != null).ToList();
            foreach (var o in members) if (I(StatusOf(o)["stamina"]) < stamina) throw new Refused(502);
            foreach (var o in members) TakeStamina(o, stamina);
            room.Status = 1;
            return new JsonObject { ["player"] = StatusOf(p) };
        }

        JsonObject MultiRoomData(Request r, JsonObject p)
        {
            if (!rooms.TryGetValue(r.Long("room_id"), out var room)) throw new Refused(260);
            var data = new JsonObject { ["room_id"] = room.Id, ["game_id"] = room.GameId, ["status"] = room.Status };
            string[] slots = { "first", "second", "third", "fourth" };
            for (int i = 0; i < 4; i++) data[slots[i]] = i < room.Members.Count ? Member(room.Members[i].Player, room.Members[i].Party) : new JsonObject();
            return data;
        }

        /// <summary>game/multi_end: the owner's game ends for this player (once each); the owner's end closes its room.</summary>
        JsonObject GameMultiEnd(Request r, JsonObject p)
        {
            long me = L(Need(p)["player_id"]), owner = r.Long("owner_id");
            var game = GameOf(owner, r.Long("game_id")) ?? throw new Refused(503);
            var ended = game["ended"] as JsonArray ?? new JsonArray();
            if (ended.Any(v => L(v) == me)) throw new Refused(503);
            ended.Add(me);
            game["ended"] = ended;
            if (me == owner) foreach (var room in rooms.Values.Where(x => x.GameId == L(game["game_id"])).ToList()) rooms.Remove(room.Id);
            return EndGame(r, p, game);
        }

        // ---- friends -----------------------------------------------------------------------------

        /// <summary>
        /// A player as a friend entry: name, attribute, rank, the leader of the current party. A request (status 2)
        /// names its sender in player_id and its receiver in friend_id.
        /// </summary>
        JsonObject FriendOf(JsonObject me, JsonObject other)
        {
            var os = StatusOf(other);
            var link = ((JsonArray)me["friends"]).OfType<JsonObject>().FirstOrDefault(f => L(f["player_id"]) == L(other["player_id"]));
            int status = link == null ? 0 : I(link["status"]);
            var party = ((JsonArray)other["parties"]).OfType<JsonObject>().FirstOrDefault(x => I(x["party_id"]) == I(os["party_id"]));
            long leader = party == null ? 0 : ((JsonArray)party["puppet_id_list"]).Select(v => L(v)).FirstOrDefault(v => v != 0);
            var f = new JsonObject {
                ["player_id"] = status == 3 ? L(me["player_id"]) : L(other["player_id"]), ["name"] = (string)os["name"], ["zokusei"] = I(os["zokusei"]), ["rank"] = I(os["rank"]),
                ["favorite"] = link == null ? 0 : Get(link, "favorite"), ["status"] = status == 3 ? 2 : status,
                ["last_login"] = (string)other["last_login"],
                ["friend_id"] = status == 2 ? L(me["player_id"]) : status == 3 ? L(other["player_id"]) : 0L,
            };
            var unit = Unit(other, leader);
            if (unit != null) f["puppet"] = unit.DeepClone();
            return f;
        }

        /// <summary>Links of the given statuses (1 friend, 2 a request to me, 3 my request) as friend entries.</summary>
        IEnumerable<JsonNode> Friends(JsonObject p, params int[] status) =>
            ((JsonArray)p["friends"]).OfType<JsonObject>().Where(f => status.Contains(I(f["status"])))
                .Select(f => players.Get(L(f["player_id"]))).Where(o => o != null).Select(o => (JsonNode)FriendOf(p, o));

        /// <summary>
        /// Other recent players (not friends; a pending request still helps) offered as helpers. A server with no other player makes one, named as the
        /// settings say, so that a quest always has a helper to choose (the real server has its other players).
        /// </summary>
        IEnumerable<JsonNode> Strangers(JsonObject p)
        {
            if (!players.Each().Any(o => L(o["player_id"]) != L(p["player_id"])))
                Status(players.Create("", Now))["name"] = (string)master.Settings["helper_name"];
            return players.Each().Where(o => L(o["player_id"]) != L(p["player_id"]) && !((JsonArray)p["friends"]).Any(f => L(f["player_id"]) == L(o["player_id"]) && I(f["status"]) == 1))
                .OrderByDescending(o => (string)o["last_login"]).Take(5).Select(o => (JsonNode)FriendOf(p, o));
        }

        JsonObject FriendSearch(Request r, JsonObject p)
        {
            var other = players.Get(r.Long("search_player_id"));
            if (other == null || other == Need(p)) return new JsonObject { ["search_result"] = new JsonObject { ["player_id"] = 0 } };
            return new JsonObject { ["search_result"] = FriendOf(p, other) };
        }

        static void Link(JsonObject p, long other, int status)
        {
            var list = (JsonArray)p["friends"];
            var link = list.OfType<JsonObject>().FirstOrDefault(f => L(f["player_id"]) == other);
            if (link == null) list.Add(new JsonObject { ["player_id"] = other, ["status"] = status, ["favorite"] = 0 });
            else link["status"] = status;
        }

        void Unlink(JsonObject p, long other)
        {
            foreach (var (a, b) in new[] { (p, other), (players.Get(other), L(p["player_id"])) }) {
                if (a == null) continue;
                var list = (JsonArray)a["friends"];
                foreach (var f in list.OfType<JsonObject>().Where(f => L(f["player_id"]) == b).ToList()) list.Remove(f);
            }
        }

        int FriendCount(JsonObject p) => ((JsonArray)p["friends"]).Count(f => I(f["status"]) == 1);

        JsonObject FriendRequest(Request r, JsonObject p)
        {
            var other = players.Get(r.Long("friend_id"));
            if (other == null || other == Need(p)) throw new Refused(601);
            var mine = ((JsonArray)p["friends"]).OfType<JsonObject>().FirstOrDefault(f => L(f["player_id"]) == L(other["player_id"]));
            // type 0 withdraws a request I sent.
            if (r.Int("type") == 0) {
                if (mine != null && I(mine["status"]) == 3) Unlink(p, L(other["player_id"]));
                return new JsonObject();
            }
            if (FriendCount(p) >= I(Status(p)["friend_max"])) throw new Refused(602);
            if (mine != null && I(mine["status"]) == 2) { Link(p, L(other["player_id"]), 1); Link(other, L(p["player_id"]), 1); }
            else if (mine == null) { Link(p, L(other["player_id"]), 3); Link(other, L(p["player_id"]), 2); }
            return new JsonObject();
        }

        JsonObject FriendApproval(Request r, JsonObject p)
        {
            var other = players.Get(r.Long("friend_id"));
            var mine = other == null ? null : ((JsonArray)Need(p)["friends"]).OfType<JsonObject>().FirstOrDefault(f => L(f["player_id"]) == L(other["player_id"]) && I(f["status"]) == 2);
            if (mine == null) throw new Refused(603);
            // type 1 approves; any other type refuses the request.
            if (r.Int("type") == 1) {
                if (FriendCount(p) >= I(Status(p)["friend_max"])) throw new Refused(602);
                Link(p, L(other["player_id"]), 1); Link(other, L(p["player_id"]), 1);
            } else Unlink(p, L(other["player_id"]));
            return new JsonObject();
        }

        JsonObject FriendFavorite(Request r, JsonObject p)
        {
            foreach (var f in ((JsonArray)Need(p)["friends"]).OfType<JsonObject>()) {
                if (r.Ids("register_id_list").Contains(L(f["player_id"]))) f["favorite"] = 1;
                if (r.Ids("unregister_id_list").Contains(L(f["player_id"]))) f["favorite"] = 0;
            }
            return new JsonObject();
        }

        // ---- mail and login bonus ----------------------------------------------------------------

        /// <summary>Puts a mail (subject, sentence, present) into a player's box.</summary>
        public static void SendMail(JsonObject p, JsonObject mail, DateTime now)
        {
            long id = L(p["next_mail_id"]);
            p["next_mail_id"] = id + 1;
            mail["mail_id"] = id;
            mail["sender_id"] = 0;
            mail["sender_name"] = "";
            mail["sender_chara_id"] = 0;
            mail["already_read"] = 0;
            mail["protect"] = 0;
            mail["date_insert"] = Date(now);
            ((JsonArray)p["mail"]).Add(mail);
        }

        /// <summary>Opens mails: each unread one's present is given (units made into the box) and it is marked read.</summary>
        JsonObject MailOpen(JsonObject p, List<JsonObject> mails)
        {
            var s = Status(p);
            var present = new JsonObject();
            var units = new JsonArray();
            var mats = new JsonObject();
            int num = 0;
            foreach (var m in mails) {
                if (I(m["already_read"]) != 0) continue;
                m["already_read"] = 1;
                num++;
                if (m["present"] is not JsonObject pr) continue;
                foreach (var kv in pr) {
                    switch (kv.Key) {
                    case "puppet": foreach (var id in (JsonArray)kv.Value) units.Add(players.AddUnit(p, I(id), 1, Now).DeepClone()); break;
                    case "material": foreach (var mk in (JsonObject)kv.Value) { mats[mk.Key] = Get(mats, mk.Key) + I(mk.Value); var have = (JsonObject)p["materials"]; have[mk.Key] = Get(have, mk.Key) + I(mk.Value); } break;
                    default:
                        present[kv.Key] = Get(present, kv.Key) + I(kv.Value);
                        string field = kv.Key == "holystone" ? "free_holystone" : kv.Key;
                        s[field] = I(s[field]) + I(kv.Value);
                        break;
                    }
                }
            }
            if (units.Count > 0) present["puppet"] = units;
            if (mats.Count > 0) present["material"] = mats;
            return new JsonObject { ["mail_num"] = num, ["present"] = present };
        }

        JsonObject MailDelete(Request r, JsonObject p)
        {
            var list = (JsonArray)Need(p)["mail"];
            bool one = r.Values.ContainsKey("mail_id");
            // Without a mail_id every read mail that is not protected goes.
            foreach (var m in Mails(p).Where(m => one ? L(m["mail_id"]) == r.Long("mail_id") : I(m["already_read"]) != 0 && I(m["protect"]) == 0).ToList())
                list.Remove(m);
            return new JsonObject();
        }

        /// <summary>
        /// player/loginbonus: once a day (JST) the day's row of the login-bonus table (by days logged in, cycling)
        /// goes to the mail box as a present; "result" is null when it was already given today.
        /// </summary>
        JsonObject LoginBonus(Request r, JsonObject p)
        {
            var lb = (JsonObject)Need(p)["login_bonus"];
            string today = Now.ToString("yyyy-MM-dd");
            if ((string)lb["date"] == today) return new JsonObject { ["result"] = null };
            bool continued = (string)lb["date"] == Now.AddDays(-1).ToString("yyyy-MM-dd");
            lb["continuity"] = continued ? I(lb["continuity"]) + 1 : 1;
            lb["total"] = I(lb["total"]) + 1;
            lb["date"] = today;
            var set = (JsonObject)master.Settings["login_bonus"];
            var table = (JsonArray)set["table"];
            int day = (I(lb["total"]) - 1) % table.Count + 1;
            var row = (JsonObject)table[day - 1];
            var present = new JsonObject();
            string key = I(row["item_kind"]) switch { 7 => "holystone", 8 => "coin", 9 => "rareticket", 14 => "gachapoint", _ => null };
            if (key != null) present[key] = I(row["amount"]);
            SendMail(p, new JsonObject { ["subject"] = string.Format((string)set["subject"], I(lb["total"])), ["sentence"] = (string)set["sentence"], ["present"] = present }, Now);
            // A stamp card: the table, the day reached on it and that day's row (the bonus given).
            JsonObject Stamp(int reached)
            {
                int at = (reached - 1) % table.Count + 1;
                return new JsonObject {
                    ["name"] = (string)set["name"], ["day"] = at, ["begin_day"] = Now.AddDays(1 - at).ToString("yyyy-MM-dd"),
                    ["end_day"] = Now.AddDays(table.Count - at).ToString("yyyy-MM-dd"),
                    ["title_plate_img"] = (string)set["title_plate_img"], ["stamp_bg_img"] = (string)set["stamp_bg_img"],
                    ["table"] = table.DeepClone(), ["bonus"] = table[at - 1].DeepClone(),
                };
            }
            return new JsonObject { ["result"] = new JsonObject {
                ["continuity_bonus"] = Stamp(I(lb["continuity"])), ["total_bonus"] = Stamp(I(lb["total"])),
                ["special_bonus"] = new JsonArray(), ["special_table_num"] = 0,
                ["friend_num"] = FriendCount(p), ["other_num"] = 0, ["total_point"] = I(lb["total"]),
            } };
        }
    }
}
