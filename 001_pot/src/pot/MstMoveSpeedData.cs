using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using pot;

namespace pot {
	/// <summary>
	/// MstMoveSpeedのデータ
	/// </summary>
	public class MstMoveSpeedData {
		/// <summary>
		/// Scale between stored integers and floats; at 1, getDecimal(5) is 5.0 and
		/// getInteger(2.7f) truncates to 2.
		/// </summary>
		const int decimalMultiplyValue = 1;
		int type;
		float speed;

		/// <summary>
		/// jsonデータ
		/// </summary>
		/// <param name='json'>
		/// Json.
		/// </param>
		public MstMoveSpeedData(Dictionary<string, object> json){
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
		/// タイプ
		/// </summary>
		/// <value>
		/// The type.
		/// </value>
		public int Type{
			get{return this.type;}
		}
		/// <summary>
		/// 移動速度
		/// </summary>
		/// <value>
		/// The speed.
		/// </value>
		public float Speed{
			get{return this.speed;}
		}
		#region JSON
		public void loadJson(Dictionary<string, object> json)
		{
			// A key absent from the JSON leaves the field at its current value, so calling
			// loadJson again only overwrites keys that are present.
			this.type = JsonValue.get<int>(json, "type", this.type);
			this.speed = JsonValue.get<float>(json, "speed", this.speed);
		}

		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			// Field order here sets the key order of the written JSON; the separator comma must
			// stay between the two entries only.
			sb.Append(JsonValue.encode("type" ,this.type));sb.Append(",");
			sb.Append(JsonValue.encode("speed" ,this.speed));
			sb.Append("}");
			return sb.ToString();
		}

		internal string Json{
			get{ return this.toJson(); }
		}
		#endregion
	}
}
