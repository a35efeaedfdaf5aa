/*
 * Tracks which unit master ids a player's collection book has recorded. UsrBookData keeps one
 * UsrBookUnitData per master id in a dictionary, adds entries through append when a unit is first
 * met, and loads and saves them under the player_collection key. Each UsrBookUnitData serializes
 * its own puppet_id, status and dates, and UsrBookData joins these into one array.
 */
using System;
using System.Collections.Generic;

namespace pot
{
    public class UsrBookUnitData
    {
        private Int64 player_id;
        private Int32 mst_id;
        private bool status;
        private System.DateTime date_insert;
        private System.DateTime date_update;

        private MstUnitData mstUnitData;

        public UsrBookUnitData() { }
        /// <summary>
        /// date_insert holds the open date exposed by OpenDate; status stays false.
        /// </summary>
        public UsrBookUnitData(Int64 player_id, Int32 mst_id, DateTime open_date)
        {
            this.player_id = player_id;
            this.mst_id = mst_id;
            date_insert = open_date;
        }
        public UsrBookUnitData(Dictionary<string, object> json)
        {
            loadJson(json);
        }

        public Int64 PlayerID
        {
            get { return player_id; }
        }

        public Int32 MstID
        {
            get { return mst_id; }
        }

        /// <summary>
        /// Looked up from MstData by mst_id on every access.
        /// </summary>
        public MstUnitData MstUnitData
        {
            get { return MstData.GetUnit(mst_id); }
        }

        public bool Status
        {
            get { return status; }
        }
        public DateTime OpenDate
        {
            get { return date_insert; }
        }

        /// <summary>
        /// The JSON key for mst_id is puppet_id, and absent or null keys keep the current values.
        /// The player id is not among the keys read, so an entry built from JSON keeps PlayerID 0.
        /// </summary>
        public void loadJson(Dictionary<string, object> json)
        {
            mst_id = JsonValue.get<int>(json, "puppet_id", mst_id);
            status = JsonValue.get<bool>(json, "status", status);
            date_insert = JsonValue.get<DateTime>(json, "date_insert", date_insert);
            date_update = JsonValue.get<DateTime>(json, "date_update", date_update);
        }
        /// <summary>
        /// status is written as 1 or 0, which toBool reads back as true or false; the dates are
        /// quoted in yyyy-MM-dd HH:mm:ss form.
        /// </summary>
        public string toJson()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("{");
            builder.Append(JsonValue.encode("puppet_id", mst_id));
            builder.Append(",");
            builder.Append(JsonValue.encode("status", status?1:0));
            builder.Append(",");
            builder.Append(JsonValue.encode("date_insert", date_insert));
            builder.Append(",");
            builder.Append(JsonValue.encode("date_update", date_update));
            builder.Append("}");

            return builder.ToString();
        }
        public string Json
        { get { return toJson(); } }
    }

    public class UsrBookData
    {
        private DateTime date;
        private DateTime last_date;

        /// <summary>
        /// Kept when loadJson finds no inherit_percent key.
        /// </summary>
        private Int32 inherit_percent = 10;

        /// <summary>
        /// Keyed by master id, so each unit appears at most once.
        /// </summary>
        private Dictionary<int, UsrBookUnitData> data = new Dictionary<int,UsrBookUnitData>();

        public UsrBookData() { }

        public UsrBookData(Dictionary<string, object> json)
        {
            loadJson(json);
        }

        public Int32 InheritPercent
        {
            get { return inherit_percent; }
        }

        public Dictionary<int, UsrBookUnitData> Data
        { get { return data; } }

        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }

        public DateTime LastDate
        {
            get { return last_date; }
            set { last_date = value; }
        }

        public bool contains(Int32 mst_id)
        {
            return data.ContainsKey(mst_id);
        }

        /// <summary>
        /// Adds an entry stamped with the current player's id and the time from
        /// ui_root.instance.GetNowTime(). Returns true only when the id was new; on false the
        /// existing entry is left untouched.
        /// </summary>
        public bool append(Int32 mst_id)
        {
            if(data.ContainsKey(mst_id) == false) 
            {
                data.Add(mst_id,new UsrBookUnitData(UsrData.Status.PlayerID,mst_id,ui_root.instance.GetNowTime()));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same as the id overload, but the player id and date come from the unit, the date through
        /// GetDate.
        /// </summary>
        public bool append(UsrUnitData unit)
        {
            if(data.ContainsKey(unit.MstID) == false)
            {
                data.Add(unit.MstID,new UsrBookUnitData(unit.PlayerID,unit.MstID,unit.GetDate));
                return true;                
            }
            return false;
        }

        /// <summary>
        /// Returns null when the id has no entry.
        /// </summary>
        public UsrBookUnitData Get(Int32 mstid)
        {
            UsrBookUnitData pCDB = null;
            if(data.ContainsKey(mstid) == true) 
            {
                pCDB = data[mstid];                
            }
            return pCDB;
        }

        /// <summary>
        /// Each element of player_collection must be a Dictionary&lt;string,object&gt;. Entries are
        /// added to whatever data already holds, and Dictionary.Add throws ArgumentException for a
        /// puppet_id that is already present.
        /// </summary>
        public void loadJson(Dictionary<string, object> json)
        {
            inherit_percent = JsonValue.get<int>(json,"inherit_percent",inherit_percent);

            if (json.ContainsKey("player_collection") == true)
            {
                List<object> list = (List<object>)json["player_collection"];
                foreach (Dictionary<string, object> i in list)
                {
                    UsrBookUnitData unit = new UsrBookUnitData(i);
                    data.Add(unit.MstID, unit);
                }
            }
        }
        /// <summary>
        /// Only the collection is written, not inherit_percent, Date or LastDate. AppendLine leaves
        /// a newline after each entry, which JSON treats as whitespace.
        /// </summary>
        public string toJson()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("{");
            builder.Append("\"player_collection\":[");
            bool flag = true;
            foreach (KeyValuePair<int, UsrBookUnitData> i in data)
            {
                if (!flag)
                {
                    builder.Append(",");
                }
                builder.AppendLine(i.Value.toJson());
                flag = false;
            }
            builder.Append("]");
            builder.Append("}");

            return builder.ToString();
        }
        /// <summary>
        /// Writes only the entries whose PlayerID matches. The flag changes only when an entry is
        /// written, so skipped entries never leave a stray comma.
        /// </summary>
        public string toJson(Int64 player_id)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("{");
            builder.Append("\"player_collection\":[");
            bool flag = true;
            foreach (KeyValuePair<int, UsrBookUnitData> i in data)
            {
                if (i.Value.PlayerID == player_id)
                {
                    if (!flag)
                    {
                        builder.Append(",");
                    }
                    builder.AppendLine(i.Value.toJson());
                    flag = false;
                }
            }
            builder.Append("]");
            builder.Append("}");

            return builder.ToString();
        }
        public string Json
        { get { return toJson(); } }
    }

}
