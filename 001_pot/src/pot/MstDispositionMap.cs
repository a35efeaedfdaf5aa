/*
 * Holds the attribute-affinity table as a list of rows. this[k1, k2] picks row k1-1 and then slot
 * k2-1 of that row, and it is the only lookup here that tolerates _none_.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using pot;

namespace pot
{
	/// <summary>
	/// 属性相性
	/// </summary>
	[System.Serializable]
	public class MstDispositionMap
	{
		private List<MstDispositionData> data = new List<MstDispositionData>();

		public MstDispositionMap(Dictionary<string,object> json)
		{
			loadJson(json);
		}

		public List<MstDispositionData> Data { get{ return data; } }
		public MstDispositionData this[CharaAttributeKind k]
		{
			// Rows are found by list position, not by their Disposition field, so the JSON data
			// array must list them in attribute order starting at value 1.
			get{ return data[(int)k-1]; }
		}
	
		public float this[CharaAttributeKind k1,CharaAttributeKind k2]
		{
			get
			{
				// If either side is _none_ the result is 0 and nothing is indexed. Otherwise
				// attribute values 2 and 1 read data[1], slot 0.
				if(k1 == CharaAttributeKind._none_ 
				|| k2 == CharaAttributeKind._none_)
				{
					return 0.0f;
				}
				return this[k1][k2];
			}
		}

		public float getValue(CharaAttributeKind k1,CharaAttributeKind k2)
		{
			return this[k1,k2];
		}

		#region JSON
		//-------------------------------------
		
		public void loadJson(Dictionary<string,object> json)
		{
			List<object> json_itr = (List<object> )(json["data"]);
			foreach(Dictionary<string,object> j in json_itr)
			{
				data.Add(new MstDispositionData(j));
			}
		}

		public string toJson()
		{
			System.Text.StringBuilder s = new System.Text.StringBuilder();
			s.Append("{");

			s.Append("\"data\":[");
			bool f=true;
			foreach(MstDispositionData d in data)
			{
				if(!f)
				{
					s.Append(",");
				}
				// AppendLine puts a newline after each row, which is only whitespace between JSON
				// tokens.
				s.AppendLine( d.toJson());
				f=false;
			}	
			s.Append("]");
			
			s.Append("}");
			
			return s.ToString();
		}

		public string Json
		{
			get{ return toJson(); }
		}
		#endregion
	}
}
