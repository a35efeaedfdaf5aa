/*
 * Gives the base coin cost for a unit level. Each row pairs an int unit_level with an int
 * base_coin from JSON. The library loads rows from an "items" array, and Get returns the first row
 * whose level equals the argument, with no rounding to a nearby level.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace pot
{
	//---------------------------
	public class MstEnhanceCoinSpendData
	{
		private int unit_level;
		private int base_coin;
		
		//---------------------------
		public	MstEnhanceCoinSpendData(Dictionary<string, object> json)
		{
			loadJson(json);
		}
		//---------------------------
		public int	UnitLevel		{ get { return unit_level;	} }
		public int	BaseCoin		{ get { return base_coin; } }


		public void	loadJson(Dictionary<string, object> json)
		{
			unit_level	= JsonValue.get<int>( json, "unit_level",	unit_level );
			base_coin	= JsonValue.get<int>( json, "base_coin",	base_coin );
		}
		/** コンソール表示用的な */
		public String toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append ("{");
			sb.Append (JsonValue.encode( "unit_level",	unit_level	)); sb.Append(",");
			sb.Append (JsonValue.encode( "base_coin",	base_coin ));
			sb.Append ("}");
			return sb.ToString();
		}
		internal	String Json { get { return toJson (); } }

	}
	
	//---------------------------
	public class MstLibraryEnhanceCoinSpendData
	{
		private List<MstEnhanceCoinSpendData>			data = new List<MstEnhanceCoinSpendData>();
		
		public	MstLibraryEnhanceCoinSpendData(Dictionary<string, object> json)
		{
			loadJson(json);
		}
		
		public List<MstEnhanceCoinSpendData> Data { get {return data; } }

		public MstEnhanceCoinSpendData	Get( int level )
		{
			// A level with no row, such as one above the highest stored level, logs an error,
			// pauses the editor through Debug.Break and returns null.
			MstEnhanceCoinSpendData item = data.Find(( a ) => a.UnitLevel == level );
			if ( item == null ) {
				UnityEngine.Debug.LogError("MstEnhanceExpData.Get()".F());
				UnityEngine.Debug.Break();
			}
			return item;
		}

		public void	loadJson(Dictionary<string, object> json)
		{			
			// Rows are appended in array order, and a missing "items" key throws
			// KeyNotFoundException.
			List<object> items = json["items"] as List<object>;
			foreach ( object itemObj in items ) {
				data.Add( new MstEnhanceCoinSpendData(itemObj as Dictionary<string, object>));
			}
		}
	}
}
