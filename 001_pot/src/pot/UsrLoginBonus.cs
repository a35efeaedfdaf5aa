/*
 * Parses the login-bonus result into the continuity, total and VIP bonuses, a list of special
 * bonuses and point counts. Each bonus becomes a UsrLoginBonusData, which reads its stamp table of
 * UsrLoginBonusItem rows. It then takes today's item from a separate "bonus" object, or else from
 * the table row whose day matches. A bonus entry that is missing, or is not an object, stays null.
 */
using System.Collections.Generic;

namespace pot
{
	/// <summary>
	/// ログインボーナス (player/loginbonus "result"). Each kind is null when not given today.
	/// </summary>
	public class UsrLoginBonus
	{
		private UsrLoginBonusData continuety_bonus = null;		// 連続ログイン
		private UsrLoginBonusData total_bonus = null;			// 累計ログイン
		private List<UsrLoginBonusData> special_bonus = null;	// イベントログイン
		private UsrLoginBonusData vip_bonus = null;				// VIPログイン
		private int special_table_num = 0;
		private int friend_num = 0;		// フレンドからのポイント件数
		private int other_num = 0;		// フレンド以外からのポイント件数
		private int total_point = 0;	// 獲得ポイント合計

		public UsrLoginBonus(Dictionary<string, object> json)
		{
			loadJson(json);
		}

		public UsrLoginBonusData ContinuetyBonus { get { return continuety_bonus; } }
		public UsrLoginBonusData TotalBonus { get { return total_bonus; } }
		public List<UsrLoginBonusData> SpecialBonus { get { return special_bonus; } }
		public UsrLoginBonusData VipBonus { get { return vip_bonus; } }
		public int SpecialTableNum { get { return special_table_num; } }
		public int FriendNum { get { return friend_num; } }
		public int OtherNum { get { return other_num; } }
		public int TotalPoint { get { return total_point; } }

		public void loadJson(Dictionary<string, object> json)
		{
			// The JSON key is "continuity_bonus" while the field keeps its own spelling.
			continuety_bonus = bonus(json, "continuity_bonus");
			total_bonus = bonus(json, "total_bonus");
			vip_bonus = bonus(json, "vip_bonus");
			// special_bonus stays null rather than empty when the key is missing or not a list, so
			// null and an empty list can both occur.
			List<object> special = json.ContainsKey("special_bonus") ? json["special_bonus"] as List<object> : null;
			if (special != null)
			{
				special_bonus = new List<UsrLoginBonusData>();
				// The foreach casts each element to a dictionary, so an element that is not a JSON
				// object throws InvalidCastException.
				foreach (Dictionary<string, object> obj in special)
				{
					special_bonus.Add(new UsrLoginBonusData(obj));
				}
			}
			// Without a table count every special bonus given is shown.
			special_table_num = JsonValue.get<int>(json, "special_table_num", special_bonus == null ? 0 : special_bonus.Count);
			friend_num = JsonValue.get<int>(json, "friend_num", friend_num);
			other_num = JsonValue.get<int>(json, "other_num", other_num);
			total_point = JsonValue.get<int>(json, "total_point", total_point);
		}

		/// <summary>
		/// ContainsKey guards the indexer, which throws on a missing key, and the as-cast turns a
		/// JSON null or any non-object value into null.
		/// </summary>
		private static UsrLoginBonusData bonus(Dictionary<string, object> json, string name)
		{
			Dictionary<string, object> obj = json.ContainsKey(name) ? json[name] as Dictionary<string, object> : null;
			return (obj == null) ? null : new UsrLoginBonusData(obj);
		}
	}

	/// <summary>
	/// ログインボーナス1種: today's day count, today's item and the whole stamp table.
	/// </summary>
	public class UsrLoginBonusData
	{
		private string name = string.Empty;
		private int day = 0;
		private UsrLoginBonusItem bonus = null;
		/// <summary>
		/// now_table starts empty, not null, so the Find at the end of loadJson can run even when
		/// no table is sent.
		/// </summary>
		private List<UsrLoginBonusItem> now_table = new List<UsrLoginBonusItem>();
		private string begin_day = string.Empty;	// "yyyy-MM-dd"
		private string end_day = string.Empty;
		private string title_plate_img = string.Empty;
		private string stamp_bg_img = string.Empty;

		public UsrLoginBonusData(Dictionary<string, object> json)
		{
			loadJson(json);
		}

		public string Name { get { return name; } }
		public int Day { get { return day; } }
		public UsrLoginBonusItem Bonus { get { return bonus; } }
		public List<UsrLoginBonusItem> NowTable { get { return now_table; } }
		public string BeginDay { get { return begin_day; } }
		public string EndDay { get { return end_day; } }
		public string TitlePlateImg { get { return title_plate_img; } }
		public string StampBgImg { get { return stamp_bg_img; } }

		public void loadJson(Dictionary<string, object> json)
		{
			name = JsonValue.get<string>(json, "name", name);
			day = JsonValue.get<int>(json, "day", day);
			begin_day = JsonValue.get<string>(json, "begin_day", begin_day);
			end_day = JsonValue.get<string>(json, "end_day", end_day);
			title_plate_img = JsonValue.get<string>(json, "title_plate_img", title_plate_img);
			stamp_bg_img = JsonValue.get<string>(json, "stamp_bg_img", stamp_bg_img);
			// A present table replaces the list; a missing or null "table" keeps the current list.
			if (json.ContainsKey("table") && json["table"] != null)
			{
				now_table = new List<UsrLoginBonusItem>();
				foreach (Dictionary<string, object> obj in (List<object>)json["table"])
				{
					now_table.Add(new UsrLoginBonusItem(obj));
				}
			}
			// Today's item is the table row for today unless the bonus is given apart.
			Dictionary<string, object> today = json.ContainsKey("bonus") ? json["bonus"] as Dictionary<string, object> : null;
			// Find returns null when no row carries today's day, for example day 8 when the rows
			// carry days 1 to 7, so Bonus can be null even though this bonus exists.
			bonus = (today != null) ? new UsrLoginBonusItem(today) : now_table.Find(a => a.Day == day);
		}
	}

	/// <summary>
	/// ログインボーナス報酬: an item container (item_kind, item_sub, amount, puppet) for one day.
	/// </summary>
	public class UsrLoginBonusItem : UsrItemContainer
	{
		private int day = 0;

		/// <summary>
		/// base(json) runs first and reads the item fields; only then is day read from the same
		/// object.
		/// </summary>
		public UsrLoginBonusItem(Dictionary<string, object> json) : base(json)
		{
			day = JsonValue.get<int>(json, "day", day);
		}

		public int Day { get { return day; } }
	}
}
