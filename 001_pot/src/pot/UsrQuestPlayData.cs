/*
 * A plain record of one reference quest sheet's last tried stage and map numbers, used as the
 * values that UsrLibraryQuestPlayData keys by SheetId. loadJson and toJson use the same three key
 * names, so toJson's output can be read back by loadJson.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace pot
{
	/// <summary>
	/// User ライブラリクエスト プレイ情報
	/// </summary>
	public class UsrQuestPlayData
	{
		/// <summary>
		/// リファレンスクエスト シートID
		/// MstData.ReferenceQuest.BaseId
		/// </summary>
		private int sheet_id;

		/// <summary>
		/// リファレンスクエスト 最後に挑戦したステージの番号
		/// MstData.ReferenceQuest.stageNumber
		/// </summary>
		private int last_stage_number;

		/// <summary>
		/// リファレンスクエスト 最後に挑戦したマップの番号
		/// MstData.ReferenceQuest.mapNumber
		/// </summary>
		private int last_map_number;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public UsrQuestPlayData() {}
		/// <summary>
		/// Used by the Save methods of UsrLibraryQuestPlayData, which pass 1 for any number not
		/// being saved.
		/// </summary>
		public UsrQuestPlayData( int sheet_id, int last_stage_number, int last_map_number )
		{
			this.sheet_id = sheet_id;
			this.last_stage_number = last_stage_number;
			this.last_map_number = last_map_number;
		}
		public UsrQuestPlayData( Dictionary<string, object> json ) { this.loadJson( json ); }

		/// <summary>リファレンスクエスト シートID</summary>
		public int SheetId
		{
			// Changing SheetId on an entry already held in UsrLibraryQuestPlayData doesn't move it
			// to a new dictionary key.
			set { this.sheet_id = value; }
			get { return this.sheet_id; }
		}

		/// <summary>リファレンスクエスト 最後に挑戦したステージの番号</summary>
		public int LastStageNumber
		{
			set { this.last_stage_number = value; }
			get { return this.last_stage_number; }
		}

		/// <summary>リファレンスクエスト 最後に挑戦したマップの番号</summary>
		public int LastMapNumber
		{
			set { this.last_map_number = value; }
			get { return this.last_map_number; }
		}

		#region json
		/// jsonから情報をロード 
		public void loadJson( Dictionary<string, object> json )
		{
			// 各パラメーター取得.
			this.sheet_id = JsonValue.get<int>(json, "sheet_id", this.sheet_id);
			// Missing keys keep the current value, which on a fresh instance is 0, unlike the 1
			// that UsrLibraryQuestPlayData returns for unknown sheets.
			this.last_stage_number = JsonValue.get<int>(json, "last_stage_number", this.last_stage_number);
			this.last_map_number = JsonValue.get<int>(json, "last_map_number", this.last_map_number);
		}
		
		/// json文字列を返す
		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append( "{" );
			sb.AppendFormat(JsonValue.encode("sheet_id", this.sheet_id));
			sb.Append(",");
			
			sb.AppendFormat(JsonValue.encode("last_stage_number", this.last_stage_number));
			sb.Append(",");
			
			sb.AppendFormat(JsonValue.encode("last_map_number", this.last_map_number));
			sb.Append("}");
			
			return sb.ToString();
		}
		
		// jsonプロパティ
		public string Json
		{
			get { return toJson (); }
		}
		#endregion json	

	}
}
