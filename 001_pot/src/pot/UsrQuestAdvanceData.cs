using System.Collections.Generic;

namespace pot
{
	/// <summary>
	/// クエスト進行度: the furthest opened reference map id (sheet, stage, map) per sheet.
	/// Set from the stage clears on load and moved on when a quest is cleared. A sheet with no
	/// entry reads as 0, i.e. nothing opened.
	/// </summary>
	public class UsrQuestAdvanceData
	{
		private Dictionary<int, int> advance = new Dictionary<int, int>();

		public UsrQuestAdvanceData() { }

		/// <summary>進行度を設定 (シート, ステージ番号, マップ番号)</summary>
		public void SaveAdvanceQuest(int sheet_id, int stage_number, int map_number)
		{
			advance[sheet_id] = MstData.CreateReferenceMapId(sheet_id, map_number, stage_number);
		}

		/// <summary>
		/// Opens up to r_map_id. A map before the current advance (a replay) leaves it unchanged.
		/// </summary>
		public void SaveAdvanceQuest_rMapId(int r_map_id)
		{
			int sheet_id = MstData.ReferenceMapIdConvertSheetNumber(r_map_id);
			if (r_map_id > GetAdvance_rMapId(sheet_id))
			{
				advance[sheet_id] = r_map_id;
			}
		}

		/// <summary>シートの進行度を最初のマップに戻す</summary>
		public void InitAdvance(int sheet_id)
		{
			SaveAdvanceQuest(sheet_id, 1, 1);
		}

		public int GetAdvance_rMapId(int sheet_id)
		{
			int r_map_id;
			if (advance.TryGetValue(sheet_id, out r_map_id)) { return r_map_id; }
			return 0;
		}

		public int GetAdvanceStageNumber(int sheet_id)
		{
			return MstData.ReferenceMapIdConvertStageNumber(GetAdvance_rMapId(sheet_id));
		}

		public int GetAdvanceMapNumber(int sheet_id)
		{
			return MstData.ReferenceMapIdConvertMapNumber(GetAdvance_rMapId(sheet_id));
		}

		/// <summary>
		/// True when the advance stands on the sheet's last map and that map has been cleared.
		/// </summary>
		public bool SheetAllMapClear(int sheet_id)
		{
			StageGroupData last = MstData.LibraryStageManagementData.getLastStageData(sheet_id);
			if (last == null || last.Data.Count == 0) { return false; }
			int last_r_map_id = MstData.CreateReferenceMapId(sheet_id, last.GetLastMapNumber, last.StageNumber);
			if (GetAdvance_rMapId(sheet_id) != last_r_map_id) { return false; }
			return UsrData.StageClear != null && UsrData.StageClear.getAchievements(last_r_map_id) != EAchievement._none_;
		}

		/// <summary>
		/// Keeps the advance stage within first_stage..last_stage: below it the sheet starts at
		/// first_stage map 1, above it the advance is set to the last map of last_stage.
		/// </summary>
		public void CheckAdvanceStage(int sheet_id, int first_stage, int last_stage)
		{
			int stage = GetAdvanceStageNumber(sheet_id);
			if (stage < first_stage)
			{
				SaveAdvanceQuest(sheet_id, first_stage, 1);
			}
			else if (stage > last_stage)
			{
				StageGroupData group = MstData.LibraryStageManagementData.getStageData(sheet_id, last_stage);
				int map_number = (group != null && group.Data.Count > 0) ? group.GetLastMapNumber : 1;
				SaveAdvanceQuest(sheet_id, last_stage, map_number);
			}
		}
	}
}
