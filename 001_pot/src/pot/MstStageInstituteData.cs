/*
 * Holds master rows that pair a sheet_id with a start and end time, a connection kind and four
 * percentage rates, plus a library that loads them from a parsed JSON dictionary. Each row reads
 * its fields in loadJson and writes them back in toJson under the same keys. The library builds
 * one row per element of its "data" array and finds rows by sheet_id. The rate properties turn the
 * stored percentages into fractions.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace pot
{
    public class MstStageInstituteData
    {
		int sheet_id;	// sheet_id(IDX)
		DateTime strat_date_time;	// 開始時
		DateTime end_date_time;	    // 終了時
        StageConnectionKind connection_kind;	// 連結区分
		float stamina_raito;	// スタミナ割引率（%）
		float reward_coin_raito;	// 報酬の獲得コイン増加率（%）
		float reward_exp_raito;	// 報酬の獲得経験値増加率（%）
		float composition_exp_raito;// 戦略人形の獲得経験値増加率（％）

		public MstStageInstituteData( Dictionary<string,object> json )
		{
			loadJson( json );
		}

		public int SheetId { get { return sheet_id; } }
		public DateTime StratDateTime { get { return strat_date_time; } }
		public DateTime EndDateTime { get { return end_date_time; } }
		public StageConnectionKind ConnectionKind { get { return connection_kind; } }
		/// <summary>
		/// Stored values are percentages and each rate property divides by 100, so a stored 25 is
		/// returned as 0.25; toJson writes the raw percentage, not the fraction.
		/// </summary>
		public float StaminaRaito { get { return stamina_raito / 100f; } }
		public float RewardCoinRaito { get { return reward_coin_raito / 100f; } }
		public float RewardExpRaito { get { return reward_exp_raito / 100f; } }
		public float CompositionExpRaito { get { return composition_exp_raito / 100f; } }
		
		public void loadJson( Dictionary<string,object> json )
		{

			// Each call passes the field's current value as the last argument; when called from
			// the constructor, that value is the type's default.
			sheet_id = JsonValue.get( json, "sheet_id", sheet_id );
			strat_date_time = JsonValue.get( json, "strat_date_time", strat_date_time );
			end_date_time = JsonValue.get( json, "end_date_time", end_date_time );
			connection_kind = JsonValue.get( json, "connection_kind", connection_kind );
			stamina_raito = JsonValue.get( json, "stamina_raito", stamina_raito );
			reward_coin_raito = JsonValue.get( json, "reward_coin_raito", reward_coin_raito );
			reward_exp_raito = JsonValue.get( json, "reward_exp_raito", reward_exp_raito );
			composition_exp_raito = JsonValue.get( json, "composition_exp_raito", composition_exp_raito );
		}

		public string toJson()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append( "{" );
			sb.Append( JsonValue.encode( "sheet_id", sheet_id ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "strat_date_time", strat_date_time ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "end_date_time", end_date_time ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "connection_kind", connection_kind ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "stamina_raito", stamina_raito ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "reward_coin_raito", reward_coin_raito ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "reward_exp_raito", reward_exp_raito ) ); sb.Append( "," );
			sb.Append( JsonValue.encode( "composition_exp_raito", composition_exp_raito ) );
			sb.Append( "}" );
			return sb.ToString();
		}

		public string Json { get { return toJson(); } }
	}

	public class MstLibraryStageInstituteData
	{
		List<MstStageInstituteData> data = new List<MstStageInstituteData>();
		public MstLibraryStageInstituteData( Dictionary<string,object> json )
		{
			loadJson( json );
		}

		public List<MstStageInstituteData> Data { get { return data; } }

		public void loadJson( Dictionary<string,object> json )
		{
			// The "data" key must exist and hold a List<object> whose elements are
			// Dictionary<string,object>, otherwise the indexer or the casts throw. Rows are
			// appended, so calling loadJson again adds to the list already loaded.
			List<object> json_array = (List<object>)json["data"];
			foreach( Dictionary<string,object> prop_json in json_array )
			{
				data.Add( new MstStageInstituteData(prop_json) );
			}
		}
		
		public string toJson()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append( "{" );
			sb.Append( "\"data\":[" ); // 属性配列
			bool head = true;
			foreach( MstStageInstituteData prop in data )
			{
				// A comma goes before every element except the first, and AppendLine ends each
				// element with a newline, so two rows give {"data":[row1\n,row2\n]}.
				if( !head ) sb.Append( "," );
				sb.AppendLine( prop.toJson() );
				head = false;
			}
			sb.Append( "]" );
			sb.Append( "}" );
			return sb.ToString();
		}
		
		public string Json { get { return toJson(); } }
		
		public MstStageInstituteData Get( int sheet_id)
		{
			// Returns the first row in list order with the given sheet_id, or null when no row
			// matches.
			MstStageInstituteData ret = data.Find( (obj) => obj.SheetId == sheet_id);
			return ret;
		}
	}

}
