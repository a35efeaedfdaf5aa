using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using pot;

namespace pot {
	/// <summary>
	/// MstPowerItemのデータ
	/// </summary>
	public class MstPowerItemData {
		/// <summary>
		/// Same scale as the move-speed table; at 1 the two helpers only convert type, getInteger
		/// truncating toward zero.
		/// </summary>
		const int decimalMultiplyValue = 1;
		PowerItemType type;
		float effect_value;

		/// <summary>
		/// jsonデータ
		/// </summary>
		/// <param name='json'>
		/// Json.
		/// </param>
		public MstPowerItemData(Dictionary<string, object> json){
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
		public PowerItemType Type{
			get{return this.type;}
		}
		/// <summary>
		/// アイテム効果値
		/// </summary>
		/// <value>
		/// The effect value.
		/// </value>
		public float EffectValue{
			get{return this.effect_value;}
		}
		#region JSON
		public void loadJson(Dictionary<string, object> json)
		{
			// The type is read straight into the PowerItemType enum, so the JSON value must match
			// that enum's numbering.
			this.type = JsonValue.get<PowerItemType>(json, "type", this.type);
			this.effect_value = JsonValue.get<float>(json, "effect_value", this.effect_value);
		}

		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			// Keys written here must match those read in loadJson so that written JSON loads back
			// to the same values.
			sb.Append(JsonValue.encode("type" ,this.type));sb.Append(",");
			sb.Append(JsonValue.encode("effect_value" ,this.effect_value));
			sb.Append("}");
			return sb.ToString();
		}

		internal string Json{
			get{ return this.toJson(); }
		}
		#endregion
	}
}
