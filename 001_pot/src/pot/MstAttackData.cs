/*
 * Holds one attack definition read from a JSON dictionary and writes it back out as JSON text. The
 * constructor passes the dictionary to loadJson, which copies each key into a private field
 * unchanged. The getters then scale several of those raw numbers, dividing by 100 or by 1000, so
 * callers see derived values. toJson still emits the stored numbers under the same key names, so
 * its output can be fed back through loadJson to rebuild the same fields.
 */
using System.Collections.Generic;
using System.Text;

namespace pot
{
public class MstAttackData
{
    /// <summary>
    /// Divisor the getters use to turn stored whole numbers into fractions, e.g. a stored 150
    /// becomes 1.5.
    /// </summary>
    private const float Percentage = 100.0f;

	/// <summary>
	/// Each field holds the raw value exactly as read from the JSON. The initializers are what
	/// loadJson passes as the third argument when it runs from the constructor.
	/// </summary>
	private int attack_id = 0;					//!< 攻撃ID
	private AttackMeans attack_means = 0;		//!< 攻撃手段
	private AttackType attack_type = 0;			//!< 飛翔タイプ
	private DamageType damage_type = 0;			//!< ダメージタイプ
	private float ball_speed = 0;				//!< 飛翔速度
	private PlaceType attack_target = 0;			//!< 攻撃対象
	private int attack_trigger_target_num = 0;			//!< 範囲優先人数
	private int simultaneous_num = 0;			//!< 同時発生数
	private int attack_range = 0;				//!< 攻撃範囲
	private int characteristic_range = 0;		//!< 特性範囲
	private int attack_speed_slow = 0;			//!< 攻撃速度低下
	private float attack_speed_slow_time = 0;	//!< 攻撃速度低下効果時間
	private int move_speed_slow = 0;			//!< 移動速度低下
	private float move_speed_slow_time = 0;		//!< 移動速度低下効果時間
	private int support_value = 0;				//!< 支援側発生数値
	private int support_time = 0;				//!< 支援継続時間
	private float slip_damage_value = 0;		//!< 継続ダメージ数値
	private float slip_damage_time = 0;			//!< 継続ダメージ効果時間
	private int attack_raito = 0;				//!< 攻撃力参照率
	private float apraxia_time = 0;				//!< 行動遅延時間
	private string summon_wave;			//!< 召喚情報
	private int herald_effect_id = 0;			//!< 詠唱エフェクトID
	private string herald_se;				//!< 詠唱SE
	private float herald_wait = 0;				//!< 詠唱待機時間
	private int ball_effect_id = 0;				//!< 飛翔エフェクトID
	private string ball_effect_se;			//!< 飛翔時SE
	private int hit_effect_id = 0;				//!< 命中エフェクトID
	private string hit_effect_se;			//!< 命中SE
	private string description;					//!< 説明文

	public MstAttackData(Dictionary<string, object> json)
	{
		loadJson(json);
	}
	
	public int AttackID
	{
		get {
			return attack_id;
		}
	}
	
	public string AttackName
	{
		get {
			return "kougeki";
		}
	}
	
	public AttackMeans AttackMeans
	{
		get {
			return attack_means;
		}
	}

	/// <summary>
	/// True only for HpRecovery and Support; the four listed physical and magic means, and any
	/// other AttackMeans value, give false.
	/// </summary>
	public bool TargetEnemy
	{
		get
		{
		    switch(AttackMeans){
			case AttackMeans.ProximityPhysicsAttack:
			case AttackMeans.FarPhysicsAttack:
			case AttackMeans.FarMagicAttack:
			case AttackMeans.FarMagicAttackSlow:
				return false;
			case AttackMeans.HpRecovery:
			case AttackMeans.Support:
				return true;
			default:
				return false;
		    }
		}
	}

	public AttackType AttackType
	{
		get {
			return attack_type;
		}
	}

	public DamageType DamageType
	{
		get {
			return damage_type;
		}
	}

	/// <summary>
	/// Scales the stored speed down by 100, e.g. a stored 250 gives 2.5.
	/// </summary>
	public float BallSpeed
	{
		get {
			return ball_speed / Percentage;
		}
	}
	
	public PlaceType AttackTarget
	{
		get {
			return attack_target;
		}
	}
	
	public int AttackTriggerTargetNum
	{
		get {
			return attack_trigger_target_num;
		}
	}

	/// <summary>
	/// True only when CharacteristicRange is negative. For example, a stored characteristic_range
	/// of -1 gives -0.01 and so true, while 0 or any positive value gives false.
	/// </summary>
	public bool isAllAttack
    {
        get {return (CharacteristicRange >= 0) ? false : true;}	
    }
	
	public int SimultaneousNum
	{
		get {
		    return simultaneous_num;
		}
	}

	/// <summary>
	/// Zero is returned as is; any other stored value is divided by 100, e.g. 150 gives 1.5, and
	/// negative values stay negative.
	/// </summary>
	public float AttackRange
	{
		get {
		    if(attack_range == 0){
				return 0;
		    }else{
				return attack_range / Percentage;
		    }
		}
	}

	/// <summary>
	/// Uses the same scaling as AttackRange; keeping the sign here is what lets isAllAttack test
	/// for a negative value.
	/// </summary>
	public float CharacteristicRange
	{
		get {
		    if(characteristic_range == 0){
			return 0;
		    }else{
			return characteristic_range / Percentage;
		    }
		}
	}

	/// <summary>
	/// Stored as a whole number and returned divided by 100, e.g. 30 gives 0.3, while the matching
	/// time getter below returns its field unscaled.
	/// </summary>
	public float AttackSpeedSlow
	{
		get {
			return attack_speed_slow / Percentage;
		}
	}

	public float AttackSpeedSlowTime
	{
		get {
			return attack_speed_slow_time;
		}
	}

	public float MoveSpeedSlow
	{
		get {
			return move_speed_slow / Percentage;
		}
	}

	public float MoveSpeedSlowTime
	{
		get {
			return move_speed_slow_time;
		}
	}

	/// <summary>
	/// Stored as a whole number and divided by 100, e.g. 120 gives 1.2.
	/// </summary>
	public float AttackRaito
	{
		get {
			return attack_raito /  Percentage;
		}
	}

	public float ApraxiaTime
	{
		get {
			return apraxia_time;
		}
	}

	public string SummonWave
	{
		get {
			return summon_wave;
		}
	}

	/// <summary>
	/// Divided by 100 like the slow values, while SupportTime below returns the stored integer
	/// unchanged as a float.
	/// </summary>
	public float SupportValue
	{
		get {
			return support_value /  Percentage;
		}
	}
	
	public float SupportTime
	{
		get {
			return support_time;
		}
	}

	/// <summary>
	/// Although the field is already a float, it is still divided by 100, e.g. 2.5 gives 0.025.
	/// </summary>
	public float SlipDamageValue
	{
		get {
			return slip_damage_value /  Percentage;
		}
	}
	
	public float SlipDamageTime
	{
		get {
			return slip_damage_time;
		}
	}

	public int HeraldEffectId
	{
		get {
			return herald_effect_id;
		}
	}
	
	public string HeraldSe
	{
		get {
			return herald_se;
		}
	}

	/// <summary>
	/// The only getter divided by 1000 rather than 100, e.g. a stored 1500 gives 1.5.
	/// </summary>
	public float HeraldWait
	{
		get {
			return herald_wait / 1000f;
		}
	}

	public int BallEffectID
	{
		get {
			return ball_effect_id;
		}
	}
	
	public string BallEffectSE
	{
		get {
			return ball_effect_se;
		}
	}

	public int HitEffectID
	{
		get {
			return hit_effect_id;
		}
	}
	
	public string HitEffectSE
	{
		get {
			return hit_effect_se;
		}
	}

	public string Description
	{
		get { 
		     return description;
		}
	}
	
	/// <summary>
	/// Reads every key with the field's current value passed as the third argument to
	/// JsonValue.get, storing raw numbers; the enum fields are read with their own enum types.
	/// Calling it on an already loaded object passes the earlier values in place of the
	/// initializers.
	/// </summary>
	public void loadJson(Dictionary<string, object> json)
	{
		attack_id           = JsonValue.get<int>   (json, "attack_id",            attack_id);          //!< 攻撃ID
		attack_means        = JsonValue.get<AttackMeans>(json, "attack_means",          attack_means);       //!< 攻撃手段
		attack_type         = JsonValue.get<AttackType>   (json, "attack_type",           attack_type);        //!< 飛翔タイプ
		damage_type         = JsonValue.get<DamageType>   (json, "damage_type",           damage_type);        //!< ダメージタイプ
		ball_speed          = JsonValue.get<float> (json, "ball_speed",            ball_speed);         //!< 飛翔速度
		attack_target       = JsonValue.get<PlaceType>(json, "attack_target",          attack_target);      //!< 攻撃対象
		attack_trigger_target_num = JsonValue.get<int>(json, "attack_trigger_target_num",attack_trigger_target_num);  //!< 範囲優先人数
		simultaneous_num    = JsonValue.get<int>   (json, "simultaneous_num",     simultaneous_num);   //!< 同時発生数
		attack_range        = JsonValue.get<int>   (json, "attack_range",         attack_range);       //!< 攻撃範囲
		characteristic_range= JsonValue.get<int>   (json, "characteristic_range", characteristic_range);//!< 特性範囲
		attack_speed_slow   = JsonValue.get<int>   (json, "attack_speed_slow",    attack_speed_slow);  //!< 攻撃速度低下
		attack_speed_slow_time=JsonValue.get<float>(json, "attack_speed_slow_time",attack_speed_slow_time);//!< 攻撃速度低下効果時間
		move_speed_slow     = JsonValue.get<int>   (json, "move_speed_slow",      move_speed_slow);    //!< 移動速度低下
		move_speed_slow_time= JsonValue.get<float> (json, "move_speed_slow_time", move_speed_slow_time);//!< 移動速度低下効果時間
		support_value       = JsonValue.get<int>   (json, "support_value",        support_value);      //!< 支援側発生数値
		support_time        = JsonValue.get<int>   (json, "support_time",         support_time);       //!< 支援継続時間
		slip_damage_value   = JsonValue.get<float> (json, "slip_damage_value",    slip_damage_value);  //!< 継続ダメージ数値
		slip_damage_time    = JsonValue.get<float> (json, "slip_damage_time",     slip_damage_time);   //!< 継続ダメージ効果時間
		attack_raito        = JsonValue.get<int>   (json, "attack_raito",         attack_raito);       //!< 攻撃力参照率
		apraxia_time        = JsonValue.get<float> (json, "apraxia_time",         apraxia_time);       //!< 行動遅延時間
		summon_wave         = JsonValue.get<string>(json, "summon_wave" ,         summon_wave);        //!< 召喚情報
		herald_effect_id    = JsonValue.get<int>   (json, "herald_effect_id",     herald_effect_id);   //!< 詠唱エフェクトID
		herald_se           = JsonValue.get<string>(json, "herald_se",            herald_se);          //!< 詠唱SE
		herald_wait         = JsonValue.get<float> (json, "herald_wait",          herald_wait);        //!< 詠唱待機時間
		ball_effect_id      = JsonValue.get<int>   (json, "ball_effect_id",       ball_effect_id);     //!< 飛翔エフェクトID
		ball_effect_se      = JsonValue.get<string>(json, "ball_effect_se",       ball_effect_se);     //!< 飛翔時SE
		hit_effect_id       = JsonValue.get<int>   (json, "hit_effect_id",        hit_effect_id);      //!< 命中エフェクトID
		hit_effect_se       = JsonValue.get<string>(json, "hit_effect_se",        hit_effect_se);      //!< 命中SE
		description      = JsonValue.get<string> (json, "description",             description);       //!< 説明文
	}

	/// <summary>
	/// Builds one JSON object by hand, with one key per field, in the order and under the names
	/// loadJson reads. It writes raw stored values rather than the scaled getter values. A comma
	/// goes between pairs and none after the last, so adding a field means adding both an encode
	/// line and a comma line.
	/// </summary>
	public string toJson()
	{
		StringBuilder json = new StringBuilder ();

		json.Append ("{");
			json.Append(JsonValue.encode("attack_id"            , attack_id));
			json.Append(",");
			json.Append(JsonValue.encode("attack_means"         , attack_means));
			json.Append(",");
			json.Append(JsonValue.encode("attack_type"          , attack_type));
			json.Append(",");
			json.Append(JsonValue.encode("damage_type"          , damage_type));
			json.Append(",");
			json.Append(JsonValue.encode("ball_speed"           , ball_speed));
			json.Append(",");
			json.Append(JsonValue.encode("attack_target"        , attack_target));
			json.Append(",");
			json.Append(JsonValue.encode("attack_trigger_target_num", attack_trigger_target_num));
			json.Append(",");
			json.Append(JsonValue.encode("simultaneous_num"     , simultaneous_num));
			json.Append(",");
			json.Append(JsonValue.encode("attack_range"         , attack_range));
			json.Append(",");
			json.Append(JsonValue.encode("characteristic_range" , characteristic_range));
			json.Append(",");
			json.Append(JsonValue.encode("attack_speed_slow"    , attack_speed_slow));
			json.Append(",");
			json.Append(JsonValue.encode("attack_speed_slow_time",attack_speed_slow_time));
			json.Append(",");
			json.Append(JsonValue.encode("move_speed_slow"      , move_speed_slow));
			json.Append(",");
			json.Append(JsonValue.encode("move_speed_slow_time" , move_speed_slow_time));
			json.Append(",");
			json.Append(JsonValue.encode("support_value"        , support_value));
			json.Append(",");
			json.Append(JsonValue.encode("support_time"         , support_time));
			json.Append(",");
			json.Append(JsonValue.encode("slip_damage_value"    , slip_damage_value));
			json.Append(",");
			json.Append(JsonValue.encode("slip_damage_time"     , slip_damage_time));
			json.Append(",");
			json.Append(JsonValue.encode("attack_raito"         , attack_raito));
			json.Append(",");
			json.Append(JsonValue.encode("apraxia_time"         , apraxia_time));
			json.Append(",");
			json.Append(JsonValue.encode("summon_wave"          , summon_wave));
			json.Append(",");
			json.Append(JsonValue.encode("herald_effect_id"     , herald_effect_id));
			json.Append(",");
			json.Append(JsonValue.encode("herald_se"            , herald_se));
			json.Append(",");
			json.Append(JsonValue.encode("herald_wait"          , herald_wait));
			json.Append(",");
			json.Append(JsonValue.encode("ball_effect_id"       , ball_effect_id));
			json.Append(",");
			json.Append(JsonValue.encode("ball_effect_se"       , ball_effect_se));
			json.Append(",");
			json.Append(JsonValue.encode("hit_effect_id"        , hit_effect_id));
			json.Append(",");
			json.Append(JsonValue.encode("hit_effect_se"        , hit_effect_se));
			json.Append(",");
			json.Append(JsonValue.encode("description"       , description));
		json.Append ("}");
		return json.ToString ();
	}

	/// <summary>
	/// Rebuilds the string through toJson on every read, so it reflects the current fields.
	/// </summary>
	public string Json
	{
		get {
			return toJson();
		}
	}
}
}
