/*
 * Loads map master data from deserialized JSON dictionaries into read-only objects.
 * MstLibraryStageData first reads a "stages" list into MstStageData entries. It then reads a
 * "maps" list into MstMapData objects and files each one under its stage by StageID. Each
 * MstMapData builds its encounter and summon-encounter arrays from nested lists, one
 * MstMapEncountData per element. Lookups go stage first, then map, and encounter picks compare a
 * percent against each entry's Ratio; encounter objects can also be written back out as JSON text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using MiniJSON;

namespace pot {
	// エンカウント情報
	public class MstMapEncountData {
		/// <summary>
		/// Shared counter across every MstMapEncountData; each construction takes the current value
		/// and then increments it, so IDs start at 1 and differ per instance unless JSON supplies
		/// "encount_id".
		/// </summary>
		private static int __id = 1;

		/// <summary>
		/// The field initializer runs for both constructors, so the JSON constructor and DamyJson
		/// also consume a counter value before loadJson may replace it.
		/// </summary>
		private int encount_id = __id++;

		private int             map_id;             // ステージID
		private int             mst_id;             // モンスターID
		private int             group;              // 出現グループ
		private string          encount_group;      // 出現グループの名前
		private EncountGroupTypes      group_type;         // 出現グループの種類
		private bool            boss;               // ボス
		private int             ratio;              // 確率
		private int             min;                // 出現レベル
		private int             max;                // 出現レベル
		private int             wave;               // 出現時間
		
		/// <summary>
		/// Stat rates start at 100 and keep that value when the JSON omits the key, because
		/// loadJson passes the current value as the fallback.
		/// </summary>
		private int             rate_hp = 100;
		private int             rate_atk = 100;
		private int             rate_def = 100;
		private int             rate_def_magic = 100;
		private int             rate_wt = 100;
		/// <summary>
		/// Starts at 10.0 but is reloaded through an int read, so after loadJson it holds a whole
		/// number.
		/// </summary>
		private float           explosion_time = 10.0f;
		private int             drop_doll_raito = 0;
		private int             drop_doll_level = 1;
		private int             drop_orb_raito = 0;
		private int             wait_time = 3000;
		private int             distance = 100;

		private int             entrance_number;    // 使用するauraの数
		private int             initial_x, initial_y; //デフォルト配置場所

		private int             chest_number;       // 宝箱の数
		private int             chest_raito;        // 宝箱の出現比率
		private int             chip_number;        // アイテムチップの数
		private int             chip_raito;         // アイテムチップの出現比率

		/// <summary>
		/// Class-wide values matching the per-instance starting values above; the chest and chip
		/// ratios have no initializer and so start at 0.
		/// </summary>
		internal static int def_rate_hp = 100;
		internal static int def_rate_atk = 100;
		internal static int def_rate_def = 100;
		internal static int def_rate_def_magic = 100;
		internal static int def_rate_wt = 100;
		internal static int def_distance = 100;

		internal static int def_chest_number = 0;
		internal static int def_chest_raito;
		internal static int def_chip_number = 0;
		internal static int def_chip_raito;

		// デフォルトコンストラクタ
		public MstMapEncountData() {
		}

		/// <summary>
		/// Fields start from their initializers, then any key present in the dictionary overwrites
		/// them.
		/// </summary>
		public MstMapEncountData(Dictionary<string, object> json) {
			loadJson(json as object);
		}

		internal int EncountID { get { return encount_id; } }
		public int MapID { get { return map_id; } }
		public int MstID { get { return mst_id; } }
		public int Group { get { return group; } }
		public string EncountGroup { get { return encount_group; } }
		public EncountGroupTypes GroupType { get { return group_type; } }
		public bool isBoss { get { return boss; } }
		public int Ratio { get { return ratio; } }
		public int Min { get { return min; } }
		public int Max { get { return max; } }
		/// <summary>
		/// When min and max differ, the first read draws a level from Env.Random.Next(min, max) and
		/// stores it in both fields. Later reads of Level, Min and Max all return that one value;
		/// e.g. min 3 and max 7 might become 5 and 5 after the first read.
		/// </summary>
		public int Level { get { return min == max ? min : (max = min = Env.Random.Next(min, max)); } }
		public int Wave { get { return wave; } }
		
		public int rateHp { get { return rate_hp; } }
		public int rateAtk { get { return rate_atk; } }
		public int rateDef { get { return rate_def; } }
		public int rateMDef { get { return rate_def_magic; } }
		public int rateWT { get { return rate_wt; } }
		public float ExplosionTime { get { return explosion_time; } }
		public int DropDollRaito { get { return drop_doll_raito; } }
		public int DropDollLevel { get { return drop_doll_level; } }
		public int DropOrbRaito { get { return drop_orb_raito; } }
		public int WaitTime { get { return wait_time; } }
		public int Distance { get { return distance; } }
		
		public int EntranceNumber { get { return entrance_number; } }
		public int InitialX { get { return initial_x; } }
		public int InitialY { get { return initial_y; } }

		public int ChestNumber { get { return chest_number; } }
		public int ChestRaito { get { return chest_raito; } }
		public int ChipNumber { get { return chip_number; } }
		public int ChipRaito { get { return chip_raito; } }

		/// <summary>
		/// Each key is read with the field's current value as the fallback, so keys absent from the
		/// dictionary leave fields unchanged; map_id has no key here and is not set by this method.
		/// </summary>
		public void loadJson(object _json) {
			var json = _json as Dictionary<string, object>;

			encount_id = JsonValue.get<int>(json, "encount_id", encount_id);
			group = JsonValue.get<int>(json, "group", group);
			group_type = JsonValue.get<EncountGroupTypes>(json, "group_type", group_type);
			encount_group = JsonValue.get<string>(json, "encount_group", encount_group);
			boss = JsonValue.get<bool>(json, "boss", boss);
			mst_id = JsonValue.get<int>(json, "mst_id", mst_id);
			min = JsonValue.get<int>(json, "min", min);
			max = JsonValue.get<int>(json, "max", max);
			wave = JsonValue.get<int>(json, "wave", wave);
			ratio = JsonValue.get<int>(json, "ratio", ratio);
			rate_hp = JsonValue.get<int>(json, "rate_hp", rate_hp);
			rate_atk = JsonValue.get<int>(json, "rate_atk", rate_atk);
			rate_def = JsonValue.get<int>(json, "rate_def", rate_def);
			rate_def_magic = JsonValue.get<int>(json, "rate_def_magic", rate_def_magic);
			rate_wt = JsonValue.get<int>(json, "rate_wt", rate_wt);
			explosion_time = JsonValue.get<int>(json, "explosion_time", (int)explosion_time);
			drop_doll_raito = JsonValue.get<int>(json, "drop_doll_raito", drop_doll_raito);
			drop_doll_level = JsonValue.get<int>(json, "drop_doll_level", drop_doll_level);
			drop_orb_raito = JsonValue.get<int>(json, "drop_orb_raito", drop_orb_raito);
			wait_time = JsonValue.get<int>(json, "wait_time", wait_time);
			distance = JsonValue.get<int>(json, "distance", distance);
			entrance_number = JsonValue.get<int>(json, "entrance_number", entrance_number);
			initial_x = JsonValue.get<int>(json, "initial_x", initial_x);
			initial_y = JsonValue.get<int>(json, "initial_y", initial_y);
			chest_number = JsonValue.get<int>(json, "chest_number", chest_number);
			chest_raito = JsonValue.get<int>(json, "chest_raito", chest_raito);
			chip_number = JsonValue.get<int>(json, "chip_number", chip_number);
			chip_raito = JsonValue.get<int>(json, "chip_raito", chip_raito);
		}

		/// <summary>
		/// Deserializes with MiniJSON and hands the resulting object to the overload above, which
		/// casts it to a dictionary.
		/// </summary>
		public void loadJson(string jsonText) {
			var _json = MiniJSON.Json.Deserialize(jsonText);

			loadJson(_json);
		}

		/// <summary>
		/// Builds one JSON object by joining JsonValue.encode fragments with commas in this key
		/// order, including map_id and explosion_time as its float value.
		/// </summary>
		public string toJson() {
			StringBuilder sb = new StringBuilder();
			
			sb.Append("{");
			sb.Append(JsonValue.encode("encount_id", encount_id));
			sb.Append(",");
			sb.Append(JsonValue.encode("map_id", map_id));
			sb.Append(",");
			sb.Append(JsonValue.encode("group", group));
			sb.Append(",");
			sb.Append(JsonValue.encode("group_type", group_type));
			sb.Append(",");
			sb.Append(JsonValue.encode("encount_group", encount_group));
			sb.Append(",");
			sb.Append(JsonValue.encode("boss", boss));
			sb.Append(",");
			sb.Append(JsonValue.encode("mst_id", mst_id));
			sb.Append(",");
			sb.Append(JsonValue.encode("min", min));
			sb.Append(",");
			sb.Append(JsonValue.encode("max", max));
			sb.Append(",");
			sb.Append(JsonValue.encode("wave", wave));
			sb.Append(",");
			sb.Append(JsonValue.encode("ratio", ratio));
			sb.Append(",");
			sb.Append(JsonValue.encode("rate_hp", rate_hp));
			sb.Append(",");
			sb.Append(JsonValue.encode("rate_atk", rate_atk));
			sb.Append(",");
			sb.Append(JsonValue.encode("rate_def", rate_def));
			sb.Append(",");
			sb.Append(JsonValue.encode("rate_def_magic", rate_def_magic));
			sb.Append(",");
			sb.Append(JsonValue.encode("rate_wt", rate_wt));
			sb.Append(",");
			sb.Append(JsonValue.encode("explosion_time", explosion_time));
			sb.Append(",");
			sb.Append(JsonValue.encode("drop_doll_raito", drop_doll_raito));
			sb.Append(",");
			sb.Append(JsonValue.encode("drop_doll_level", drop_doll_level));
			sb.Append(",");
			sb.Append(JsonValue.encode("drop_orb_raito", drop_orb_raito));
			sb.Append(",");
			sb.Append(JsonValue.encode("distance", distance));
			sb.Append(",");
			sb.Append(JsonValue.encode("wait_time", wait_time));
			sb.Append(",");
			sb.Append(JsonValue.encode("entrance_number", entrance_number));
			sb.Append(",");
			sb.Append(JsonValue.encode("initial_x", initial_x));
			sb.Append(",");
			sb.Append(JsonValue.encode("initial_y", initial_y));
			sb.Append(",");
			sb.Append(JsonValue.encode("chest_number", chest_number));
			sb.Append(",");
			sb.Append(JsonValue.encode("chest_raito", chest_raito));
			sb.Append(",");
			sb.Append(JsonValue.encode("chip_number", chip_number));
			sb.Append(",");
			sb.Append(JsonValue.encode("chip_raito", chip_raito));
			sb.Append("}");

			return sb.ToString();
		}

		/// <summary>
		/// Sets identity and spawn fields to placeholder values with the group name "1st"; rates,
		/// positions and counts keep their current values.
		/// </summary>
		public void DamySet() {
			map_id = 0;
			mst_id = 0;
			group = 0;
			encount_group = "1st";
			boss = false;
			ratio = 0;
			min = 0;
			max = 0;
		}

		/// <summary>
		/// Produces template JSON from a fresh instance, which advances the shared ID counter as a
		/// side effect.
		/// </summary>
		public static string DamyJson() {
			MstMapEncountData tmp = new MstMapEncountData();
			tmp.DamySet();
			return tmp.toJson();
		}

		public string Json {
			get {
				return toJson();
			}
		}
	}

	// マップ情報
	public class MstMapData {
		private int             stage_id;           // 所属ステージ
		private int             map_id;             // ステージID
		private string          title;              // 名称
		private string          resource_name;      // 背景画像
		private string          bgm_name;           // 戦闘中BGM
		private int             stamina;            // 体力消費量
		private int             reward_coin;        // クリア報酬
		private int             map_exp;            // マップ攻略時のEXP
		private int             place_limit;        // 配置制限
		private int             start_cost;         // 開始時コスト
		private int             soulcrystal_hp;     // 魂の結晶のHP

		/// <summary>
		/// Counts read straight from JSON; they are not compared with the lengths of the arrays
		/// built in loadJson.
		/// </summary>
		private int             encount_num;        // エンカウント数 
		/// <summary>
		/// Built in loadJson from the nested "encount" list in that list's order, which GetEncount
		/// and MapSelectEncountNum depend on.
		/// </summary>
		private MstMapEncountData[]     encount;            // エンカウント情報
		private int             summon_encount_num; // 呼び出しエンカウント数
		private MstMapEncountData[]     summon_encount;     // 呼び出しエンカウント情報

		private int             chest_number;       // 宝箱の数
		private int             chest_raito;        // 宝箱の出現比率
		private int             chip_number;        // アイテムチップの数
		private int             chip_raito;         // アイテムチップの出現比率
		private int             map_reward_drop;	//クリア報酬ドロップ率

		public MstMapData(object json) {
			loadJson(json);
		}

		public int StageID { get { return stage_id; } }
		public int MapID { get { return map_id; } }
		public string Title { get { return title; } }
		public string ResourceName { get { return resource_name; } }
		public string BgmName { get { return bgm_name; } }
		public int Stamina { get { return stamina; } }
		public int RewardCoin { get { return reward_coin; } }
		public int MapExp { get { return map_exp; } }
		public int PlaceLimit { get { return place_limit; } }
		/// <summary>
		/// Constant, independent of the map's JSON, unlike SoulCrystalHp below.
		/// </summary>
		public int SoulCrystalDefence { get { return 250; } }
		public int StartCost { get { return start_cost; } }
		public int SoulCrystalHp { get { return soulcrystal_hp; } }
		/// <summary>
		/// Constant maximum, not loaded from JSON.
		/// </summary>
		public int SoulCrystalHpMax { get { return 10; } }
		public int EncountNum { get { return encount_num; } }

		/// <summary>
		/// Counts selectable encounter groups by walking encount in order. It adds one each time a
		/// non-null entry's Group differs from the last counted group, and skips initial and summon
		/// types without updating that previous group. Ordinary groups 1,1,2,2,1 give 3, because
		/// the second run of group 1 is counted again.
		/// </summary>
		public int MapSelectEncountNum {
			get {
				int ret = 0;
				int _prev = -99999;
				foreach(var v in encount){
					if (v == null) continue;
					if (v.Group == _prev) continue;
					if(v.GroupType == EncountGroupTypes.initial || v.GroupType == EncountGroupTypes.summon) continue;
					_prev = v.Group;
					ret += 1;
				}
				return ret;
			}
		}

		public MstMapEncountData[] Encount { get { return encount; } }
		public int SummonEncountNum { get { return summon_encount_num; } }
		public MstMapEncountData[] SummonEncout { get { return summon_encount; } }
		public int ChestNumber { get { return chest_number; } }
		public int ChestRaito { get { return chest_raito; } }
		public int ChipNumber { get { return chip_number; } }
		public int ChipRaito { get { return chip_raito; } }
		public int MapRewardDrop { get { return map_reward_drop; } }

		/// <summary>
		/// Treats each Ratio as a cumulative threshold and returns the first entry whose Ratio
		/// exceeds percent. With ratios 30, 70, 100, a percent of 45 picks the second entry, and
		/// 100 or more falls through to the last entry. The array must hold at least one entry,
		/// since the fallback reads index Length - 1.
		/// </summary>
		public MstMapEncountData GetEncount(int percent) {
			int _per = 0;
			foreach (var _v in encount) {
				_per = _v.Ratio;
				if (_per > percent) {
					return _v;
				}
			}
			return encount[encount.Length - 1];
		}

		/// <summary>
		/// Same threshold pick as GetEncount, over the summon list.
		/// </summary>
		public MstMapEncountData GetEncountSummon(int percent) {
			int _per = 0;
			foreach (var _v in summon_encount) {
				_per = _v.Ratio;
				if (_per > percent) {
					return _v;
				}
			}
			return summon_encount[summon_encount.Length - 1];
		}

		/// <summary>
		/// Non-dictionary input leaves every field at its default and both arrays null. Scalars
		/// fall back to current values, but "encount" and "summon_encount" are read with the
		/// dictionary indexer. Both keys must therefore exist, and each element must be a
		/// dictionary.
		/// </summary>
		public void loadJson(object _json) {
			var json = _json as Dictionary<string, object>;
			if (json != null) {
				stage_id = JsonValue.get<int>(json, "stage_id", stage_id);
				map_id = JsonValue.get<int>(json, "map_id", map_id);
				title = JsonValue.get<string>(json, "title", title);
				resource_name = JsonValue.get<string>(json, "resource_name", resource_name);
				bgm_name = JsonValue.get<string>(json, "bgm_name", bgm_name);
				stamina = JsonValue.get<int>(json, "stamina", stamina);
				reward_coin = JsonValue.get<int>(json, "reward_coin", reward_coin);
				map_exp = JsonValue.get<int>(json, "map_exp", map_exp);
				place_limit = JsonValue.get<int>(json, "place_limit", place_limit);
				start_cost = JsonValue.get<int>(json, "start_cost", start_cost);
				soulcrystal_hp = JsonValue.get<int>(json, "soulcrystal_hp", soulcrystal_hp);
				encount_num = JsonValue.get<int>(json, "encount_num", encount_num);
				summon_encount_num = JsonValue.get<int>(json, "summon_encount_num", summon_encount_num);
				chest_number = JsonValue.get<int>(json, "chest_number", chest_number);
				chest_raito = JsonValue.get<int>(json, "chest_raito", chest_raito);
				chip_number = JsonValue.get<int>(json, "chip_number", chip_number);
				chip_raito = JsonValue.get<int>(json, "chip_raito", chip_raito);
				map_reward_drop = JsonValue.get<int>(json, "map_reward_drop", map_reward_drop);

				List<MstMapEncountData> _list = new List<MstMapEncountData>();
				// Each element becomes a new MstMapEncountData, which takes the next shared
				// counter value unless the element supplies encount_id.
				foreach (Dictionary<string, object> _Data in (json["encount"] as List<object>)) {
					_list.Add(new MstMapEncountData(_Data));
				}
				encount = _list.ToArray();

				List<MstMapEncountData> _list1 = new List<MstMapEncountData>();
				foreach (Dictionary<string, object> _Data in (json["summon_encount"] as List<object>)) {
					_list1.Add(new MstMapEncountData(_Data));
				}
				summon_encount = _list1.ToArray();
			}
		}
	}

	// ステージ情報
	public class MstStageData {
		private int     stage_id;           // ステージID
		private string  title;              // 名称

		// stage_idが同じMstMapをまとめている
		private List<MstMapData> resMapMasterData = new List<MstMapData>();

		/// <summary>
		/// Reads only stage_id and title. stage_id must be boxed as a long, as MiniJSON yields for
		/// integers, because unboxing needs the exact type before narrowing to int. The map list
		/// starts empty and is filled by MstLibraryStageData.
		/// </summary>
		public MstStageData(object _json) {
			var json = _json as Dictionary<string, object>;
			if (json != null) {
				stage_id = (int)((long)json["stage_id"]);
				title = (string)json["title"];
			}
		}

		public int StageID { get { return stage_id; } }
		public string Title { get { return title; } }
		public List<MstMapData> MapData { get { return resMapMasterData; } }

		/// <summary>
		/// Returns the MapID of the last map added, which is last in list order rather than the
		/// largest ID; the stage must hold at least one map.
		/// </summary>
		public int FinalMapID { get { return MapData[MapData.Count - 1].MapID; } }
	}

	// ステージのコレクション
	public class MstLibraryStageData {
		/// <summary>
		/// Set once at construction; loading or appending later does not change it.
		/// </summary>
		private DateTime lastUpdateTime = DateTime.Now;

		private List<MstStageData> resStageMasterData = new List<MstStageData>();

		public MstLibraryStageData(Dictionary<string, object> json) {
			loadJson(json);
		}

		public DateTime LastUpdateTime { get { return lastUpdateTime; } }
		public List<MstStageData> StageData { get { return resStageMasterData; } }
		/// <summary>
		/// Both finals come from the last stage in list order, so the list must be non-empty and
		/// that stage needs at least one map.
		/// </summary>
		public int FinalStageID { get { return StageData[StageData.Count - 1].StageID; } }
		public int FinalMapID { get { return StageData[StageData.Count - 1].FinalMapID; } }

		// JSONからマスタデータへ
		public void loadJson(object _json) {
			// Stages must be loaded before maps, since each map is attached by looking up its
			// StageID. A map whose stage is not in the list gets null from getStage, and the
			// MapData access then throws. Entries are appended, so a second call adds to the
			// existing lists rather than replacing them.
			var json = _json as Dictionary<string, object>;
			if (json != null) {
				var list = json["stages"] as List<object>;
				foreach (Dictionary<string, object> data in list) {
					resStageMasterData.Add(new MstStageData(data));
				}

				var list2 = json["maps"] as List<object>;
				foreach (Dictionary<string, object> data in list2) {
					MstMapData mapData = new MstMapData(data);
					getStage(mapData.StageID).MapData.Add(mapData);
				}
			}
		}

		// コンテンツ追加時用のjsonからロード
		public void loadAppend(object _json) {
			// Same steps as loadJson; new stages go to the end of the list, and new maps can join
			// either new or existing stages.
			var json = _json as Dictionary<string, object>;
			if (json != null) {
				var list = json["stages"] as List<object>;
				foreach (Dictionary<string, object> data in list) {
					resStageMasterData.Add(new MstStageData(data));
				}

				var list2 = json["maps"] as List<object>;
				foreach (Dictionary<string, object> data in list2) {
					MstMapData mapData = new MstMapData(data);
					getStage(mapData.StageID).MapData.Add(mapData);
				}
			}
		}

		// ステージIDからステージそのものを取得する
		public MstStageData getStage(int stage_id) {
			// Returns the first stage with a matching ID, or null when none matches.
			return resStageMasterData.Find(obj => { return obj.StageID == stage_id; });
		}

		// マップIDからマップを取得する
		public MstMapData getMap(int map_id) {
			// The stage is derived from the map ID by integer division, so map 1203 is looked up
			// in stage 12; the result is null when that stage has no map with the ID.
			int stage_id = map_id / 100;
			return getStage(stage_id).MapData.Find(obj => { return obj.MapID == map_id; });
		}
	}
}
