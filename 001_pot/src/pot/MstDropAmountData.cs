/*
 * Holds per-item coin amounts for four tiers, wood, bronze, silver and gold, parsed from JSON
 * dictionaries, plus a list wrapper that builds one record per element of a "data" array. Each
 * record reads its fields through JsonValue.get and writes them back through JsonValue.encode. The
 * wrapper's toJson joins the records into one {"data":[...]} string for console display.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace pot
{

	//---------------------------
	public class MstDropAmountData
	{
		private int				item_id;

		/** 入手できるコイン数 */
		private int				wood;
		private int				bronze;
		private int				silver;
		private int				gold;
		
		public	MstDropAmountData(Dictionary<string, object> json)
		{
			loadJson(json);
		}

		/// <summary>
		/// Each read passes the field's current value as the third argument, so on a newly built
		/// record that value is zero.
		/// </summary>
		public void	loadJson(Dictionary<string, object> json)
		{
			item_id	= JsonValue.get<int>( json, "item_id",	item_id );
			wood	= JsonValue.get<int>( json, "wood",	    wood );
			bronze	= JsonValue.get<int>( json, "bronze",	bronze );
			silver	= JsonValue.get<int>( json, "silver",	silver );
			gold	= JsonValue.get<int>( json, "gold",	    gold );
		}
		/** コンソール表示用的な */
		public String toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append ("{");
			sb.Append (JsonValue.encode( "item_id",		item_id	)); sb.Append(",");
			sb.Append (JsonValue.encode( "wood",    	wood )); sb.Append(",");
			sb.Append (JsonValue.encode( "bronze", 	    bronze )); sb.Append(",");
			sb.Append (JsonValue.encode( "silver",	    silver )); sb.Append(",");
			sb.Append (JsonValue.encode( "gold",	    gold ));
			sb.Append ("}");
			return sb.ToString();
		}

	}

	//---------------------------
	public class MstLibraryDropAmopuntData
	{
		/// <summary>
		/// Filled only by loadJson, which appends without clearing, so loading twice leaves every
		/// record in the list twice.
		/// </summary>
		private List<MstDropAmountData>			data = new List<MstDropAmountData>();
		
		public	MstLibraryDropAmopuntData( Dictionary<string, object> json )
		{
			loadJson(json);
		}
		
		public List<MstDropAmountData> Data { get { return data; } }
		
		public void	loadJson(Dictionary<string, object> json)
		{
			// A missing "data" key throws KeyNotFoundException, and the foreach casts each element
			// to a dictionary, so a non-object element throws InvalidCastException.
			List<object> list = (List<object>)json[ "data" ];
			foreach (Dictionary<string, object> item in list ) {
				data.Add(new MstDropAmountData(item));
			}
		}
		
		/** コンソール表示用的な */
		public String toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append ("{\"data\":[");
			bool br = true;
			foreach ( MstDropAmountData item in data ) {
                // The comma goes before every record but the first, so a single record gives
                // {"data":[{...}\n]} with no trailing comma; AppendLine puts a newline after each
                // record.
                if (!br) { sb.Append(","); }
			    sb.AppendLine( item.toJson() );
				br = false;
			}
			sb.Append ("]");
			sb.Append ("}");
			return sb.ToString();
		}
		
		/** 管理者用的な感じのやつ */
		public String toJson( long player_id )
        {
            StringBuilder sb = new StringBuilder();
            sb.Append ("{\"data\":[");
            bool br = true;
            foreach (MstDropAmountData item in data) {
                if (!br) { sb.Append(","); }
			    sb.AppendLine(item.toJson());
                br = false;
            }
            sb.Append ("]");
            sb.Append ("}");
            return sb.ToString();
        }
		public	String Json { get { return toJson (); } }

	}
}
