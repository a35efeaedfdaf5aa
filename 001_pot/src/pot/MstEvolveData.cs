/*
 * Holds one evolution pairing: the character ID an evolution starts from and the character ID it
 * yields. loadJson reads both IDs from a parsed JSON dictionary, the properties expose them
 * read-only, and toJson writes them back as a two-key JSON object. MstLibraryEvolveData keeps a
 * list of these and finds a row by BaseId.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace pot {
	/// <summary>
	/// マスタデータ：進化情報：単一
	/// </summary>
	public class MstEvolveData {

		////////////////////////////////////////////////////////////	

		/// <summary>
		/// ベースとなるキャラクターID
		/// </summary>
		private int base_id;
		
		/// <summary>
		/// 進化後のキャラクターID
		/// </summary>
		private int evolve_id;


		////////////////////////////////////////////////////////////		
		public MstEvolveData(Dictionary<string, object> json) {
			this.loadJson(json);
		}


		////////////////////////////////////////////////////////////
		public int BaseId { get { return this.base_id; } }
		public int EvolveId { get { return this.evolve_id; } }
		////////////////////////////////////////////////////////////	
		public void loadJson(Dictionary<string, object> json) {
			// Both fields pass their current value, zero on construction, as the third
			// JsonValue.get argument.
			this.base_id = JsonValue.get<int>(json, "base_id", this.base_id);
			this.evolve_id = JsonValue.get<int>(json, "evolve_id", this.evolve_id);
		}

		////////////////////////////////////////////////////////////		
		public string toJson() {
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append(JsonValue.encode("base_id", this.base_id));
			sb.Append(",");
			sb.Append(JsonValue.encode("evolve_id", this.evolve_id));
			sb.Append("}");
			return sb.ToString();
		}

		////////////////////////////////////////////////////////////	
		internal string Json { get { return this.toJson(); } }
	}
}
