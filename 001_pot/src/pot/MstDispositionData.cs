/*
 * Holds one attribute's row of affinity multipliers as five floats, read through an indexer keyed
 * by CharaAttributeKind. The JSON stores them as integer percentages, which loadJson divides by
 * 100 and toJson multiplies back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using pot;

namespace pot
{
	[System.Serializable]
	public class MstDispositionData
	{
		private CharaAttributeKind disposition;
		/// <summary>
		/// Slot k-1 belongs to attribute value k, so the five slots cover values 1 to 5. A value
		/// below 1 or above 5 indexes outside the array and throws.
		/// </summary>
		private float[] values = new float[5];

		public MstDispositionData(Dictionary<string,object> json)
		{
			loadJson(json);
		}

		public CharaAttributeKind Disposition
		{
			get{ return disposition; }
		}
		public float[] Values
		{
			get{ return values; }
		}
		public float this[CharaAttributeKind k]
		{
			get{ return values[(int)k-1]; }
			set{ values[(int)k-1] = value; }
		}
	
		
		#region JSON
		//-------------------------------------

		public void loadJson(Dictionary<string,object> json)
		{
			disposition				= (CharaAttributeKind)JsonValue.get(json,"disposition",disposition);
			List<object> json_values = (List<object> )(json["values"]);
			for(int i=0;i<json_values.Count;i++)
			{
				// Each entry must be a boxed long for the unboxing cast to succeed. A stored 80
				// loads as 0.8, and more than five entries run past the array.
				values[i] = (long)json_values[i] / 100f; // 倍率を元に戻す
			}
		}

		public string toJson()
		{
			System.Text.StringBuilder s = new System.Text.StringBuilder();
			s.Append("{");
			s.Append( JsonValue.encode("disposition",disposition));
			s.Append(",");
			s.Append( "\"values\":[");
			// 倍率を整数値に合わせる
			for(int i=0;i<5;i++)
			{
				if(i > 0)
				{
					s.Append(",");
				}
				// Rounds to the nearest percent, so values below 0.005 are lost. 1.5 is written as
				// 150.
				s.AppendFormat("{0}",Mathf.RoundToInt(values[i]*100));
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
