/*
 * Holds one level threshold: a level number and the experience it requires. loadJson reads both as
 * ints from a parsed JSON dictionary and toJson writes them back under the same keys.
 * MstLevelupTable keeps these rows in source order and compares Exp against an experience total to
 * pick the current and next level.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace pot {
	/// <summary>
	/// レベルアップデータ：単一
	/// </summary>
	public class MstLevelupData {

		////////////////////////////////////////////////////////////	

		/// <summary>
		/// レベル
		/// </summary>
		private int level;

		/// <summary>
		/// 必要経験値
		/// </summary>
		private int exp;


		////////////////////////////////////////////////////////////		
		public MstLevelupData(Dictionary<string, object> json) {
			this.loadJson(json);
		}


		////////////////////////////////////////////////////////////
		public int Level { get { return this.level; } }
		/// <summary>
		/// MstLevelupTable compares this with a strict greater-than, so an experience total exactly
		/// equal to it counts as having reached the level.
		/// </summary>
		public int Exp { get { return this.exp; } }

		////////////////////////////////////////////////////////////	
		public void loadJson(Dictionary<string, object> json) {
			this.level = JsonValue.get<int>(json, "level", this.level);
			this.exp = JsonValue.get<int>(json, "exp", this.exp);
		}

		////////////////////////////////////////////////////////////		
		public string toJson() {
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append(JsonValue.encode("level", this.level));
			sb.Append(",");
			sb.Append(JsonValue.encode("exp", this.exp));
			sb.Append("}");
			return sb.ToString();
		}
		////////////////////////////////////////////////////////////	
		public string Json { get { return this.toJson(); } }
	}
}
