/*
 * Parses the summon list into UsrSummonMenuItem objects keyed by id, each of which parses its own
 * fields and its featured characters into UsrSummonCharaInfo. Every scalar passes its current
 * value to JsonValue.get as the fallback, so loadJson on either class can run again on the same
 * object to update it in place.
 */
using System;
using System.Collections.Generic;

namespace pot
{
	/// <summary>
	/// ガチャメニュー (summon/list): the draws on offer, keyed by GachaID.
	/// </summary>
	public class UsrSummonMenu
	{
		/// <summary>
		/// Shared by reference through Items, so callers see the changes of later loads.
		/// </summary>
		private Dictionary<int, UsrSummonMenuItem> items = new Dictionary<int, UsrSummonMenuItem>();

		public UsrSummonMenu(Dictionary<string, object> json)
		{
			loadJson(json);
		}

		public Dictionary<int, UsrSummonMenuItem> Items { get { return items; } }

		/// <summary>
		/// Never cleared: a later call adds and replaces entries but keeps ids missing from the new
		/// list.
		/// </summary>
		public void loadJson(Dictionary<string, object> json)
		{
			// Each element of "list" must be an object; a repeated summon_id keeps the last one.
			foreach (Dictionary<string, object> obj in (List<object>)json["list"])
			{
				UsrSummonMenuItem item = new UsrSummonMenuItem(obj);
				// The indexer rather than Add, so a duplicate id does not throw.
				items[item.GachaID] = item;
			}
		}
	}

	/// <summary>
	/// ガチャメニュー項目. GachaID / 1000000 is the category (1 normal/point, 2 rare, 3 event).
	/// </summary>
	public class UsrSummonMenuItem
	{
		private int gacha_id = 0;
		private string name = string.Empty;
		private string content = string.Empty;			// バナー画像
		private string description = string.Empty;
		private string title_img = string.Empty;
		private List<UsrSummonCharaInfo> chara_intro = new List<UsrSummonCharaInfo>();
		private int stone = 0;							// 消費石
		private int ticket = 0;							// 消費チケット
		private int gacha_point = 0;					// 消費フレンドポイント
		private int free_count = 0;						// 無料回数
		/// <summary>
		/// With both defaults, an item lacking start_time and end_time spans every possible time.
		/// </summary>
		private DateTime start_time = DateTime.MinValue;
		private DateTime end_time = DateTime.MaxValue;
		private int pay_limit_stone_up = 0;				// 有償石限定ガチャ（上）
		private int pay_limit_stone_down = 0;			// 有償石限定ガチャ（下）
		private bool pay_limit_up_flag = false;
		private bool pay_limit_down_flag = false;

		public UsrSummonMenuItem(Dictionary<string, object> json)
		{
			loadJson(json);
		}

		public int GachaID { get { return gacha_id; } }
		public string Name { get { return name; } }
		public string Content { get { return content; } }
		public string Description { get { return description; } }
		public string TitleImgName { get { return title_img; } }
		public List<UsrSummonCharaInfo> CharaIntro { get { return chara_intro; } }
		public int Stone { get { return stone; } }
		public int Ticket { get { return ticket; } }
		public int GachaPoint { get { return gacha_point; } }
		/// <summary>
		/// The only settable field, so a caller can change the free count without a reload.
		/// </summary>
		public int FreeCount { get { return free_count; } set { free_count = value; } }
		public DateTime StartTime { get { return start_time; } }
		public DateTime EndTime { get { return end_time; } }
		public int payLimitGachaUseStone_up { get { return pay_limit_stone_up; } }
		public int payLimitGachaUseStone_down { get { return pay_limit_stone_down; } }
		public bool payLimitGachaUpFlag { get { return pay_limit_up_flag; } }
		public bool payLimitGachaDownFlag { get { return pay_limit_down_flag; } }

		public void loadJson(Dictionary<string, object> json)
		{
			// Nothing checks the id; items without "summon_id" all key as 0 in UsrSummonMenu.
			gacha_id = JsonValue.get<int>(json, "summon_id", gacha_id);
			name = JsonValue.get<string>(json, "name", name);
			content = JsonValue.get<string>(json, "content", content);
			description = JsonValue.get<string>(json, "description", description);
			title_img = JsonValue.get<string>(json, "title_img", title_img);
			stone = JsonValue.get<int>(json, "stone", stone);
			ticket = JsonValue.get<int>(json, "ticket", ticket);
			gacha_point = JsonValue.get<int>(json, "gachapoint", gacha_point);
			free_count = JsonValue.get<int>(json, "free_count", free_count);
			start_time = JsonValue.get<DateTime>(json, "start_time", start_time);
			end_time = JsonValue.get<DateTime>(json, "end_time", end_time);
			pay_limit_stone_up = JsonValue.get<int>(json, "pay_limit_stone_up", pay_limit_stone_up);
			pay_limit_stone_down = JsonValue.get<int>(json, "pay_limit_stone_down", pay_limit_stone_down);
			pay_limit_up_flag = JsonValue.get<bool>(json, "pay_limit_up_flag", pay_limit_up_flag);
			pay_limit_down_flag = JsonValue.get<bool>(json, "pay_limit_down_flag", pay_limit_down_flag);
			// A missing "chara_intro" key, or one that is not a list, keeps the previous entries.
			List<object> intro = json.ContainsKey("chara_intro") ? json["chara_intro"] as List<object> : null;
			if (intro != null)
			{
				// A new list rather than Clear, so a list taken earlier from CharaIntro is not
				// changed.
				chara_intro = new List<UsrSummonCharaInfo>();
				// foreach casts each element to a dictionary, so an element of another type throws
				// InvalidCastException.
				foreach (Dictionary<string, object> obj in intro)
				{
					chara_intro.Add(new UsrSummonCharaInfo(obj));
				}
			}
		}
	}

	/// <summary>
	/// ガチャ紹介キャラ: the picture and unit shown on a summon plate.
	/// </summary>
	public class UsrSummonCharaInfo
	{
		private string img_name = string.Empty;
		private int puppet_id = 0;

		/// <summary>
		/// Absent keys leave an empty name and id 0.
		/// </summary>
		public UsrSummonCharaInfo(Dictionary<string, object> json)
		{
			img_name = JsonValue.get<string>(json, "img_name", img_name);
			puppet_id = JsonValue.get<int>(json, "puppet_id", puppet_id);
		}

		public string ImgName { get { return img_name; } }
		public int PuppetId { get { return puppet_id; } }
	}
}
