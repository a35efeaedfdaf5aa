/*
 * Holds skill master records read from JSON and writes them back as JSON text. MstLibrarySkillData
 * takes a dictionary whose "data" list it turns into one MstSkillData per element, and its indexer
 * finds a skill by skill_id. Many skill values are stored as integers scaled by 100 and exposed
 * both raw and as floats divided back down, while the herald wait is divided by 1000. The
 * library's toJson joins each skill's own toJson output into one "data" array.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MiniJSON;

namespace pot {
	// スキル情報
	public class MstSkillData {
		/// <summary>
		/// Divisor for values stored as hundredths: an attack of 150 is read as 1.5 by FloatAttack.
		/// </summary>
		private const float Percentage = 100.0f;  //ファイル保存用小数値に_100fを掛ける。 

		private int             skill_id;           // スキルID
		private string          skill_name;         // 名称
		private int             action_id;
		private SkillType       type;               // スキル種別
		private SkilActivity    activity;           // 持続型
		private string          skill_log;          // スキル名
		private string          description;        // 説明文
		private SkillTarget     target;             // 対象部位
		private SkillAttributeTarget attribute_target; // 属性対象
		private PlaceType       target_place;       // 対象配置種別
		private int             range;              // 対象範囲
		private int             usages;             // 使用回数
		private int             conditions;         // 発動条件
		private int             attack;             // 攻撃倍率_100f
		private int             recovery;           // 回復倍率_100f
		private int             move_speed;         // 移動速度_100f
		private int             attack_speed;       // 攻撃速度_100f
		private int             defense;            // 防御力_100f
		private int             magic_defense;      // 魔法防御力_100f
		private int             firing_range;       // 射程距離_100f
		private int             cost;               // コスト
		private int             effect_time;        // 発動時間
		private int             herald_effect_id;   // 前兆エフェクトid
		private string          herald_se;          // 前兆se
		/// <summary>
		/// Kept as a float, unlike the other stored fields, and read with a float fallback.
		/// </summary>
		private float           herald_wait;        // 前兆時間
		private int             ball_effect_id;     // 玉エフェクトid
		private string          ball_se;            // 玉se
		private int             hit_effect_id;      // 着弾エフェクトid
		private string          se;					// 着弾音
		
		// デフォルトコンストラクタ
		public MstSkillData(Dictionary<string, object> json) {
			// All fields start at their type defaults and are overwritten only for keys present in
			// the dictionary.
			loadJson(json);
		}

		public int SkillID { get { return skill_id; } }
		public string SkillName { get { return skill_name; } }

		public int ActionId { get { return action_id; } }

		public SkillType Type { get { return type; } }

		public SkilActivity Activity { get { return activity; } }

		public string SkillLog { get { return skill_log; } }

		public string Description { get { return description; } }

		public SkillTarget Target { get { return target; } }

		public SkillAttributeTarget AttributeTarget { get { return attribute_target; } }

		public PlaceType TargetPlace { get { return target_place; } }

		/// <summary>
		/// Range is scaled like the Float properties, so a stored 250 becomes 2.5. FiringRange
		/// below stays raw, and FloatFiringRange gives its scaled form.
		/// </summary>
		public float Range { get { return (float)range / MstSkillData.Percentage; } }

		public int Usages { get { return usages; } }

		public int Conditions { get { return conditions; } }

		public int Attack { get { return attack; } }

		public int Recovery { get { return recovery; } }

		public int MoveSpeed { get { return move_speed; } }

		public int AttackSpeed { get { return attack_speed; } }

		public int Defense { get { return defense; } }

		public int MagicDefense { get { return magic_defense; } }

		public int FiringRange { get { return firing_range; } }

		public int Cost { get { return cost; } }

		public int EffectTime { get { return effect_time; } }

		public int HeraldEffectId { get { return herald_effect_id; } }

		public string HeraldSe { get { return herald_se; } }

		/// <summary>
		/// Converts the stored wait from thousandths, e.g. 500 becomes 0.5.
		/// </summary>
		public float HeraldWait { get { return (float)herald_wait / 1000.0f; } }

		public int BallEffectId { get { return ball_effect_id; } }

		public string BallSe { get { return ball_se; } }

		public int HitEffectID { get { return hit_effect_id; } }

		public string Se { get { return se; } }

		/// <summary>
		/// The Float properties divide the raw integers by Percentage, e.g. a move_speed of 80
		/// gives 0.8 and a defense of 120 gives 1.2.
		/// </summary>
		public float FloatAttack { get { return (float)attack / MstSkillData.Percentage; } }

		public float FloatRecovery { get { return (float)recovery / MstSkillData.Percentage; } }

		public float FloatMoveSpeed { get { return (float)move_speed / MstSkillData.Percentage; } }

		public float FloatAttackSpeed { get { return (float)attack_speed / MstSkillData.Percentage; } }

		public float FloatDefense { get { return (float)defense / MstSkillData.Percentage; } }

		public float FloatMagicDefense { get { return (float)magic_defense / MstSkillData.Percentage; } }

		public float FloatFiringRange { get { return (float)firing_range / MstSkillData.Percentage; } }

		public float FloatEffectTime { get { return (float)effect_time; } }	//効果時間は100fを掛けずそのまま使用

		/// <summary>
		/// Each key passes the field's current value as fallback, so missing keys keep the
		/// defaults; enum fields are read with their enum type as the type argument.
		/// </summary>
		public void loadJson(Dictionary<string, object> json) {
			skill_id = JsonValue.get<int>(json, "skill_id", skill_id);
			skill_name = JsonValue.get<string>(json, "skill_name", skill_name);
			action_id = JsonValue.get<int>(json, "action_id", action_id);
			type = JsonValue.get<SkillType>(json, "type", type);
			activity = JsonValue.get<SkilActivity>(json, "activity", activity);
			skill_log = JsonValue.get<string>(json, "skill_log", skill_log);
			description = JsonValue.get<string>(json, "description", description);
			target = JsonValue.get<SkillTarget>(json, "target", target);
			attribute_target = JsonValue.get<SkillAttributeTarget>(json, "attribute_target", attribute_target);
			target_place = JsonValue.get<PlaceType>(json, "target_place", target_place);
			range = JsonValue.get<int>(json, "range", range);
			usages = JsonValue.get<int>(json, "usages", usages);
			conditions = JsonValue.get<int>(json, "conditions", conditions);
			attack = JsonValue.get<int>(json, "attack", attack);
			recovery = JsonValue.get<int>(json, "recovery", recovery);
			move_speed = JsonValue.get<int>(json, "move_speed", move_speed);
			attack_speed = JsonValue.get<int>(json, "attack_speed", attack_speed);
			defense = JsonValue.get<int>(json, "defense", defense);
			magic_defense = JsonValue.get<int>(json, "magic_defense", magic_defense);
			firing_range = JsonValue.get<int>(json, "firing_range", firing_range);
			cost = JsonValue.get<int>(json, "cost", cost);
			effect_time = JsonValue.get<int>(json, "effect_time", effect_time);
			herald_effect_id = JsonValue.get<int>(json, "herald_effect_id", herald_effect_id);
			herald_se = JsonValue.get<string>(json, "herald_se", herald_se);
			herald_wait = JsonValue.get<float>(json, "herald_wait", herald_wait);
			ball_effect_id = JsonValue.get<int>(json, "ball_effect_id", ball_effect_id);
			ball_se = JsonValue.get<string>(json, "ball_se", ball_se);
			hit_effect_id = JsonValue.get<int>(json, "hit_effect_id", hit_effect_id);
			se = JsonValue.get<string>(json, "se", se);
		}

		/// <summary>
		/// Writes keys in this order and always adds "special" with the value 0, which has no field
		/// and is not read back by loadJson.
		/// </summary>
		public string toJson() {
			StringBuilder sb = new StringBuilder();

			sb.Append("{");
			sb.Append(JsonValue.encode("skill_id", skill_id));
			sb.Append(",");
			sb.Append(JsonValue.encode("skill_name", skill_name));
			sb.Append(",");
			sb.Append(JsonValue.encode("action_id", action_id));
			sb.Append(",");
			sb.Append(JsonValue.encode("type", type));
			sb.Append(",");
			sb.Append(JsonValue.encode("activity", activity));
			sb.Append(",");
			sb.Append(JsonValue.encode("skill_log", skill_log));
			sb.Append(",");
			sb.Append(JsonValue.encode("description", description));
			sb.Append(",");
			sb.Append(JsonValue.encode("target", target));
			sb.Append(",");
			sb.Append(JsonValue.encode("attribute_target", attribute_target));
			sb.Append(",");
			sb.Append(JsonValue.encode("target_place", target_place));
			sb.Append(",");
			sb.Append(JsonValue.encode("range", range));
			sb.Append(",");
			sb.Append(JsonValue.encode("usages", usages));
			sb.Append(",");
			sb.Append(JsonValue.encode("conditions", conditions));
			sb.Append(",");
			sb.Append(JsonValue.encode("attack", attack));
			sb.Append(",");
			sb.Append(JsonValue.encode("recovery", recovery));
			sb.Append(",");
			sb.Append(JsonValue.encode("move_speed", move_speed));
			sb.Append(",");
			sb.Append(JsonValue.encode("attack_speed", attack_speed));
			sb.Append(",");
			sb.Append(JsonValue.encode("defense", defense));
			sb.Append(",");
			sb.Append(JsonValue.encode("magic_defense", magic_defense));
			sb.Append(",");
			sb.Append(JsonValue.encode("firing_range", firing_range));
			sb.Append(",");
			sb.Append(JsonValue.encode("cost", cost));
			sb.Append(",");
			sb.Append(JsonValue.encode("effect_time", effect_time));
			sb.Append(",");
			sb.Append(JsonValue.encode("herald_effect_id", herald_effect_id));
			sb.Append(",");
			sb.Append(JsonValue.encode("herald_se", herald_se));
			sb.Append(",");
			sb.Append(JsonValue.encode("herald_wait", herald_wait));
			sb.Append(",");
			sb.Append(JsonValue.encode("ball_effect_id", ball_effect_id));
			sb.Append(",");
			sb.Append(JsonValue.encode("ball_se", ball_se));
			sb.Append(",");
			sb.Append(JsonValue.encode("hit_effect_id", hit_effect_id));
			sb.Append(",");
			sb.Append(JsonValue.encode("special", 0));
			sb.Append(",");
			sb.Append(JsonValue.encode("se", se));
			sb.Append("}");

			return sb.ToString();
		}

		public string Json {
			get {
				return toJson();
			}
		}
	}

	// スキル情報
	public class MstLibrarySkillData {
		private List<MstSkillData>      data = new List<MstSkillData>();

		// デフォルトコンストラクタ
		public MstLibrarySkillData(Dictionary<string, object> json) {
			loadJson(json);
		}

		public List<MstSkillData> Data { get { return data; } }

		/// <summary>
		/// Linear search by SkillID; returns null when no skill has the ID, and the first match
		/// when IDs repeat.
		/// </summary>
		public MstSkillData this[int skill_id] {
			get{ return data.Find (obj => { return obj.SkillID == skill_id; }); }
		}

		/// <summary>
		/// The "data" key must exist and hold a list of dictionaries, or the indexer or cast
		/// throws. Skills are appended, so calling again adds to the existing list.
		/// </summary>
		public void loadJson(Dictionary<string, object> json) {
			var _data = (List<object>)json["data"];
		
			foreach (Dictionary<string, object> _d in _data) {
				data.Add (new MstSkillData (_d));
			}
		}

		/// <summary>
		/// Writes {"data":[...]} with a comma before every skill after the first and a line break
		/// after each skill's object; an empty list gives {"data":[]}.
		/// </summary>
		public string toJson() {
			StringBuilder sb = new StringBuilder();
			
			sb.Append("{");
			// データ部分
			sb.Append("\"data\":[");
			bool first = true;
			foreach (MstSkillData v in data) {
				if (!first) {
					sb.Append(",");
				}
				sb.AppendLine(v.toJson());
				first = false;
			}
			sb.Append("]");
			sb.Append("}");
			return sb.ToString();
		}
		public string Json {
			get {
				return toJson();
			}
		}
	}
}
