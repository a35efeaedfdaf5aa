/*
 * Maps an effect id and sub id pair to a resource name. MstEffectData holds one row read from
 * JSON. MstEffectTable loads all rows from a "data" array, looks names up with get, and can print
 * the rows as a {"data":[...]} string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace pot
{
	//---------------------------
	public class MstEffectData
	{
		private int effect_id;
		private int effect_sub;
	
		/** プレハブの名称 */
		private string res_name;
		
		public	MstEffectData(Dictionary<string, object> json)
		{
			loadJson(json);
		}

		public		int		EffectID	{ get { return effect_id;		} }
		public		int		EffectSub	{ get { return effect_sub;		} }
		public		string	ResName		{ get { return res_name;		} }

		public void	loadJson(Dictionary<string, object> json)
		{
			effect_id			= JsonValue.get<int>( json, "effect_id", effect_id );
			effect_sub			= JsonValue.get<int>( json, "effect_sub", effect_sub );
			res_name			= JsonValue.get<string>( json, "res_name", res_name );
		}

		/** コンソール表示用的な */
		public String toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append ("{");
			sb.Append (JsonValue.encode( "effect_id",		effect_id			)); sb.Append(",");
			sb.Append (JsonValue.encode( "effect_sub",		effect_sub			)); sb.Append(",");
			sb.Append (JsonValue.encode( "res_name",		res_name			));
			sb.Append ("}");
			return sb.ToString();
		}

	}

	//---------------------------
	public class MstEffectTable
	{
		private List<MstEffectData> data = new List<MstEffectData>();

		public	MstEffectTable(Dictionary<string, object> json)
		{
			loadJson(json);
		}

		public List<MstEffectData> Data { get {return data; } }
		
		public string get( int effect_id, int effect_sub )
		{
			// When two rows share an id pair, the first row in load order wins.
			MstEffectData _data = data.Find( obj => obj.EffectID==effect_id && obj.EffectSub==effect_sub );
			// A missing pair returns the first row's name instead of failing, while an empty table
			// throws ArgumentOutOfRangeException here.
			if ( _data == null ) { return data[0].ResName; }
			return _data.ResName;
		}

		public void	loadJson(Dictionary<string, object> json)
		{
			// A missing "data" key throws, and each element is cast to a dictionary, so a
			// non-object element throws InvalidCastException; rows are appended, not replaced.
			List<object> list = (List<object>)json[ "data" ];
			foreach (Dictionary<string, object> item in list ) {
				data.Add( new MstEffectData(item));
			}
		}

		/** コンソール表示用的な */
		public String toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append ("{\"data\":[");
			bool br = true;
			foreach ( MstEffectData item in data ) {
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
			foreach ( MstEffectData item in data ) {
                if (!br) { sb.Append(","); }
			    sb.AppendLine( item.toJson() );
				br = false;
			}
			sb.Append ("]");
			sb.Append ("}");
			return sb.ToString();
        }
		public String Json { get { return toJson (); } }

	}
}
