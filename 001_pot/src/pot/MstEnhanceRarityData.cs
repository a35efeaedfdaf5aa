/*
 * Holds per-rarity enhancement limits read from JSON: maximum level, coin rate, evolve and limit
 * break counts, and maximum cost down. MstLibraryEnhanceRarityData loads one row per element of an
 * "items" array, and Get finds the row for a rarity. toJson writes the fields back for console
 * display.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace pot
{
	//---------------------------
	public class MstEnhanceRarityData
	{
		/** レアリティ */
		private RarityKind	rarity;

		/** 最大Lv */
		private int			max_level;

		/** 回収できるゴールドの倍率、基準は１ */
		private float		rate_coin;

		/** 進化回数 */
		private int			evolve_count;

		/** 限界突破回数 */
		private int			limit_break_count;

		/** 限界突破回数 */
		private int			max_limit_break;

		/** コストダウン最大 */
		private int			max_cost_down;

		//---------------------------
		public	MstEnhanceRarityData(Dictionary<string, object> json)
		{
			loadJson(json);
		}
		//---------------------------
		public RarityKind	Rarity					{ get { return rarity;				} }
		public int			MaxLevel				{ get { return max_level;			} }
		public float		RateCoin				{ get { return rate_coin;			} }
		public int			EvolveCount				{ get { return evolve_count;		} }
		public int			LimitBreakCount			{ get { return limit_break_count;	} }
		public int			MaxLimitBreak			{ get { return max_limit_break;		} }
		public int			MaxCostDown				{ get { return max_cost_down;		} }

		/// <summary>
		/// Each read passes the field's current value as the third argument of JsonValue.get, which
		/// is zero on a new row. The keys are the same names that toJson writes.
		/// </summary>
		public void	loadJson(Dictionary<string, object> json)
		{
			rarity				= JsonValue.get<RarityKind>( json, "rarity", rarity );
			max_level			= JsonValue.get<int>( json, "max_level", max_level );
			rate_coin			= JsonValue.get<float>( json, "rate_coin", rate_coin );
			evolve_count		= JsonValue.get<int>( json, "evolve_count",			evolve_count );
			limit_break_count	= JsonValue.get<int>( json, "limit_break_count",	limit_break_count );
			max_limit_break		= JsonValue.get<int>( json, "max_limit_break", max_limit_break );
			max_cost_down		= JsonValue.get<int>( json, "max_cost_down",	max_cost_down );
		}
		/** コンソール表示用的な */
		public String toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append ("{");
				sb.Append (JsonValue.encode( "rarity",			rarity			)); sb.Append(",");
				sb.Append (JsonValue.encode( "max_level",		max_level		)); sb.Append(",");
				sb.Append (JsonValue.encode( "rate_coin",		rate_coin		)); sb.Append(",");
				sb.Append (JsonValue.encode( "evolve_count",	evolve_count	)); sb.Append(",");
				sb.Append (JsonValue.encode( "limit_break_count", limit_break_count )); sb.Append(",");
				sb.Append (JsonValue.encode( "max_limit_break",	max_limit_break	)); sb.Append(",");
				sb.Append (JsonValue.encode( "max_cost_down",	max_cost_down	));
			sb.Append ("}");
			return sb.ToString();
		}
		internal	String Json { get { return toJson (); } }
		
	}
	
	//---------------------------
	public class MstLibraryEnhanceRarityData
	{
		/// <summary>
		/// Filled by loadJson in array order; duplicate rarities are kept, but Get only sees the
		/// first.
		/// </summary>
		private List<MstEnhanceRarityData>			data = new List<MstEnhanceRarityData>();
		
		public	MstLibraryEnhanceRarityData(Dictionary<string, object> json)
		{
			loadJson(json);
		}

		public List<MstEnhanceRarityData> Data { get {return data; } }
		
		public MstEnhanceRarityData	Get( RarityKind rarity )
		{
			// Returns the first row with this rarity; a missing rarity logs an error, pauses the
			// editor through Debug.Break and returns null.
			MstEnhanceRarityData item = data.Find(( a ) => a.Rarity == rarity );
			if ( item == null ) {
				UnityEngine.Debug.LogError("MstEnhanceExpData.Get()".F());
				UnityEngine.Debug.Break();
			}
			return item;
		}

		public void	loadJson(Dictionary<string, object> json)
		{
			// A missing "items" key throws KeyNotFoundException; rows keep array order, and
			// repeated loads append.
			List<object> items = json["items"] as List<object>;
			foreach ( object itemObj in items ) {
				data.Add( new MstEnhanceRarityData(itemObj as Dictionary<string, object>));
			}
		}
	}
}
