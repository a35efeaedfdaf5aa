/*
 * Describes one map special effect: its ID and memo, the skill type it triggers, the attributes it
 * targets as flags, where it can be used, a set of stat values, how long it lasts, two linked
 * effect IDs and a sound effect ID. loadJson stores every number as read. The getters for damage,
 * recovery, attack, attack speed, both defences and range divide by 100 on the way out, while
 * toJson writes the raw stored numbers. MstLibraryMapSpecialEffect keeps these rows and looks them
 * up by Id, optionally combined with a TargetAttribute flag test.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace pot {
	public class MstMapSpecialEffect {

		////////////////////////////////////////////////////////////

		/// <summary>
		/// アイテムごとにユニークな値
		/// </summary>
		int id = 0;

		/// <summary>
		/// メモ
		/// </summary>
		string memo;

		/// <summary>
		/// skill_type_id(mst_skill_type) ※特殊効果のItemが発動するエフェクトの種類
		/// </summary>
		SkillType skill_type;

		/// <summary>
		/// 対象属性（TargetAttributeのフラグ値）
		/// </summary>
		int target_attribute;

		/// <summary>
		/// 使用場所
		/// </summary>
		PlaceType place_type;

		/// <summary>
		/// ダメージ：0〜
		/// </summary>
		float damage;

		/// <summary>
		/// 回復：0〜
		/// </summary>
		float recovery;

		/// <summary>
		/// 攻撃力：0〜
		/// </summary>
		float attack;

		/// <summary>
		/// 攻撃速度：0〜
		/// </summary>
		float attack_speed;

		/// <summary>
		/// 防御力
		/// </summary>
		float defence;

		/// <summary>
		/// 魔法防御力
		/// </summary>
		float magic_defence;

		/// <summary>
		/// 範囲：0～
		/// </summary>
		float range;

		/// <summary>
		/// 効果状態が維持される時間
		/// </summary>
		float effect_time;

		/// <summary>
		///常時表示エフェクトID mst_effectsの関連付け
		/// </summary>
		int always_effect_id;

		/// <summary>
		///発動してる時のエフェクトID：mst_clearing_effectsの関連付け
		/// </summary>
		int active_effect_id;

		/// <summary>
		/// SE管理：5桁
		/// </summary>
		string active_se_id;

		////////////////////////////////////////////////////////////		
		public MstMapSpecialEffect(Dictionary<string, object> json) {
			this.loadJson(json);
		}


		////////////////////////////////////////////////////////////
		public int Id { get { return this.id; } }
		public string Memo { get { return this.memo; } }
		public SkillType SkillType { get { return this.skill_type; } }
		/// <summary>
		/// Stored as a plain int and cast to TargetAttribute on every read, so combined flag bits
		/// from the master come through unchanged as one enum value.
		/// </summary>
		public TargetAttribute TargetAttribute { get { return (TargetAttribute)this.target_attribute; } }
		public PlaceType PlaceType { get { return place_type; } }
		/// <summary>
		/// Scales the stored value by 1/100, e.g. a stored 150 gives 1.5 and 25 gives 0.25; the
		/// zero branch returns the same 0 the division would. Recovery, Attack, AttackSpeed,
		/// Defence, MagicDefence and Range below scale the same way.
		/// </summary>
		public float Damage { get { return this.damage == 0 ? 0 : this.damage / 100; } }
		public float Recovery { get { return this.recovery == 0 ? 0 : this.recovery / 100; } }
		public float Attack { get { return this.attack == 0 ? 0 : this.attack / 100; } }
		public float AttackSpeed { get { return this.attack_speed == 0 ? 0 : this.attack_speed / 100; } }
		public float Defence { get { return this.defence == 0 ? 0 : this.defence / 100; } }
		public float MagicDefence { get { return this.magic_defence == 0 ? 0 : this.magic_defence / 100; } }
		public float Range { get { return this.range == 0 ? 0 : this.range / 100; } }
		/// <summary>
		/// Not scaled: the effect duration is returned exactly as read.
		/// </summary>
		public float EffectTime { get { return this.effect_time; } }
		public int AlwaysEffectId { get { return this.always_effect_id; } }
		public int ActiveEffectId { get { return this.active_effect_id; } }
		public string ActiveSeId { get { return this.active_se_id; } }
		/// <summary>
		/// Fixed at 1 for every row; no field or JSON key feeds it.
		/// </summary>
		public int Gradation { get { return 1; } }
		/// <summary>
		/// Fixed at 50 for every row and, unlike the scaled getters, not divided by 100.
		/// </summary>
		public float Raito { get { return 50; } }

		////////////////////////////////////////////////////////////	
		public void loadJson(Dictionary<string, object> json) {
			this.id = JsonValue.get<int>(json, "id", this.id);
			this.memo = JsonValue.get<string>(json, "memo", this.memo);
			this.skill_type = JsonValue.get<SkillType>(json, "skill_type", this.skill_type);
			// Read as an int so any combination of flag bits can be stored; the TargetAttribute
			// getter converts it.
			this.target_attribute = JsonValue.get<int>(json, "target_attribute", this.target_attribute);
			this.place_type = JsonValue.get<PlaceType>(json, "place_type", this.place_type);
			// Stat values are kept exactly as in the master data; loadJson does no division, and
			// toJson writes these same raw fields back rather than the scaled getter values.
			this.damage = JsonValue.get<float>(json, "damage", this.damage);
			this.recovery = JsonValue.get<float>(json, "recovery", this.recovery);
			this.attack = JsonValue.get<float>(json, "attack", this.attack);
			this.attack_speed = JsonValue.get<float>(json, "attack_speed", this.attack_speed);
			this.defence = JsonValue.get<float>(json, "defence", this.defence);
			this.magic_defence = JsonValue.get<float>(json, "magic_defence", this.magic_defence);
			this.range = JsonValue.get<float>(json, "range", this.range);
			this.effect_time = JsonValue.get<float>(json, "effect_time", this.effect_time);
			this.always_effect_id = JsonValue.get<int>(json, "always_effect_id", this.always_effect_id);
			this.active_effect_id = JsonValue.get<int>(json, "active_effect_id", this.active_effect_id);
			// Kept as a string, so a five-digit ID with leading zeros keeps its exact text.
			this.active_se_id = JsonValue.get<string>(json, "active_se_id", this.active_se_id);
		}

		////////////////////////////////////////////////////////////		
		public string toJson() {
			StringBuilder sb = new StringBuilder();
			// Sixteen pairs are written in loadJson's key order, comma-separated inside one
			// object; Gradation and Raito are not written because they are constants.
			sb.Append("{");
			sb.Append(JsonValue.encode("id", this.id));
			sb.Append(",");
			sb.Append(JsonValue.encode("memo", this.memo));
			sb.Append(",");
			sb.Append(JsonValue.encode("skill_type", this.skill_type));
			sb.Append(",");
			sb.Append(JsonValue.encode("target_attribute", this.target_attribute));
			sb.Append(",");
			sb.Append(JsonValue.encode("place_type", this.place_type));
			sb.Append(",");
			// Raw stored damage, not the value the Damage getter returns after dividing by 100,
			// e.g. a stored 150 is written as 150.
			sb.Append(JsonValue.encode("damage", this.damage));
			sb.Append(",");
			sb.Append(JsonValue.encode("recovery", this.recovery));
			sb.Append(",");
			sb.Append(JsonValue.encode("attack", this.attack));
			sb.Append(",");
			sb.Append(JsonValue.encode("attack_speed", this.attack_speed));
			sb.Append(",");
			sb.Append(JsonValue.encode("defence", this.defence));
			sb.Append(",");
			sb.Append(JsonValue.encode("magic_defence", this.magic_defence));
			sb.Append(",");
			sb.Append(JsonValue.encode("range", this.range));
			sb.Append(",");
			sb.Append(JsonValue.encode("effect_time", this.effect_time));
			sb.Append(",");
			sb.Append(JsonValue.encode("always_effect_id", this.always_effect_id));
			sb.Append(",");
			sb.Append(JsonValue.encode("active_effect_id", this.active_effect_id));
			sb.Append(",");
			sb.Append(JsonValue.encode("active_se_id", this.active_se_id));
			sb.Append("}");
			return sb.ToString();
		}

		////////////////////////////////////////////////////////////	
		internal string Json { get { return this.toJson(); } }
	}
}
