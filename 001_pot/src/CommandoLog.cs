/*
 * Holds one game command record: a kind tag plus the map cells, player, unit, item, position,
 * attack and cost values it needs. It converts the record to and from flat JSON text. toJson
 * writes each scalar field only when it differs from zero, false or empty, but always writes
 * map_number and pos as arrays of quoted strings. loadJson reads the same key names back and
 * parses those strings into ints and floats. isAlways and isTurn sort kinds into two groups that
 * do not overlap.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using pot;

public class CommandoLog {

	/// <summary>
	/// Kinds of command a record carries; none is the zero value, so toJson writes no kind key for
	/// it.
	/// </summary>
	public enum CommandoKind{
		none,			//なし
        unit_put,
        unit_remove,
		unit_reassignment,
        skil_use,
        item_use,
        item_put,
        enemy_sortie,
        enemy_next,
		enemy_next_move,
		enemy_boss_effect,
		enemy_wave_manager_create,
		next_sortie_arrow,
		item_drop,
		orb_drop,
		chest_drop,
		attack_anime_start,
		puppet_damage,
		puppet_skill_damage,
		puppet_item_damage,
		puppet_dead,
		puppet_suicide,
		puppet_crystal_attack,
		puppet_crystal_goal,
		cost_get,
		cost_count_up,
		orb_add,
		orb_delete,
		block_add,
		block_remove,
		battle_status_effect_remove,
		card_active,
		card_leave,
		turn_set,
		turn_end,            //ターンが終わった
        turn_timer_set,
        host_change,
        game_wait,
        wait_receive,
        wait_start,
        secessiona,
		comment,
	};

	public CommandoKind kind = CommandoKind.none;				//動作
	public List<int> map_number = new List<int>();	//場所
	public long player_id = 0;			//プレイヤーID
	public int player_number = 0;		//プレイヤー番号
	public int unit_number = 0;
	public ItemKind item = ItemKind._none_;
	public long serial_id = 0;
	public Vector3 pos = Vector3.zero;
	/// <summary>
	/// Filled only by loadJson from the pos array; pos is rebuilt from its first three entries, and
	/// nothing else reads this list.
	/// </summary>
	private List<float> pos_array = new List<float>();
	public CharaAttributeKind attribute = CharaAttributeKind._none_;
	public int anime_set = 0;
	public int anime_dir = 0;
	public int attack = 0;
	public int attack_id = 0;
	/// <summary>
	/// Alias of attack_id: both names read and write one field, so a record cannot hold a skill id
	/// and an attack id at the same time.
	/// </summary>
	public int SkillId {
		get {return attack_id;}
		set {attack_id = value;}
	}
	public bool skill_attack = false;
	public long attacker_serial_id = 0;
	public bool evade = false;

	public int cost = 0;
	/// <summary>
	/// SpendOrb and TurnTimerNum are both views of cost, so setting either one overwrites the other
	/// and the serialized cost key.
	/// </summary>
	public int SpendOrb { get {return cost;} set {cost = value;} }
	public int TurnTimerNum { get {return cost;} set {cost = value;} }
	public BattleStatusEffect.StatusEffectKind battle_status_effect_kind = BattleStatusEffect.StatusEffectKind._none_;
	public int turn_player = 0;
	public int comment_id = 0;
	public int comment_player = 0;
	public string key = string.Empty;
	/// <summary>
	/// end and lag are not written by toJson, read by loadJson or copied by the copy constructor,
	/// so they stay local to this instance.
	/// </summary>
	public bool end = false;
	public float lag = 0.0f;

	/// <summary>
	/// True for ten kinds: turn_end, the three wait kinds, secessiona, comment, unit_remove,
	/// skil_use, item_use and cost_get; every other kind, none included, gives false.
	/// </summary>
	public bool isAlways{
		get{
			switch (kind){
			case CommandoKind.turn_end:
			case CommandoKind.game_wait:
            case CommandoKind.wait_receive:
            case CommandoKind.wait_start:
            case CommandoKind.secessiona:
			case CommandoKind.comment:
            case CommandoKind.unit_remove:
            case CommandoKind.skil_use:
            case CommandoKind.item_use:
            case CommandoKind.cost_get:
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// True only for unit_put and unit_reassignment, neither of which isAlways accepts.
	/// </summary>
	public bool isTurn{
		get{
			switch (kind){
            case CommandoKind.unit_put:
			case CommandoKind.unit_reassignment:
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Builds a one-line readable summary of kind, cells, player id and number, unit number, item
	/// and serial id; each cell is followed by a comma, so cells 3 and 12 print as 場所[3,12,].
	/// Position, attack and cost fields are left out.
	/// </summary>
	public string getLog(){
		StringBuilder sb = new StringBuilder();
		sb.AppendFormat("動作[{0}]", kind.ToString());
		sb.AppendFormat("場所[");
		if (map_number != null){
			foreach (int v in map_number){
				sb.AppendFormat("{0},", v);
			}
		}
		sb.AppendFormat("]");

		sb.AppendFormat("プレイヤー[{0}]", player_id);
		sb.AppendFormat("プレイヤー番号[{0}]", player_number);
		sb.AppendFormat("ユニット番号[{0}]", unit_number);
		sb.AppendFormat("道具[{0}]", item.ToString());
		sb.AppendFormat("シリアル番号[{0}]", serial_id);
		return sb.ToString();
	}

    public CommandoLog(){}

    /// <summary>
    /// Starts from the field defaults and overlays whatever loadJson finds in the dictionary.
    /// </summary>
    public CommandoLog(Dictionary<string, object> json)
    {
        loadJson(json);
    }

	/// <summary>
	/// Copies field by field, but map_number is assigned by reference, so both records share one
	/// list and an Add through either is seen by both. pos_array, end and lag are not copied.
	/// </summary>
	public CommandoLog (CommandoLog scr){
		kind = scr.kind;
		map_number = scr.map_number;
		player_id = scr.player_id ;		
		player_number = scr.player_number ;
		unit_number = scr.unit_number ;
		item = scr.item ;
		serial_id = scr.serial_id ;		
		pos = scr.pos ;	
		attribute = scr.attribute ;
		anime_set = scr.anime_set ;
		anime_dir = scr.anime_dir ;
		attack = scr.attack ;
		attack_id = scr.attack_id ;
		skill_attack = scr.skill_attack ;
		attacker_serial_id = scr.attacker_serial_id ;
		evade = scr.evade ;
		cost = scr.cost ;
		battle_status_effect_kind = scr.battle_status_effect_kind;
		turn_player = scr.turn_player;
		comment_id = scr.comment_id;
		comment_player = scr.comment_player;
		key = scr.key;
	}

	/// <summary>
	/// A null dictionary leaves the record untouched. Each scalar is read through the get extension
	/// with the current field value as its second argument, except key, whose second argument is
	/// string.Empty.
	/// </summary>
	public void loadJson(Dictionary<string, object> json)
    {
        if (json == null) {
            // 何もしない
        }
        else
        {
            kind                = json.get("kind"               , kind);
            // map_number is replaced only when the key is present. Entries must be strings, as
            // toJson writes them, so ["3","12"] becomes [3,12]; null entries are dropped.
            if (json.ContainsKey("map_number"))
            {
                map_number = new List<int>();
                var objlist = json["map_number"] as List<object>;
                foreach (var vl in objlist)
                {
                    if (vl == null)
                    {
                        continue;
                    }
                    map_number.Add(int.Parse((string)vl));
                }
            }
            player_id           = json.get("player_id"          , player_id);
            player_number       = json.get("player_number"      , player_number);
            unit_number         = json.get("unit_number"        , unit_number);
            item                = json.get("item"               , item);
            serial_id           = json.get("serial_id"          , serial_id);
            if (json.ContainsKey("pos"))
            {
                pos_array = new List<float>();
                var objlist = json["pos"] as List<object>;
                foreach (var vl in objlist)
                {
                    if (vl == null)
                    {
                        continue;
                    }
                    // Positions travel as quoted strings written and parsed with the invariant
                    // culture.
                    pos_array.Add(float.Parse((string)vl, CultureInfo.InvariantCulture));
                }
                // With fewer than three parsed values, pos keeps its earlier value even though
                // pos_array has already been replaced.
                if (pos_array.Count >= 3)
                {
                    pos = new Vector3(pos_array[0], pos_array[1], pos_array[2]);
                }
            }
            attribute           = json.get("attribute"          , attribute);
            anime_set           = json.get("anime_set"          , anime_set);
            anime_dir           = json.get("anime_dir"          , anime_dir);
            attack              = json.get("attack"             , attack);
            attack_id           = json.get("attack_id"          , attack_id);
            skill_attack        = json.get("skill_attack"       , skill_attack);
            attacker_serial_id  = json.get("attacker_serial_id" , attacker_serial_id);
            evade               = json.get("evade"              , evade);
            cost                = json.get("cost"               , cost);
            battle_status_effect_kind = json.get("battle_status_effect_kind", battle_status_effect_kind);
            turn_player         = json.get("turn_player"        , turn_player);
            comment_id          = json.get("comment_id"         , comment_id);
            comment_player      = json.get("comment_player"     , comment_player);
            key                 = json.get("key", string.Empty);
        }
    }

    /// <summary>
    /// Fields at their zero value are omitted, and map_number and pos are always present. For
    /// example, cells [3,12] and pos (1.5,0,2) produce
    /// "map_number":["3","12"],"pos":["1.5","0","2"], among the other keys.
    /// </summary>
    public string toJson()
    {
        StringBuilder jsonStr = new StringBuilder();
        jsonStr.Append("{");
        if(kind != 0)
        {
            jsonStr.AppendFormat(JsonValue.encode("kind", kind));
            jsonStr.Append(",");
        }
        jsonStr.Append("\"map_number\":[");
        // The flag is set once any cell is written, so the comma after the last cell is cut off;
        // an empty list yields "map_number":[].
        bool first = false;
        foreach (var v in map_number)
        {
            first = true;
            jsonStr.AppendFormat("\"{0}\",", v);
        }
        if (first)
        {
            jsonStr.Length--;
        }
        jsonStr.Append("],");

        if(player_id != 0L)
        {
            jsonStr.AppendFormat(JsonValue.encode("player_id"          , player_id));
            jsonStr.Append(",");
        }
        if(player_number != 0)
        {
            jsonStr.AppendFormat(JsonValue.encode("player_number"      , player_number));
            jsonStr.Append(",");
        }
        if(unit_number != 0)
        {
            jsonStr.AppendFormat(JsonValue.encode("unit_number"        , unit_number));
            jsonStr.Append(",");
        }
        if(item != 0)
        {
            jsonStr.AppendFormat(JsonValue.encode("item"               , item));
            jsonStr.Append(",");
        }
        if(serial_id != 0L)
        {
            jsonStr.AppendFormat(JsonValue.encode("serial_id"          , serial_id));
            jsonStr.Append(",");
        }
        jsonStr.Append("\"pos\":[");
        // Invariant culture keeps '.' as the decimal mark whatever the device locale, which
        // matches the invariant parse in loadJson.
        jsonStr.AppendFormat(CultureInfo.InvariantCulture, "\"{0}\",", pos.x);
        jsonStr.AppendFormat(CultureInfo.InvariantCulture, "\"{0}\",", pos.y);
        jsonStr.AppendFormat(CultureInfo.InvariantCulture, "\"{0}\"" , pos.z);
        jsonStr.Append("],");
        if(attribute != 0)
        {
            jsonStr.AppendFormat(JsonValue.encode("attribute"          , attribute));
            jsonStr.Append(",");
        }
        if(anime_set != 0)
        {
            jsonStr.AppendFormat(JsonValue.encode("anime_set"          , anime_set ));
            jsonStr.Append(",");
        }
        if(anime_dir != 0)
        {
            jsonStr.AppendFormat(JsonValue.encode("anime_dir"          , anime_dir ));
            jsonStr.Append(",");
        }
        if(attack != 0)
        {
            jsonStr.AppendFormat(JsonValue.encode("attack"             , attack ));
            jsonStr.Append(",");
        }
        if(attack_id != 0)
        {
            jsonStr.AppendFormat(JsonValue.encode("attack_id"          , attack_id ));
            jsonStr.Append(",");
        }
        if(skill_attack)
        {
            jsonStr.AppendFormat(JsonValue.encode("skill_attack"       , skill_attack));
            jsonStr.Append(",");
        }
        if(attacker_serial_id != 0L)
        {
            jsonStr.AppendFormat(JsonValue.encode("attacker_serial_id" , attacker_serial_id));
            jsonStr.Append(",");
        }
        if(evade)
        {
            jsonStr.AppendFormat(JsonValue.encode("evade"              , evade));
            jsonStr.Append(",");
        }
        if(cost != 0)
        {
            jsonStr.AppendFormat(JsonValue.encode("cost"               , cost));
            jsonStr.Append(",");
        }
        if(battle_status_effect_kind != 0)
        {
            jsonStr.AppendFormat(JsonValue.encode("battle_status_effect_kind", battle_status_effect_kind));
            jsonStr.Append(",");
        }
        if(turn_player != 0)
        {
            jsonStr.AppendFormat(JsonValue.encode("turn_player"        , turn_player));
            jsonStr.Append(",");
        }
        if(comment_id != 0)
        {
            jsonStr.AppendFormat(JsonValue.encode("comment_id"         , comment_id));
            jsonStr.Append(",");
        }
        if(comment_player != 0)
        {
            jsonStr.AppendFormat(JsonValue.encode("comment_player"     , comment_player));
            jsonStr.Append(",");
        }
        // key is appended last, without a following comma.
        if (!string.IsNullOrEmpty(key))
        {
            jsonStr.Append(JsonValue.encode("key", key));
        }
        jsonStr.Append("}");
        return jsonStr.ToString();
    }

    /// <summary>
    /// json変換
    /// </summary>
    /// <value>The json.</value>
    public string Json { get { return toJson(); } }
}
