/*
 * Gives a float Raito value for a gradation count. Each row holds a gradation and its Raito from
 * JSON. The library loads rows from an "items" array, and Get returns the first row whose
 * Gradation equals the count.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace pot
{
	//---------------------------
	public class MstEnhanceCostDownData
	{
		private int				gradation;
		private float			raito;

		//---------------------------
		public	MstEnhanceCostDownData(Dictionary<string, object> json)
		{
			loadJson(json);
		}

		/** グラデーション */
		public int				Gradation	{ get { return gradation;	} }
		public float			Raito		{ get { return raito;		} }

		public void	loadJson(Dictionary<string, object> json)
		{
			gradation	= JsonValue.get<int>( json, "gradation", gradation );
			raito		= JsonValue.get<float>( json, "raito",	raito );
		}
		/** コンソール表示用的な */
		public String toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append ("{");
			sb.Append (JsonValue.encode( "gradation",	gradation	)); sb.Append(",");
			sb.Append (JsonValue.encode( "raito",		raito		));
			sb.Append ("}");
			return sb.ToString();
		}
		internal		String Json { get { return toJson (); } }
		
	}
	
	//---------------------------
	public class MstLibraryEnhanceCostDownData
	{
		private List<MstEnhanceCostDownData>			data = new List<MstEnhanceCostDownData>();
		
		public	MstLibraryEnhanceCostDownData(Dictionary<string, object> json)
		{
			loadJson(json);
		}

		public List<MstEnhanceCostDownData> Data { get {return data; } }
		
		public MstEnhanceCostDownData	Get( int count )
		{
			// Only an exact count matches; on a miss this logs an error, calls Debug.Break and
			// returns null, so callers must check before reading Raito.
			MstEnhanceCostDownData item = data.Find(( a ) => a.Gradation == count );
			if ( item == null ) {
				UnityEngine.Debug.LogError("MstEnhanceExpData.Get()".F());
				UnityEngine.Debug.Break();
			}
			return item;
		}

		public void	loadJson(Dictionary<string, object> json)
		{			
			// A missing "items" key throws KeyNotFoundException; loading again appends rather than
			// replaces.
			List<object> items = json["items"] as List<object>;
			foreach ( object itemObj in items ) {
				data.Add( new MstEnhanceCostDownData(itemObj as Dictionary<string, object>));
			}
		}
	}
}
