using System;
using System.Collections.Generic;
using System.Text;

namespace pot
{
	/// <summary>
	/// 対戦相手: the opponent (as a friend record with its leader unit), when the match was and
	/// whether it was won.
	/// </summary>
	public class UsrOpponentData
	{
		private UsrFriendStatus friend_status = new UsrFriendStatus();
		private DateTime vs_date = DateTime.MinValue;
		private bool win = false;

		public UsrOpponentData() { }

		public UsrOpponentData(Dictionary<string, object> json)
		{
			loadJson(json);
		}

		public UsrFriendStatus FriendStatus { get { return friend_status; } }
		public DateTime VsDate { get { return vs_date; } }
		public bool Win { get { return win; } }

		public void loadJson(Dictionary<string, object> json)
		{
			if (json.ContainsKey("opponent") && json["opponent"] != null)
			{
				friend_status = new UsrFriendStatus(json["opponent"] as Dictionary<string, object>);
			}
			vs_date = JsonValue.get<DateTime>(json, "vs_date", vs_date);
			win = JsonValue.get<bool>(json, "win", win);
		}

		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.AppendFormat("\"opponent\":{0},", friend_status.toJson());
			sb.Append(JsonValue.encode("vs_date", vs_date));
			sb.Append(",");
			sb.AppendFormat("\"win\":{0}", win ? "true" : "false");
			sb.Append("}");
			return sb.ToString();
		}

		public string Json { get { return toJson(); } }

		/// <summary>
		/// ランダム生成: a random opponent fought within the last day.
		/// </summary>
		public static UsrOpponentData random()
		{
			System.Random r = Env.Random;
			UsrOpponentData item = new UsrOpponentData();
			item.friend_status = UsrFriendStatus.random();
			item.vs_date = ui_root.instance.GetNowTime().AddMinutes(-r.Next(0, 24 * 60));
			item.win = r.Next(2) == 0;
			return item;
		}
	}
}
