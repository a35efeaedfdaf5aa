using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using pot;

namespace pot {
	/// <summary>
	/// MstSkillActiveTimeのデータ
	/// </summary>
	public class MstSkillActiveTimeData {
		/// <summary>
		/// Scale factor for the helpers; at 1 getDecimal(3) is 3.0 and getInteger(2.9f) truncates
		/// to 2.
		/// </summary>
		const int decimalMultiplyValue = 1;
		SkilActivity type;
		float base_time_s;
		int first_threshold;
		float first_lessen_time_s;
		int second_interval_level;
		float second_lessen_time_s;

		/// <summary>
		/// jsonデータ
		/// </summary>
		/// <param name='json'>
		/// Json.
		/// </param>
		public MstSkillActiveTimeData(Dictionary<string, object> json){
			loadJson (json);
		} 
		public float getDecimal(int num){
			return (float)num / decimalMultiplyValue;
		}
		/// <summary>
		/// 小数の値を少数を含まない値に変換
		/// </summary>
		/// <returns>
		/// The integer.
		/// </returns>
		/// <param name='num'>
		/// Number.
		/// </param>
		public int getInteger(float num){
			return (int)(num * decimalMultiplyValue);
		}
		/// <summary>
		/// スキル有効種類
		/// </summary>
		/// <value>
		/// The type.
		/// </value>
		public SkilActivity Type{
			get{return this.type;}
		}
		/// <summary>
		/// 有効時間
		/// </summary>
		/// <value>
		/// The base time s.
		/// </value>
		public float BaseTimeS{
			get{return this.base_time_s;}
		}
		/// <summary>
		/// レベルしきい値
		/// </summary>
		/// <value>
		/// The first threshold.
		/// </value>
		public int FirstThreshold{
			get{return this.first_threshold;}
		}

		/// <summary>
		/// レベルの最低値
		/// </summary>
		/// <value>
		/// The first lessen level.
		/// </value>
		public int FirstLessenLevel{
			// Always 1; this lower level bound is fixed and not read from the JSON.
			get{return 1;}
		}
		/// <summary>
		/// 有効値削減時間
		/// </summary>
		/// <value>
		/// The first lessen time s.
		/// </value>
		public float FirstLessenTimeS{
			get{return this.first_lessen_time_s;}
		}
		/// <summary>
		/// 終了レベルしきい値
		/// </summary>
		/// <value>
		/// The second threshold.
		/// </value>
		public int SecondThreshold{
			// Always 60; this upper level bound is fixed and not read from the JSON.
			get{return 60;}
		}
		/// <summary>
		/// レベルしきい値刻み値
		/// </summary>
		/// <value>
		/// The second lessen level.
		/// </value>
		public int SecondLessenLevel{
			// Backed by second_interval_level, the level step size, despite the property name.
			get{return this.second_interval_level;}
		}
		/// <summary>
		/// 有効値削減時間
		/// </summary>
		/// <value>
		/// The second lessen time s.
		/// </value>
		public float SecondLessenTimeS{
			get{return this.second_lessen_time_s;}
		}
		#region JSON
		public void loadJson(Dictionary<string, object> json)
		{
			// Type is read into the SkilActivity enum, so the stored value must follow its
			// numbering.
			this.type = JsonValue.get<SkilActivity>(json, "type", this.type);
			this.base_time_s = JsonValue.get<float>(json, "base_time_s", this.base_time_s);
			// Absent keys keep their prior values, 0 on first load.
			this.first_threshold = JsonValue.get<int>(json, "first_threshold", this.first_threshold);
			this.first_lessen_time_s = JsonValue.get<float>(json, "first_lessen_time_s", this.first_lessen_time_s);
			this.second_interval_level = JsonValue.get<int>(json, "second_interval_level", this.second_interval_level);
			this.second_lessen_time_s = JsonValue.get<float>(json, "second_lessen_time_s", this.second_lessen_time_s);
		}

		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			// Written keys and order match loadJson; FirstLessenLevel and SecondThreshold are not
			// written because they are fixed.
			sb.Append(JsonValue.encode("type" ,this.type));sb.Append(",");
			sb.Append(JsonValue.encode("base_time_s" ,this.base_time_s));sb.Append(",");
			sb.Append(JsonValue.encode("first_threshold" ,this.first_threshold));sb.Append(",");
			sb.Append(JsonValue.encode("first_lessen_time_s" ,this.first_lessen_time_s));sb.Append(",");
			sb.Append(JsonValue.encode("second_interval_level" ,this.second_interval_level));sb.Append(",");
			sb.Append(JsonValue.encode("second_lessen_time_s" ,this.second_lessen_time_s));
			sb.Append("}");
			return sb.ToString();
		}

		internal string Json{
			get{ return this.toJson(); }
		}
		#endregion
	}
}
