// Stand-in for the game server's player database: per-player state in memory (status, units, parties,
// materials, tutorial progress, stage clears, friends, mail), kept in a JSON file when one is given.
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

using static PotServer.Json;

namespace PotServer
{
    class PlayerStore
    {
        readonly string file;
        readonly MasterData master;
        JsonObject db;

        public PlayerStore(string file, MasterData master)
        {
            this.file = file;
            this.master = master;
            if (file != null && File.Exists(file)) db = (JsonObject)JsonNode.Parse(File.ReadAllText(file));
            else db = new JsonObject { ["next_player_id"] = L(master.Settings["first_player_id"]), ["players"] = new JsonObject() };
        }

        public void Save()
        {
            if (file == null) return;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            File.WriteAllText(file, db.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
        }

        JsonObject All => (JsonObject)db["players"];

        public JsonObject Get(long playerId) => All[playerId.ToString()] as JsonObject;

        public System.Collections.Generic.IEnumerable<JsonObject> Each() => All.Select(kv => (JsonObject)kv.Value);

        /// <summary>A new player as data/new_player.json sets out: status, starting units in party 1, materials, mail.</summary>
        public JsonObject Create(string deviceId, DateTime now)
        {
            long id = L(db["next_player_id"]);
            db["next_player_id"] = id + 1;
            var tmpl = (JsonObject)JsonNode.Parse(File.ReadAllText(Path.Combine(master.DataDirOf, "new_player.json")));
            var status = (JsonObject)tmpl["status"].DeepClone();
            status["player_id"] = id;
            status["invite_code"] = InviteCode(id);
            status["stamina_date"] = Api.Date(now);
            var p = new JsonObject {
                ["player_id"] = id, ["device_id"] = deviceId, ["session_id"] = "",
                ["status"] = status, ["units"] = new JsonArray(), ["next_unit_id"] = id * 100000 + 1,
                ["parties"] = new JsonArray(), ["materials"] = new JsonObject(),
                ["tutorial"] = new JsonObject { ["step"] = 0, ["substep"] = 0, ["endflag"] = 1 },
                ["clears"] = new JsonObject(), ["collection"] = new JsonObject(), ["friends"] = new JsonArray(),
                ["mail"] = new JsonArray(), ["next_mail_id"] = 1, ["games"] = new JsonObject(),
                ["login_bonus"] = new JsonObject { ["date"] = "", ["total"] = 0, ["continuity"] = 0 },
                ["last_login"] = Api.Date(now),
            };
            All[id.ToString()] = p;
            var first = new JsonArray();
            foreach (var u in (JsonArray)tmpl["units"]) {
                var unit = AddUnit(p, I(u["puppet_id"]), I(u["level"]), now);
                first.Add(unit["id"].GetValue<long>());
            }
            // The starting units make up the first quest party (1) and the first co-op party (7), which the client raises
            // its co-op party to and has no editor for while co-op is off.
            for (int i = 1; i <= 12; i++) {
                var list = new JsonArray();
                for (int k = 0; k < 10; k++) list.Add((i == 1 || i == 7) && k < first.Count ? first[k].GetValue<long>() : 0L);
                ((JsonArray)p["parties"]).Add(new JsonObject { ["party_id"] = i, ["puppet_id_list"] = list });
            }
            foreach (var m in (JsonObject)tmpl["materials"]) ((JsonObject)p["materials"])[m.Key] = I(m.Value);
            foreach (JsonObject m in (JsonArray)tmpl["mail"]) Api.SendMail(p, (JsonObject)m.DeepClone(), now);
            return p;
        }

        static string InviteCode(long id)
        {
            const string letters = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
            string s = "";
            for (long v = id * 7919 + 104729; s.Length < 8; v /= letters.Length) s += letters[(int)(v % letters.Length)];
            return s;
        }

        /// <summary>Adds a unit of master id mstId at the given level to the box, and to the collection.</summary>
        public JsonObject AddUnit(JsonObject p, int mstId, int level, DateTime now)
        {
            long serial = L(p["next_unit_id"]);
            p["next_unit_id"] = serial + 1;
            var unit = new JsonObject {
                ["id"] = serial, ["player_id"] = L(p["player_id"]), ["puppet_id"] = mstId,
                ["level"] = level, ["exp"] = 0, ["favorite"] = 0, ["limitover"] = 0,
                ["evolution"] = 0, ["cc"] = 0, ["soul_chip"] = 0,
                ["date_insert"] = Api.Date(now), ["date_update"] = Api.Date(now),
                ["inherit_hp"] = 0, ["inherit_atk"] = 0, ["inherit_def"] = 0, ["inherit_magic_def"] = 0, ["ex_lv"] = 0, ["ex_wt"] = 0,
            };
            ((JsonArray)p["units"]).Add(unit);
            var book = (JsonObject)p["collection"];
            if (book[mstId.ToString()] == null)
                book[mstId.ToString()] = new JsonObject { ["puppet_id"] = mstId, ["status"] = 1, ["date_insert"] = Api.Date(now), ["date_update"] = Api.Date(now) };
            return unit;
        }
    }
}
