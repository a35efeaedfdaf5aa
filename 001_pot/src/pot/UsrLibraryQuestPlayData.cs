/*
 * Tracks, for each reference quest sheet ID, the last stage and map number the player tried,
 * stored as UsrQuestPlayData in a dictionary keyed by sheet ID. Unknown sheets read as stage 1 and
 * map 1. Each Save method either creates the entry, filling 1 for any number not given, or updates
 * the existing one. The dictionary round-trips through an "items" JSON array.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace pot
{
	/// <summary>
	/// User ライブラリクエスト プレイ情報
	/// </summary>
	public class UsrLibraryQuestPlayData
	{
		/// <summary>
		/// リファレンスクエスト プレイ情報
		/// </summary>
		private Dictionary<int, UsrQuestPlayData> data = new Dictionary<int, UsrQuestPlayData>( );

		public UsrLibraryQuestPlayData() { }
		public UsrLibraryQuestPlayData( Dictionary<string,object> json ) { this.loadJson(json); }

		public Dictionary<int, UsrQuestPlayData> Data { get { return this.data; } }

		/// json->メンバへの設定
		public void loadJson( Dictionary<string,object> json )
		{
			// Entries are added on top of any already held, and Dictionary.Add throws
			// ArgumentException if a sheet ID repeats or is already present.
			List<object> ary = json[ "items" ] as List<object>;
			foreach ( object j in ary )
			{
				UsrQuestPlayData temp = new UsrQuestPlayData( j as Dictionary<string,object> );
				this.data.Add( temp.SheetId, temp );
			}
		}
		/// json文字列を返す
		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			// Writes {"items":[ followed by a line break; each entry ends its own line, and a
			// comma starts the next one.
			sb.AppendFormat("{{\"{0}\":[", "items");
			sb.Append("\n");
			bool firstFlg = true;
			foreach (int key in this.data.Keys) {
				if (!firstFlg) {
					sb.Append(",");
				}
				sb.AppendLine(this.data[key].toJson());
				firstFlg = false;
			}
			sb.AppendLine("]}");
			return sb.ToString();
		}

		/// <summary>最後に挑戦した部位を返す</summary>
		public int GetLastrMapId( int sheet_id )
		{
			// The map number comes before the stage number in this call; for an unseen sheet both
			// are 1.
			return MstData.CreateReferenceMapId( sheet_id, this.GetLastMapNumber( sheet_id ), this.GetLastStageNumber( sheet_id ) );
		}

		/// <summary>最後に挑戦したステージの番号</summary>
		public int GetLastStageNumber( int sheet_id )
		{
			if ( this.data.ContainsKey( sheet_id ) == false ) { return 1; }
			return this.data[ sheet_id ].LastStageNumber;
		}

		/// <summary>最後に挑戦したマップの番号</summary>
		public int GetLastMapNumber( int sheet_id )
		{
			if ( this.data.ContainsKey( sheet_id ) == false ) { return 1; }
			return this.data[ sheet_id ].LastMapNumber;
		}

		/// <summary>挑戦したステージのデータを保存( 最後に挑戦したステージの番号 )</summary>
		public void SaveLastStage( int sheet_id, int last_stage_number )
		{
			if ( this.data.ContainsKey( sheet_id ) == false )
			{ this.data.Add( sheet_id, new UsrQuestPlayData( sheet_id, last_stage_number, 1 ) ); }
			else { this.data[ sheet_id ].LastStageNumber = last_stage_number; }
		}

		/// <summary>挑戦したステージのデータを保存( 最後に挑戦したマップの番号</summary>
		public void SaveLastMap( int sheet_id, int last_map_number )
		{
			// A new entry made here gets stage 1, just as SaveLastStage gives a new entry map 1.
			if ( this.data.ContainsKey( sheet_id ) == false )
			{ this.data.Add( sheet_id, new UsrQuestPlayData( sheet_id, 1, last_map_number ) ); }
			else { this.data[ sheet_id ].LastMapNumber = last_map_number; }
		}

		/// <summary>挑戦したステージのデータを保存( 最後に挑戦したクエストの番号</summary>
		public void SaveLastQuest( int sheet_id, int last_stage_number, int last_map_number )
		{
			if ( this.data.ContainsKey( sheet_id ) == false )
			{ this.data.Add( sheet_id, new UsrQuestPlayData( sheet_id, last_stage_number, last_map_number ) ); }
			else
			{
				this.data[ sheet_id ].LastStageNumber = last_stage_number;
				this.data[ sheet_id ].LastMapNumber = last_map_number;
			}
		}
	}
}
