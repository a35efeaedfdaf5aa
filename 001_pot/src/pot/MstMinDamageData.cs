/*
 * Holds one rarity's minimum guaranteed damage as an int. loadJson converts "rarity" to RarityKind
 * and reads "damage" as an int, and toJson writes both back under the same keys.
 * MstLibraryMinDamageData stores these rows and returns the first whose Rarity matches.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace pot {
	/// <summary>
	/// マスタデータ：最低保障ダメージ：単一
	/// </summary>
	public class MstMinDamageData {

		////////////////////////////////////////////////////////////	

		/// <summary>
		/// レアリティ
		/// </summary>
		private RarityKind rarity;
		
		/// <summary>
		/// 最低保障ダメージ
		/// </summary>
		private int damage;


		////////////////////////////////////////////////////////////		
		public MstMinDamageData(Dictionary<string, object> json) {
			this.loadJson(json);
		}


		////////////////////////////////////////////////////////////
		public RarityKind Rarity { get { return this.rarity; } }
		public int Damage { get { return this.damage; } }
		////////////////////////////////////////////////////////////	
		public void loadJson(Dictionary<string, object> json) {
			this.rarity = JsonValue.get<RarityKind>(json, "rarity", this.rarity);
			// Both fields pass their zero start values as the third JsonValue.get argument, and
			// the damage is kept as a plain int with no scaling.
			this.damage = JsonValue.get<int>(json, "damage", this.damage);
		}

		////////////////////////////////////////////////////////////		
		public string toJson() {
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append(JsonValue.encode("rarity", this.rarity));
			sb.Append(",");
			sb.Append(JsonValue.encode("damage", this.damage));
			sb.Append("}");
			return sb.ToString();
		}

		////////////////////////////////////////////////////////////	
		internal string Json { get { return this.toJson(); } }
	}
}
