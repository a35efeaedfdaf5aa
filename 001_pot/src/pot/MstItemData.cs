/*
 * Describes one item's effect settings: its kind, target, effect duration in seconds, linked skill
 * and effect IDs and the sound effect played on use. loadJson reads each field from a parsed JSON
 * dictionary using the same key names that toJson writes. MstLibraryItemData keeps these rows and
 * returns the first whose Kind matches.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace pot {
	/// <summary>
	/// One instance per entry of the "data" list handed to MstLibraryItemData.loadJson; Kind is the
	/// key that class searches by.
	/// </summary>
	public class MstItemData {

		////////////////////////////////////////////////////////////

		/// <summary>
		/// 種別
		/// </summary>
		ItemKind kind;

		/// <summary>
		/// タグ
		/// </summary>
		ItemTarget target;

		/// <summary>
		/// 効果終了までの時間(stamina_max の場合 null）秒
		/// </summary>
		float effect_time = 0;

		/// <summary>
		/// 保有する効果ID(mst_effectsテーブルへ）
		/// </summary>
		int skill_id = 0;

		/// <summary>
		/// 効果ID
		/// </summary>
		int effect_id = 0;

		/// <summary>
		/// アイテム発動時のSE ID
		/// </summary>
		string se_id = null;
		////////////////////////////////////////////////////////////		
		public MstItemData(Dictionary<string, object> json) {
			this.loadJson(json);
		}


		////////////////////////////////////////////////////////////
		public ItemKind Kind { get { return this.kind; } }
		public ItemTarget Target { get { return this.target; } }
		/// <summary>
		/// For stamina_max rows the source value is null per the field comment; the field starts at
		/// 0, and that 0 is what loadJson passes as the third argument.
		/// </summary>
		public float EffectTime { get { return this.effect_time; } }
		public int SkillId { get { return this.skill_id; } }
		public int EffectId { get { return this.effect_id; } }
		public string SeId { get { return this.se_id; } }

		////////////////////////////////////////////////////////////	
		public void loadJson(Dictionary<string, object> json) {
			this.kind = JsonValue.get<ItemKind>(json, "kind", this.kind);
			this.target = JsonValue.get<ItemTarget>(json, "target", this.target);
			this.effect_time = JsonValue.get<float>(json, "effect_time", this.effect_time);
			this.skill_id = JsonValue.get<int>(json, "skill_id", this.skill_id);
			this.effect_id = JsonValue.get<int>(json, "effect_id", this.effect_id);
			this.se_id = JsonValue.get<string>(json, "se_id", this.se_id);
		}

		////////////////////////////////////////////////////////////		
		public string toJson() {
			StringBuilder sb = new StringBuilder();

			// Six pairs are written in loadJson's key order, comma-separated inside one pair of
			// braces.
			sb.Append("{");
			sb.Append(JsonValue.encode("kind", this.kind));
			sb.Append(",");
			sb.Append(JsonValue.encode("target", this.target));
			sb.Append(",");
			sb.Append(JsonValue.encode("effect_time", this.effect_time));
			sb.Append(",");
			sb.Append(JsonValue.encode("skill_id", this.skill_id));
			sb.Append(",");
			sb.Append(JsonValue.encode("effect_id", this.effect_id));
			sb.Append(",");
			sb.Append(JsonValue.encode("se_id", this.se_id));

			sb.Append("}");
			return sb.ToString();
		}
		////////////////////////////////////////////////////////////	
		public string Json { get { return this.toJson(); } }
	}
}
