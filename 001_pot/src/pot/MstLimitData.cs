/*
 * Holds one limit setting: which limit it is and its numeric cap. loadJson converts "type" to
 * LimitType and reads "limit_value" as an int, and toJson writes both back under the same keys.
 * MstLibraryLimitData keeps these rows and returns the first whose Type matches.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace pot {
	/// <summary>
	/// マスタデータ：制限管理：単一
	/// </summary>
	public class MstLimitData {

		////////////////////////////////////////////////////////////	

		/// <summary>
		/// 制限タイプ
		/// </summary>
		private LimitType type;
		
		/// <summary>
		/// 制限値
		/// </summary>
		private int limit_value;


		////////////////////////////////////////////////////////////		
		public MstLimitData(Dictionary<string, object> json) {
			this.loadJson(json);
		}


		////////////////////////////////////////////////////////////
		public LimitType Type { get { return this.type; } }
		public int LimitValue { get { return this.limit_value; } }
		////////////////////////////////////////////////////////////	
		public void loadJson(Dictionary<string, object> json) {
			// Both fields start at their zero values, which are passed as the third JsonValue.get
			// argument when the constructor calls this.
			this.type = JsonValue.get<LimitType>(json, "type", this.type);
			this.limit_value = JsonValue.get<int>(json, "limit_value", this.limit_value);
		}

		////////////////////////////////////////////////////////////		
		public string toJson() {
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append(JsonValue.encode("type", this.type));
			sb.Append(",");
			sb.Append(JsonValue.encode("limit_value", this.limit_value));
			sb.Append("}");
			return sb.ToString();
		}
		////////////////////////////////////////////////////////////	
		internal string Json { get { return this.toJson(); } }
	}
}
