using System.Collections.Generic;

namespace pot
{
	/// <summary>
	/// ステージクリア状況 (game/achievement "list"): one UsrStageClearData per opened map,
	/// keyed by reference map id. A map without a record is not opened.
	/// </summary>
	public class UsrLibraryStageClearData
	{
		private List<UsrStageClearData> data = new List<UsrStageClearData>();

		public UsrLibraryStageClearData(Dictionary<string, object> json)
		{
			loadJson(json);
		}

		public List<UsrStageClearData> Data { get { return data; } }

		private UsrStageClearData Get(int r_map_id)
		{
			return data.Find(a => a.MapID == r_map_id);
		}

		/// <summary>
		/// シートで最も進んだマップ: the record with the highest reference map id on the sheet,
		/// or null when the sheet has none.
		/// </summary>
		public UsrStageClearData MostAdvanceReferenceMap(int sheet_id)
		{
			UsrStageClearData most = null;
			foreach (UsrStageClearData d in data)
			{
				if (d.SheetId != sheet_id) { continue; }
				if (most == null || d.MapID > most.MapID) { most = d; }
			}
			return most;
		}

		public EAchievement getAchievements(int r_map_id)
		{
			UsrStageClearData d = Get(r_map_id);
			return (d == null) ? EAchievement._none_ : d.Achievements;
		}

		/// <summary>クリア記録 (opens the map first when it has no record)</summary>
		public void clear(int r_map_id, EAchievement achievements)
		{
			UsrStageClearData d = Get(r_map_id);
			if (d == null)
			{
				d = new UsrStageClearData(Env.PlayerID, r_map_id, ui_root.instance.GetNowTime());
				data.Add(d);
			}
			d.clear(ui_root.instance.GetNowTime(), achievements);
		}

		/// <summary>マップを未開放に戻す</summary>
		public void close(int r_map_id)
		{
			data.RemoveAll(a => a.MapID == r_map_id);
		}

		public bool isOpened(int r_map_id)
		{
			return Get(r_map_id) != null;
		}

		/// <summary>
		/// A map not yet cleared (or not opened) is new.
		/// </summary>
		public bool isNew(int r_map_id)
		{
			UsrStageClearData d = Get(r_map_id);
			return d == null || !d.isCleared;
		}

		public void loadJson(Dictionary<string, object> json)
		{
			data = new List<UsrStageClearData>();
			foreach (Dictionary<string, object> obj in (List<object>)json["list"])
			{
				data.Add(new UsrStageClearData(obj));
			}
		}
	}
}
