using System.Collections.Generic;

namespace pot
{
	/// <summary>
	/// ランキング (ranking/list): the ranked players in "list", best first.
	/// </summary>
	public class UsrRankingData
	{
		private List<UsrRankingInfo> data = new List<UsrRankingInfo>();

		public UsrRankingData(Dictionary<string, object> json)
		{
			foreach (Dictionary<string, object> obj in (List<object>)json["list"])
			{
				data.Add(new UsrRankingInfo(obj));
			}
		}

		public List<UsrRankingInfo> Data { get { return data; } }
	}

	/// <summary>
	/// 自分のランキング (ranking/me): one's place in the damage and the cost ranking. Empty
	/// (not ranked) until loaded.
	/// </summary>
	public class UsrRankingMeData
	{
		private UsrRankingInfo damage = null;
		private UsrRankingInfo cost = null;

		public UsrRankingMeData() { }

		public UsrRankingMeData(Dictionary<string, object> json)
		{
			if (json.ContainsKey("damage") && json["damage"] != null)
			{
				damage = new UsrRankingInfo(json["damage"] as Dictionary<string, object>);
			}
			if (json.ContainsKey("cost") && json["cost"] != null)
			{
				cost = new UsrRankingInfo(json["cost"] as Dictionary<string, object>);
			}
		}

		public UsrRankingInfo Damage { get { return damage; } }
		public UsrRankingInfo Cost { get { return cost; } }
	}

	/// <summary>
	/// ランキング1件: place (0 = not taking part), score and the player with the leader unit.
	/// </summary>
	public class UsrRankingInfo
	{
		private int ranking = 0;
		private int value = 0;
		private long player_id = 0;
		private string name = string.Empty;
		private int rank = 0;
		private UsrUnitData puppet = null;

		public UsrRankingInfo(Dictionary<string, object> json)
		{
			ranking = JsonValue.get<int>(json, "ranking", ranking);
			value = JsonValue.get<int>(json, "value", value);
			player_id = JsonValue.get<long>(json, "player_id", player_id);
			name = JsonValue.get<string>(json, "name", name);
			rank = JsonValue.get<int>(json, "rank", rank);
			if (json.ContainsKey("puppet") && json["puppet"] != null)
			{
				puppet = new UsrUnitData(json["puppet"] as Dictionary<string, object>);
			}
		}

		public int Ranking { get { return ranking; } }
		public int Value { get { return value; } }
		public long PlayerID { get { return player_id; } }
		public string Name { get { return name; } }
		public int Rank { get { return rank; } }
		public UsrUnitData Puppet { get { return puppet; } }
	}
}
