/*
 * Holds one special individual-value bonus row: a condition type and the individual-value total it
 * is tied to. loadJson converts the "type" entry to IndividualsValueType and reads "value" as an
 * int; toJson writes both back under the same keys. MstLibraryIndividualsValueData stores these
 * rows and finds the first one whose Type matches a requested condition.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace pot {
	/// <summary>
	/// 個体値特殊ボーナス
	/// </summary>
	public class MstIndividualsValueData {

		////////////////////////////////////////////////////////////	

		/// <summary>
		/// 条件ID
		/// </summary>
		private IndividualsValueType type;
		
		/// <summary>
		/// 合計値となる個体値
		/// </summary>
		private int value;


		////////////////////////////////////////////////////////////		
		public MstIndividualsValueData(Dictionary<string, object> json) {
			this.loadJson(json);
		}


		////////////////////////////////////////////////////////////
		public IndividualsValueType Type { get { return this.type; } }
		public int Value { get { return this.value; } }
		////////////////////////////////////////////////////////////	
		public void loadJson(Dictionary<string, object> json) {
			// Both fields start at their zero values, which are passed as the third JsonValue.get
			// argument on construction.
			this.type = JsonValue.get<IndividualsValueType>(json, "type", this.type);
			this.value = JsonValue.get<int>(json, "value", this.value);
		}
		////////////////////////////////////////////////////////////		
		public string toJson() {
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append(JsonValue.encode("type", this.type));
			sb.Append(",");
			sb.Append(JsonValue.encode("value", this.value));
			sb.Append("}");
			return sb.ToString();
		}
		////////////////////////////////////////////////////////////	
		internal string Json { get { return this.toJson(); } }
	}
}
