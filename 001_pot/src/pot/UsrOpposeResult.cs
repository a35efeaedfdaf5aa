/*
 * Reads a match result dictionary once, in the constructor, into the map id, the total win count
 * and three reward containers, then exposes them read-only. Each number passes its field's initial
 * 0 to JsonValue.get as the fallback, and each container is built by the items helper.
 */
using System.Collections.Generic;

namespace pot
{
	/// <summary>
	/// 対戦結果: the map fought, the total wins and the reward chests for the win, the win
	/// streak and the total wins.
	/// </summary>
	public class UsrOpposeResult
	{
		private int map_id = 0;
		private int total_win_cnt = 0;
		private UsrLibraryItemContainer win_items = new UsrLibraryItemContainer();
		private UsrLibraryItemContainer continuity_win_items = new UsrLibraryItemContainer();
		private UsrLibraryItemContainer total_win_items = new UsrLibraryItemContainer();

		public UsrOpposeResult(Dictionary<string, object> json)
		{
			map_id = JsonValue.get<int>(json, "map_id", map_id);
			total_win_cnt = JsonValue.get<int>(json, "total_win_cnt", total_win_cnt);
			win_items = items(json, "win_items");
			continuity_win_items = items(json, "continuity_win_items");
			total_win_items = items(json, "total_win_items");
		}

		public int MapID { get { return map_id; } }
		public int TotalWinCnt { get { return total_win_cnt; } }
		public UsrLibraryItemContainer WinItems { get { return win_items; } }
		public UsrLibraryItemContainer ContinuityWinItems { get { return continuity_win_items; } }
		public UsrLibraryItemContainer TotalWinItems { get { return total_win_items; } }

		private static UsrLibraryItemContainer items(Dictionary<string, object> json, string name)
		{
			// A missing key and a value that is not a list both give null here, since as yields
			// null on a wrong type.
			List<object> list = json.ContainsKey(name) ? json[name] as List<object> : null;
			// So the container properties never return null: no "win_items" key, for example,
			// gives an empty container.
			return (list == null) ? new UsrLibraryItemContainer() : new UsrLibraryItemContainer(list);
		}
	}
}
