/*
 * Looks up a base coin value by EnhanceCoinCoefficientKind. Each row holds a kind and a float
 * base_coin read from JSON. The library loads rows from an "items" array, and Get returns the
 * first row with the requested kind.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace pot
{
	//---------------------------
	public class MstEnhanceCoinCoefficientData
	{
		private EnhanceCoinCoefficientKind kind;
		private float base_coin;


		//---------------------------
		public	MstEnhanceCoinCoefficientData(Dictionary<string, object> json)
		{
			loadJson(json);
		}
		//---------------------------
		public EnhanceCoinCoefficientKind	Kind		{ get { return kind;	} }
		public float	BaseCoin		{ get { return base_coin; } }

		public void	loadJson(Dictionary<string, object> json)
		{
			// Both reads pass the field's current value as the third argument, which is zero on a
			// new row.
			kind		= JsonValue.get<EnhanceCoinCoefficientKind>( json, "kind",	kind );
			base_coin	= JsonValue.get<float>( json, "base_coin",	base_coin );
		}
		/** コンソール表示用的な */
		public String toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append ("{");
			sb.Append (JsonValue.encode( "kind",		kind	)); sb.Append(",");
			sb.Append (JsonValue.encode( "base_coin",	base_coin ));
			sb.Append ("}");
			return sb.ToString();
		}
		internal	String Json { get { return toJson (); } }

	}

	//---------------------------
	public class MstLibraryEnhanceCoinCoefficientData
	{
		private List<MstEnhanceCoinCoefficientData>			data = new List<MstEnhanceCoinCoefficientData>();

		public	MstLibraryEnhanceCoinCoefficientData(Dictionary<string, object> json)
		{
			loadJson(json);
		}

		public List<MstEnhanceCoinCoefficientData> Data { get {return data; } }
		
		public MstEnhanceCoinCoefficientData	Get( EnhanceCoinCoefficientKind kind )
		{
			// On a miss this logs an error, calls Debug.Break, which pauses the editor, and still
			// returns null, so callers must check the result.
			MstEnhanceCoinCoefficientData item = data.Find(( a ) => a.Kind == kind );
			if ( item == null ) {
				UnityEngine.Debug.LogError("MstEnhanceExpData.Get()".F());
				UnityEngine.Debug.Break();
			}
			return item;
		}

		public void	loadJson(Dictionary<string, object> json)
		{
			// A missing "items" key throws KeyNotFoundException; rows are appended in array order.
			List<object> items = json["items"] as List<object>;
			foreach ( object itemObj in items ) {
				data.Add( new MstEnhanceCoinCoefficientData(itemObj as Dictionary<string, object>));
			}
		}
	}

}
