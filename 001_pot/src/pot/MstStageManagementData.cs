/*
 * Loads stage-management master rows and answers time-based and structural queries over them; each
 * row describes one map of one stage of one sheet, with its resource names and several time
 * windows. The library parses rows from JSON, merges later lists in through Append keyed by
 * ReferenceMapID, and serializes back with toJson. The time queries compare windows against
 * ui_root.instance.GetNowTime(), with each start inclusive and each end exclusive. The structural
 * queries filter rows by sheet and stage, and getStageData sorts them by map number and wraps them
 * in StageGroupData, whose first row serves as the stage header.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace pot
{
    public class MstStageManagementData
    {
		int map_reference_number;	// マップ番号
		int sheet_id;	    // sheet_id(IDX)
		int reference_stage_number;	// ステージ番号
		int stage_id;       // ステージID
		int map_id;         // マップID
		string text;	    // マップ名
		string res_map_name;	// マップ左上に表示される画像
		string res_stage_name;	// ステージ名(未使用)
		string res_stageframe_name;	// ステージ背景の枠要素
		string res_stageback_name;	// ステージ背景の地図要素
		string res_scene_name;	// 形態変化？
		string res_sceneobj_name;	// 煙幕等置物
		DateTime strat_date_time;	// event_goods開始
		DateTime end_date_time;	    // event_goods終了
        DateTime quest_staminaHalf_start_time;      // スタミナ半減ﾀｲﾑ開始時間
        DateTime quest_staminaHalf_end_time;        // スタミナ半減ﾀｲﾑ終了時
		int auto_cycle;	    // 自動ターゲット曜日設定
		DateTime auto_strat_time;	// 自動ターゲット時刻開始
		DateTime auto_end_time;	    // 自動ターゲット時刻終了
		int ranking;	    // ランキング用ステージID

		public MstStageManagementData( Dictionary<string,object> json )
		{
			loadJson( json );
		}
		
		/// <summary>
		/// マップ連番
		/// </summary>
		public int ReferenceMapNumber { get { return map_reference_number; } }
		
		/// <summary>
		/// 出撃限定データID
		/// </summary>
		public int SheetId { get { return sheet_id; } }
		/// <summary>
		/// ステージid:101
		/// </summary>
		public int ReferenceStageNumber { get { return reference_stage_number; } }
		/// <summary>
		// サーバーから来るステージid:1001
		/// </summary>
		public int StageId { get { return stage_id; } }
		public int MapId { get { return map_id; } }
		public string Text { get { return text; } }
		public string ResMapName { get { return res_map_name; } }
		public string ResStageName { get { return res_stage_name; } }
		public string ResStageframeName { get { return res_stageframe_name; } }
		public string ResStagebackName { get { return res_stageback_name; } }
		public string ResSceneName { get { return res_scene_name; } }
		public string ResSceneobjName { get { return res_sceneobj_name; } }
		public DateTime StratDateTime { set { strat_date_time = value; } get { return strat_date_time; } }
		public DateTime EndDateTime { set { end_date_time = value; } get { return end_date_time; } }
        public DateTime staminaHalfStartTime { set { quest_staminaHalf_start_time = value; } get { return quest_staminaHalf_start_time; } }
        public DateTime staminaHalfEndTime { set { quest_staminaHalf_end_time = value; } get { return quest_staminaHalf_end_time; } }
        public int AutoCycle { set { auto_cycle = value; } get { return auto_cycle; } }
		public DateTime AutoStratTime { set { auto_strat_time = value; } get { return auto_strat_time; } }
		public DateTime AutoEndTime { set { auto_end_time = value; } get { return auto_end_time; } }
		public int Ranking { set { ranking = value; } get { return ranking; } }

		/// <summary>
		/// Composite key built by MstData.CreateReferenceMapId from the sheet, map number and stage
		/// number. Append, checkNowStaminaHalfEventId and RankingEventID identify rows by it, and
		/// Get matches the same three parts after splitting an id.
		/// </summary>
		public int ReferenceMapID { get { return MstData.CreateReferenceMapId( SheetId, ReferenceMapNumber, ReferenceStageNumber ); } }
		/// <summary>
		/// Copies every field of src into this instance and keeps the object identity, so code
		/// already holding this row sees the new values. Append uses it to overwrite a row that has
		/// a matching ReferenceMapID.
		/// </summary>
		internal void update( MstStageManagementData src )
		{
			map_reference_number = src.map_reference_number;
			sheet_id = src.sheet_id;
			reference_stage_number = src.reference_stage_number;
			stage_id = src.stage_id;
			map_id = src.map_id;
			text = src.text;
			res_map_name = src.res_map_name;
			res_stage_name = src.res_stage_name;
			res_stageframe_name = src.res_stageframe_name;
			res_stageback_name = src.res_stageback_name;
			res_scene_name = src.res_scene_name;
			res_sceneobj_name = src.res_sceneobj_name;
			strat_date_time = src.strat_date_time;
			end_date_time = src.end_date_time;
			auto_cycle = src.auto_cycle;
			auto_strat_time = src.auto_strat_time;
			auto_end_time = src.auto_end_time;
			ranking = src.ranking;
            quest_staminaHalf_start_time = src.quest_staminaHalf_start_time;
            quest_staminaHalf_end_time = src.quest_staminaHalf_end_time;
        }
		public void loadJson( Dictionary<string,object> json )
		{

			map_reference_number = JsonValue.get( json, "map_reference_number", map_reference_number );
			sheet_id = JsonValue.get( json, "sheet_id", sheet_id );
			reference_stage_number = JsonValue.get( json, "reference_stage_number", reference_stage_number );
			stage_id = JsonValue.get( json, "stage_id", stage_id );
			map_id = JsonValue.get( json, "map_id", map_id );
			text = JsonValue.get( json, "text", text );
			res_map_name = JsonValue.get( json, "res_map_name", res_map_name );
			res_stage_name = JsonValue.get( json, "res_stage_name", res_stage_name );
			res_stageframe_name = JsonValue.get( json, "res_stageframe_name", res_stageframe_name );
			res_stageback_name = JsonValue.get( json, "res_stageback_name", res_stageback_name );
			res_scene_name = JsonValue.get( json, "res_scene_name", res_scene_name );
			res_sceneobj_name = JsonValue.get( json, "res_sceneobj_name", res_sceneobj_name );
			strat_date_time = JsonValue.get( json, "strat_date_time", strat_date_time );
			end_date_time = JsonValue.get( json, "end_date_time", end_date_time );
            // A missing key gets a fixed past date instead of a JSON value. When both keys are
            // missing, start equals end, so start <= now < end can never hold and the stamina-half
            // queries skip this row.
            if (json.ContainsKey("stamina_half_start_time"))
            {
                quest_staminaHalf_start_time = JsonValue.get(json, "stamina_half_start_time", quest_staminaHalf_start_time);
            }
            else
            {
                quest_staminaHalf_start_time = new DateTime(1111,1,11, 11, 11, 000 ,DateTimeKind.Local);
            }
            if( json.ContainsKey("stamina_half_end_time") )
            {
                quest_staminaHalf_end_time = JsonValue.get(json, "stamina_half_end_time", quest_staminaHalf_end_time);
            }
            else
            {
                quest_staminaHalf_end_time = new DateTime(1111,1,11, 11, 11, 000 ,DateTimeKind.Local);
            }
            auto_cycle = JsonValue.get( json, "auto_cycle", auto_cycle );
			auto_strat_time = JsonValue.get( json, "auto_strat_time", auto_strat_time );
			auto_end_time = JsonValue.get( json, "auto_end_time", auto_end_time );
			ranking = JsonValue.get( json, "ranking", ranking );
		}

		public string toJson()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append( "{" );
			sb.Append( JsonValue.encode( "map_reference_number", map_reference_number ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "sheet_id", sheet_id ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "reference_stage_number", reference_stage_number ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "stage_id", stage_id ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "map_id", map_id ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "text", text ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "res_map_name", res_map_name ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "res_stage_name", res_stage_name ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "res_stageframe_name", res_stageframe_name ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "res_stageback_name", res_stageback_name ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "res_scene_name", res_scene_name ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "res_sceneobj_name", res_sceneobj_name ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "strat_date_time", strat_date_time ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "end_date_time", end_date_time ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "auto_cycle", auto_cycle ) ); sb.Append( "," );
			// The auto times are written as time-of-day strings only. nowDaylySheetID reads just
			// their hour, minute and second, so their date part is not needed there.
			sb.Append( JsonValue.encode( "auto_strat_time", auto_strat_time.ToString("HH:mm:ss") ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "auto_end_time", auto_end_time.ToString("HH:mm:ss") ) ); sb.Append( "," );
			// The stamina-half times are written under the keys that loadJson reads.
			sb.Append( JsonValue.encode( "stamina_half_start_time", quest_staminaHalf_start_time ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "stamina_half_end_time", quest_staminaHalf_end_time ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "ranking", ranking ) );
			sb.Append( "}" );
			return sb.ToString();
		}

		public string Json { get { return toJson(); } }
	}

	public class MstLibraryStageManagementData
	{
		List<MstStageManagementData> data = new List<MstStageManagementData>();

		public MstLibraryStageManagementData( Dictionary<string,object> json )
		{
			loadJson( json );
		}
		public MstLibraryStageManagementData( List<object> json_array )
		{
			loadJson( json_array );
		}
		/// <summary>
		/// Stores the caller's list itself, not a copy, so Append and loadJson on this library also
		/// change that list.
		/// </summary>
		public MstLibraryStageManagementData( List<MstStageManagementData> list)
		{
			data = list;
		}

		public List<MstStageManagementData> Data { get { return data; } }
		/// <summary>
		/// 受け取ったマップをData追加する
		/// IDが一致するものがあったら上書きする
		/// </summary>
		/// <param name="data"></param>
		public void Append(List<MstStageManagementData> data)
		{
			// A row whose ReferenceMapID matches is overwritten in place through update; otherwise
			// the row is added. Example: existing rows A and B, appending A' (same id as A) and C
			// leaves three rows, with A holding the values of A' and C at the end. Rows added
			// earlier in the same call are also matched by later ones.
			foreach (var add in data)
			{
				var ret = this.data.Find((obj)=> obj.ReferenceMapID == add.ReferenceMapID);
				if (ret != null)
				{
					ret.update(add);
				}
				else
				{
					this.data.Add(add);
				}
			}
		}

		/// <summary>
		/// 日替わりの出撃枠IDを返す
		/// 設定した時間になれば対抗のステージが追加するようになる
		/// </summary>
		/// <returns></returns>
		public int nowDaylySheetID
		{
			get
			{
				var now = ui_root.instance.GetNowTime();
				// DayOfWeek runs from Sunday=0 to Saturday=6, so week runs from 1 to 7 with Sunday
				// as 1, and rows are compared on that scale through AutoCycle.
				var week =(int)now.DayOfWeek+1;

				var cycleList = data.Where((obj)=> obj.AutoCycle==week ).ToList();
				if (cycleList.Count > 0)
				{
					// Only the first row for today's weekday is checked, with its auto times moved
					// onto today's date. Example: on a Wednesday (week 4) with times 10:00:00 and
					// 12:00:00, a now of 11:30 returns that row's SheetId and a now of 12:00
					// returns 0.
					var date = cycleList[0];
					DateTime start = new DateTime(now.Year, now.Month, now.Day, date.AutoStratTime.Hour, date.AutoStratTime.Minute, date.AutoStratTime.Second);
					DateTime end = new DateTime(now.Year, now.Month, now.Day, date.AutoEndTime.Hour, date.AutoEndTime.Minute, date.AutoEndTime.Second);
					if (start <= now && end > now)
					{
						return date.SheetId;
					}
				}


				return 0;
			}
		}

		/// <summary>
		/// 実施中の強制出撃枠IDを返す
		/// </summary>
		/// <returns></returns>
		public int nowRankingSheetID
		{
			get
			{
				var now = ui_root.instance.GetNowTime();
				foreach(var row in data)
				{
					// Only sheet ids from 20 to 29, both inclusive, count here. The first such row
					// in list order whose window holds now wins; otherwise the result is 0.
					if (row.SheetId >= 20 && row.SheetId <= 29)
					{
						if (row.StratDateTime <= now && row.EndDateTime > now)
						{
							return row.SheetId;
						}
					}
				}


				return 0;
			}

		}
        public int nowStaminaHalfEventID
        {
            get
            {
                var now = ui_root.instance.GetNowTime();
                // Rows of any sheet are considered. The first row in list order whose stamina-half
                // window holds now gives its SheetId; when none does, the result is 0.
                foreach(var row in data)
                {
                    if(row.staminaHalfStartTime<= now && row.staminaHalfEndTime > now)
                    {
                        return row.SheetId;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// ステミナ半減ID配列の中に一致するデータID,開催時間があるかどうか調べる
        /// ステミナー消費半減かどうかの判定
        /// true→消費半減、false→通常の消費量
        /// </summary>
        /// <param name="checkData"></param>
        public bool checkNowStaminaHalfEventId(int checkData)
        {
            var now= ui_root.instance.GetNowTime();
            int count = 0;
            foreach(var row in data)
            {

                // Returns true as soon as a row with the given ReferenceMapID has now inside its
                // stamina-half window. Several rows with the same id are all tried, and the result
                // is false only when none of them matches.
                if(row.ReferenceMapID== checkData &&
                   row.staminaHalfStartTime<= now &&
                   row.staminaHalfEndTime > now)
                {
                    return true;
                }
                count++;
            }
            return false; 
        }

		public int RankingEventID
		{
			get
			{
				var sheet_id = RankingSheetID;

				// Find returns null when no row of the sheet has Ranking > 0, and 0 is then
				// returned; this includes the case where RankingSheetID returns 0.
				var row = data.Find((d) => d.SheetId == sheet_id && d.Ranking > 0);
				return row != null ? row.ReferenceMapID : 0;
			}
		}
		public int RankingID
		{
			get
			{
				// Same lookup as RankingEventID, the first row of the current ranking sheet with
				// Ranking > 0, but this returns that row's Ranking value, or 0 when no row
				// qualifies.
				var sheet_id = RankingSheetID;

				var row = data.Find((d) => d.SheetId == sheet_id && d.Ranking > 0);
				return row != null ? row.Ranking : 0;
			}
		}

		public int RankingSheetID
		{
			get
			{
				// Keeps only the first row in list order for each sheet id from 20 to 29, so later
				// rows of the same sheet never decide the result through their dates.
				Dictionary<int, MstStageManagementData> flgData = new Dictionary<int, MstStageManagementData>();
				foreach (var row in data)
				{
					if (row.SheetId >= 20 && row.SheetId <= 29 && !flgData.ContainsKey(row.SheetId))
					{
						flgData.Add(row.SheetId, row);
					}
				}

				DateTime now = ui_root.instance.GetNowTime();
				MstStageManagementData before = null;
				MstStageManagementData n = null;
				List<MstStageManagementData> ns = new List<MstStageManagementData>();
				// A sheet whose window holds now is returned at once. Otherwise before tracks the
				// started sheet with the latest start, and n tracks the not-yet-started sheet with
				// the earliest start.
				foreach (var rows in flgData)
				{
					if (rows.Value.StratDateTime <= now)
					{
						if (rows.Value.EndDateTime > now)
						{
							return rows.Value.SheetId;
						}
						if( before == null )
						{
							before = rows.Value;
						}
						else
						{
							if( before.StratDateTime < rows.Value.StratDateTime )
							{
								before = rows.Value;
							}
						}
					}else
					{
						if( n == null )
						{
							n = rows.Value;
						}
						else
						{
							if( n.StratDateTime > rows.Value.StratDateTime )
							{
								n = rows.Value;
							}
						}
					}
				}
				// When the last started sheet ended on a day before today and the next one starts
				// today, the next one is chosen. Example: before ended yesterday and n starts
				// today at 15:00, so at 10:00 n is returned; had before ended today at 09:00,
				// before would be returned. Otherwise before is preferred over n, and 0 means no
				// sheet from 20 to 29 exists.
				if (n != null && before != null)
				{
					if ( before.EndDateTime.Date < now.Date )
					{
						if (n.StratDateTime.Date == now.Date)
						{
							return n.SheetId;
						}
					}
				}
				if (before != null)
				{
					return before.SheetId;
				}
				if (n != null)
				{
					return n.SheetId;
				}

				return 0;
			}
		}


		public void loadJson( Dictionary<string,object> json )
		{
			List<object> json_array = null;
			// Rows come from "data" or "list"; when both keys exist, "list" is read because it is
			// assigned last. With neither key, json_array stays null and the foreach throws.
			if (json.ContainsKey("data"))
			{
				json_array = (List<object>)json["data"];
			}
			if (json.ContainsKey("list"))
			{
				json_array = (List<object>)json["list"];
			}
			foreach( Dictionary<string,object> prop_json in json_array )
			{
				data.Add( new MstStageManagementData(prop_json) );
			}
		}
		public void loadJson( List<object> json_array )
		{
			foreach( Dictionary<string,object> prop_json in json_array )
			{
				data.Add( new MstStageManagementData(prop_json) );
			}
		}
		public string toJson()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append( "{" );
			sb.Append( "\"data\":[" ); // 属性配列
			bool head = true;
			foreach( MstStageManagementData prop in data )
			{
				if( !head ) sb.Append( "," );
				sb.AppendLine( prop.toJson() );
				head = false;
			}
			sb.Append( "]" );
			sb.Append( "}" );
			return sb.ToString();
		}

		public string Json { get { return toJson(); } }

		/// <summary>
		/// 次のマップのIDを取得する
		/// </summary>
		/// <param name="r_map_id"></param>
		/// <returns></returns>
		public int getNextReferenceMap( int r_map_id )
		{
			// Splits the composite id into sheet, stage and map numbers with the MstData helpers,
			// then steps to the next map of the same stage in map-number order.
			var sheet_id = MstData.ReferenceMapIdConvertSheetNumber(r_map_id);
			var stage_number = MstData.ReferenceMapIdConvertStageNumber(r_map_id);
			var map_number = MstData.ReferenceMapIdConvertMapNumber(r_map_id);

			var stage = getStageData(sheet_id, stage_number);
			// A map number not found in the stage gives -1 here, so after the increment the
			// stage's first map is picked.
			var mapIndex = stage.Data.FindIndex((obj)=> obj.ReferenceMapNumber == map_number);
			mapIndex++;
			// Past the last map, the lowest-numbered map of the next element of getStageList is
			// used; when the current stage is the last element, r_map_id is returned unchanged.
			// Example: in a stage with maps 1, 2 and 3, map 2 leads to map 3 and map 3 leads to
			// the next stage. A stage number missing from the list gives -1, so the first stage in
			// the list follows.
			if (mapIndex >= stage.Data.Count)
			{
				var list = getStageList(sheet_id);
				if (list == null)
				{
					return r_map_id;
				}
				int stageIndex = list.FindIndex((obj)=> obj.StageNumber == stage_number);
				stageIndex++;
				if (stageIndex >= list.Count)
				{
					return r_map_id;
				}
				stage = list[stageIndex];
				stage_number = stage.StageID;
				mapIndex = 0;
			}

			return MstData.CreateReferenceMapId(sheet_id, stage.Data[mapIndex].ReferenceMapNumber, stage.StageNumber);
		}
		public MstStageManagementData Get(int r_map_id)
		{
			
			// Returns the first non-null row whose sheet, map number and stage number all equal
			// the parts decoded from r_map_id, or null when no row matches.
			foreach (var it in data)
			{
				if (it == null) { continue; }
				if (it.SheetId	== MstData.ReferenceMapIdConvertSheetNumber(r_map_id)
					&& it.ReferenceMapNumber == MstData.ReferenceMapIdConvertMapNumber(r_map_id) && it.ReferenceStageNumber == MstData.ReferenceMapIdConvertStageNumber(r_map_id))
				{
					return it;
				}
			}
			return null;
		}
		
		public HashSet<int> getSheetIdList()
		{
			HashSet<int> ret = new HashSet<int>();
			foreach (var it in data)
			{
				if (data == null) { continue; }
				ret.Add(it.SheetId);
			}
			return ret;
		}
		public StageGroupData getLastStageData(int sheet_id)
		{
			// Picks the group with the largest StageNumber and returns the first such group; a
			// sheet with no rows gives null.
			var list = getStageList(sheet_id);
			if (list == null) { return null; }
			int num = 0;
			foreach (var it in list)
			{
				if (it == null) { continue; }
				if (it.StageNumber > num)
				{
					num = it.StageNumber;
				}
			}

			foreach (var it in list)
			{
				if (it == null || it.StageNumber != num) { continue; }
				return it;
			}

			return null;
		}

		public List<StageGroupData> getStageList(int sheet_id)
		{
			// Each distinct ReferenceStageNumber of the sheet becomes one StageGroupData built by
			// getStageData. A sheet with no rows gives an empty list, never null, and the group
			// order follows the HashSet enumeration.
			List<MstStageManagementData> data = this.data.Where( (u) => u.SheetId == sheet_id).ToList();
			List<StageGroupData> retData = new List<StageGroupData>();

			if (data != null)
			{
				HashSet<int> stageHash = new HashSet<int>();
				foreach (var it in data)
				{
					if (it == null) { continue; }
					stageHash.Add(it.ReferenceStageNumber);
				}

				foreach (var it in stageHash)
				{
					retData.Add(getStageData(sheet_id, it));
				}
			}

			return retData;
		}
		public StageGroupData getStageData(int sheet_id, int stage_number)
		{
			// Rows of one sheet and stage are sorted ascending by ReferenceMapNumber, so the
			// group's first row is its lowest-numbered map. When no rows match, the result is an
			// empty group.
			List<MstStageManagementData> data = this.data.Where((u) => u.SheetId == sheet_id && u.ReferenceStageNumber == stage_number).ToList();
			if (data != null)
			{
				data.Sort(delegate (MstStageManagementData a, MstStageManagementData b) {
					return a.ReferenceMapNumber - b.ReferenceMapNumber;
				});
			}

			StageGroupData ret = new StageGroupData(data);
			return ret;
		}
	}

	public class StageGroupData
	{
		MstStageManagementData header_data;
		List<MstStageManagementData> data = new List<MstStageManagementData>();

		public StageGroupData(List<MstStageManagementData> list)
		{
			// Copies the list, so later changes to the caller's list do not change this group.
			data = new List<MstStageManagementData>(list);
		}

		public List<MstStageManagementData> Data { get { return data; } }
		public int GetLastMapNumber
		{
			get
			{
				// Largest ReferenceMapNumber in the group, or 0 when the group is empty.
				if (data == null) { return 1; }
				int num = 0;
				foreach (var it in data)
				{
					if (it == null) { continue; }
					if (it.ReferenceMapNumber > num)
					{
						num = it.ReferenceMapNumber;
					}
				}
				return num;
			}
		}
		
		public int GetMapIndent(int map_id)
		{
			if (data == null) { return 0; }
			// Turns the 1-based ReferenceMapNumber of the row with this MapId into a 0-based
			// index, so map number 3 gives 2. An unknown MapId also gives 0, the same result as
			// map number 1.
			foreach (var it in data)
			{
				if (it == null) { continue; }
				if (it.MapId == map_id)
				{
					return it.ReferenceMapNumber-1;
				}
			}
			return 0;
		}
		public int MapCount {
			get
			{
				if (data == null) { return 0; }
				return data.Count;
			}
		}
		public MstStageManagementData HeaderData
		{
			get
			{
				// Caches the first non-null row on first access; in a group built by getStageData,
				// that row is the lowest-numbered map. Once set, the cached row is kept even if
				// Data is changed later.
				if (header_data == null && data != null)
				{
					foreach (var it in data)
					{
						if (it == null) { continue; }
						header_data = it;
						break;
					}
				}
				return header_data;
			}
		}

		/// <summary>
		/// Stage-level values come from the header row; an empty group gives 0 or an empty string.
		/// </summary>
		public int StageNumber { get { if (HeaderData == null) { return 0; } return HeaderData.ReferenceStageNumber; } }
		public int StageID { get { if (HeaderData == null) { return 0; } return HeaderData.StageId; } }
		public string MapName { get { if (HeaderData == null) { return string.Empty; } return HeaderData.ResMapName; } }
		public string SceneName { get { if (HeaderData == null) { return string.Empty; } return HeaderData.ResSceneName; } }
		public string SceneobjName { get { if (HeaderData == null) { return string.Empty; } return HeaderData.ResSceneobjName; } }
	}
}
