/*
 * Holds one row of the enhancement success master: a unit count and three integer percentages for
 * normal, great and super success. The constructor fills the fields through loadJson, the
 * read-only properties expose them, and toJson writes the same four keys back out as a JSON object
 * string. MstLibraryEnhanceSuccessData builds one instance per entry of its "items" list and looks
 * rows up by UnitCount.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace pot {
	/// <summary>
	/// マスタデータ：強化成功データ：単一
	/// </summary>
	public class MstEnhanceSuccessData {

		////////////////////////////////////////////////////////////	

		/// <summary>
		/// ユニット数 MstEnhanceBattleDataと合わせる
		/// </summary>
		private int unit_count;
		
		/// <summary>
		/// 普通[%]
		/// </summary>
		private int rate_normal;

		/// <summary>
		/// 大成功[%]
		/// </summary>
		private int rate_great;

		/// <summary>
		/// 極大成功[%]
		/// </summary>
		private int rate_super;

		////////////////////////////////////////////////////////////		
		public MstEnhanceSuccessData(Dictionary<string, object> json) {
			this.loadJson(json);
		}


		////////////////////////////////////////////////////////////
		public int UnitCount { get { return this.unit_count; } }
		public int RateNormal { get { return this.rate_normal; } }
		public int RateGreat { get { return this.rate_great; } }
		public int RateSuper { get { return this.rate_super; } }
		////////////////////////////////////////////////////////////	
		public void loadJson(Dictionary<string, object> json) {
			// Each JsonValue.get call receives the field's current value as its third argument; on
			// a freshly constructed instance that value is zero.
			this.unit_count = JsonValue.get<int>(json, "unit_count", this.unit_count);
			this.rate_normal = JsonValue.get<int>(json, "rate_normal", this.rate_normal);
			this.rate_great = JsonValue.get<int>(json, "rate_great", this.rate_great);
			this.rate_super = JsonValue.get<int>(json, "rate_super", this.rate_super);
		}

		////////////////////////////////////////////////////////////		
		public string toJson() {
			StringBuilder sb = new StringBuilder();
			// Keys are written in the same order loadJson reads them, separated by commas with
			// none after the last.
			sb.Append("{");
			sb.Append(JsonValue.encode("unit_count", this.unit_count));
			sb.Append(",");
			sb.Append(JsonValue.encode("rate_normal", this.rate_normal));
			sb.Append(",");
			sb.Append(JsonValue.encode("rate_great", this.rate_great));
			sb.Append(",");
			sb.Append(JsonValue.encode("rate_super", this.rate_super));
			sb.Append("}");
			return sb.ToString();
		}

		////////////////////////////////////////////////////////////	
		internal string Json { get { return this.toJson(); } }

	}
}
