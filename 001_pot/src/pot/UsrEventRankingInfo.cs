/*
 * Holds one event-ranking entry: rank, percentile, points, clear count, player and, optionally,
 * that player's unit, read from a JSON object and written back as JSON. The empty constructor
 * gives an all-zero entry with an empty name. loadJson returns early on null, so an entry stays at
 * its defaults when the server sends none.
 */
using System.Collections.Generic;
using System.Text;

namespace pot
{
	/// <summary>
	/// イベントランキング1件 (ranking/target_event_info my_rank / all_rank). Rank and RatioRank
	/// 0 mean not ranked.
	/// </summary>
	public class UsrEventRankingInfo
	{
		private int rank = 0;			// 順位
		private int ratio_rank = 0;		// 上位何％か
		private int point = 0;			// イベントポイント
		private int clear_count = 0;	// クリア回数
		private long player_id = 0;
		private string name = string.Empty;
		/// <summary>
		/// This stays null when the JSON has no "puppet" value; toJson then leaves out the key.
		/// </summary>
		private UsrUnitData puppet = null;

		public UsrEventRankingInfo() { }

		public UsrEventRankingInfo(Dictionary<string, object> json)
		{
			loadJson(json);
		}

		public int Rank { get { return rank; } }
		public int RatioRank { get { return ratio_rank; } }
		public int Point { get { return point; } }
		public int ClearCount { get { return clear_count; } }
		public long PlayerID { get { return player_id; } }
		public string Name { get { return name; } }
		public UsrUnitData Puppet { get { return puppet; } }

		public void loadJson(Dictionary<string, object> json)
		{
			// A null object leaves every field as it was instead of throwing on the first lookup.
			if (json == null) { return; }
			rank = JsonValue.get<int>(json, "rank", rank);
			ratio_rank = JsonValue.get<int>(json, "ratio_rank", ratio_rank);
			point = JsonValue.get<int>(json, "point", point);
			clear_count = JsonValue.get<int>(json, "clear_count", clear_count);
			player_id = JsonValue.get<long>(json, "player_id", player_id);
			name = JsonValue.get<string>(json, "name", name);
			// The key check avoids the indexer's exception on a missing key, and the null check
			// skips a JSON null.
			if (json.ContainsKey("puppet") && json["puppet"] != null)
			{
				puppet = new UsrUnitData(json["puppet"] as Dictionary<string, object>);
			}
		}

		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append(JsonValue.encode("rank", rank)); sb.Append(",");
			sb.Append(JsonValue.encode("ratio_rank", ratio_rank)); sb.Append(",");
			sb.Append(JsonValue.encode("point", point)); sb.Append(",");
			sb.Append(JsonValue.encode("clear_count", clear_count)); sb.Append(",");
			sb.Append(JsonValue.encode("player_id", player_id)); sb.Append(",");
			sb.Append(JsonValue.encode("name", name));
			if (puppet != null)
			{
				// The unit's own JSON is inserted raw as the value, so this key is written by
				// hand; it comes last, with a leading comma, because name is written without a
				// trailing one.
				sb.AppendFormat(",\"puppet\":{0}", puppet.toJson());
			}
			sb.Append("}");
			return sb.ToString();
		}
	}
}
