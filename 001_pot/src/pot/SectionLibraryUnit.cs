using System.Collections.Generic;
using System.Text;
using CTFramework.Common;

namespace pot
{
	/// <summary>
	/// 誕生した人形のマスターデータ表示クラス
	/// </summary>
	public class MstUnitData
	{
	    /// <summary>
	    /// Fields left out of the JSON keep these initial values, because loadJson passes each
	    /// current value to JsonValue.get as its fallback.
	    /// </summary>
	    private int mst_id = 0;                     //マスターID
		private int number = 0;                     //No。
		private string name;                        //キャラクター名
		private string res_name;                    //リソースファイル名
		private RarityKind rarity;
		private CharaAttributeKind zokusei;
		private int price;                          //売却価格
		private int enhance_exp;                    //強化した際に得られる経験値
		private DollAttackType type;                //攻撃タイプ
		private PlacePattern place_pattern;         //配置パターン
		private int soul_chip = 0;                  //編成時のコスト
		private int spend_orb = 0;                  //ガチャ消費オーブ
		private int grow_max;                       //レベルが最大値
		/// <summary>
		/// levelup_exp, hp_max, recovery, attack_max and defence_max are never read by loadJson or
		/// written by toJson, so they always keep these initial values.
		/// </summary>
		private int levelup_exp = 100;              //１つ上のレベルにあげるのに必要な経験値量
		private int hp;                             //HP
		private string hp_curve;                    //HPの成長曲線
		private int hp_max = 1000;                  //HPMax
		private int recovery = 3;                   //回復力
		private int atk_ground;                     //物理攻撃力
		private string atk_curve;                   //物理攻撃力の成長曲線
		private int attack_max = 1000;              //物理攻撃力の最大値
		private int atk_speed = 0;                  //攻撃間隔の秒数
		private string atk_speed_curve;             //攻撃間隔の成長曲線
		private int atk_range = 0;                  //攻撃範囲

		private int proximity_atk_id = 0;           //近距離攻撃MstID
		private int far_atk_id = 0;                 //遠距離攻撃MstID

		private int defence;                        //物理防御力
		private string defence_curve;               //物理防御力の成長曲線
		private int defence_max = 1000;             //物理防御力の最大値
		private int magic_defence;                  //魔法防御力
		private string magic_defence_curve;         //魔法防御力の成長曲線
		private int move_speed = 0;                 //移動速度
		private string move_speed_curve;            //移動速度の成長曲線
		private int skill = 0;                      //MstSkillID
		private int auto_skill = 0;                 //AutoSkillMstID
		private int sprite_w = 0;                   //スプライト幅
		private int shadow_en = 0;                  //影表示の有無
		private int effect_y = 0;                   //エフェクト表示位置
		private int status_y = 0;                   //ステータス表示位置
		private float hit_radius;                   //ヒット半径
		private string description = string.Empty;  //解説
		private ComposeResultType compose_result;   //合成してなる形質
		private System.DateTime release_date;       //実装日

		//キャッシュ
		MstBattleLevelSparationData	cost_curve_data;
		MstBattleLevelSparationData	grow_curve_data;
		MstBattleLevelSparationData hp_curve_data;
		MstBattleLevelSparationData atk_curve_data;
		MstBattleLevelSparationData atk_speed_curve_data;
		MstBattleLevelSparationData defence_curve_data;
		MstBattleLevelSparationData magic_defence_curve_data;
		MstBattleLevelSparationData move_speed_curve_data;

		/// <summary>
		/// HPカーブデータ
		/// </summary>
		/// <value>The hp curve data.</value>
		public MstBattleLevelSparationData HpCurveData {
			get {
				// The cache is filled on first read and never cleared, so calling loadJson again
				// with a new hp_curve keeps returning the old curve. A null result from Get is not
				// cached and is looked up again on every read.
				if (	hp_curve_data == null ){	//遅延生成
					hp_curve_data = MstData.BattleLevelupStatusData.Get( hp_curve );
				}
				return	hp_curve_data;
			}
		}

		/// <summary>
		/// 攻撃力カーブデータ
		/// </summary>
		/// <value>The atk curve data.</value>
		public MstBattleLevelSparationData AtkCurveData {
			get {
				// Same lazy fill as HpCurveData: the first non-null lookup for atk_curve is kept
				// until the object is discarded.
				if (	atk_curve_data == null ){	//遅延生成
					atk_curve_data = MstData.BattleLevelupStatusData.Get( atk_curve );
				}
				return	atk_curve_data;
			}
		}

		/// <summary>
		/// 攻撃間隔カーブデータ
		/// </summary>
		/// <value>The atk speed curve data.</value>
		public MstBattleLevelSparationData AtkSpeedCurveData {
			get {
				if (	atk_speed_curve_data == null ){	//遅延生成
					atk_speed_curve_data = MstData.BattleLevelupStatusData.Get( atk_speed_curve );
				}
				return	atk_speed_curve_data;
			}
		}

		/// <summary>
		/// 物理防御力のカーブデータ
		/// </summary>
		/// <value>The defence curve data.</value>
		public MstBattleLevelSparationData DefenceCurveData {
			get {
				if (	defence_curve_data == null ){	//遅延生成
					defence_curve_data = MstData.BattleLevelupStatusData.Get( defence_curve );
				}
				return	defence_curve_data;
			}
		}

		/// <summary>
		/// 魔法防御力カーブデータ
		/// </summary>
		/// <value>The magic defence curve data.</value>
		public MstBattleLevelSparationData MagicDefenceCurveData {
			get {
				if (	magic_defence_curve_data == null ){	//遅延生成
					magic_defence_curve_data = MstData.BattleLevelupStatusData.Get( magic_defence_curve );
				}
				return	magic_defence_curve_data;
			}
		}

		/// <summary>
		/// 移動力カーブデータ
		/// </summary>
		/// <value>The move speed curve data.</value>
		public MstBattleLevelSparationData MoveSpeedCurveData {
			get {
				if (	move_speed_curve_data == null ){	//遅延生成
					move_speed_curve_data = MstData.BattleLevelupStatusData.Get( move_speed_curve );
				}
				return	move_speed_curve_data;
			}
		}

		/**
		 * コンストラクタ
		 */
		public MstUnitData(Dictionary<string, object> json) {
			// The constructor only delegates, so every rule in loadJson applies to a freshly built
			// record too.
			loadJson( json );
		}

		/// <summary>
		/// マスターID
		/// </summary>
		/// <returns>The mst I.</returns>
		public int Id	{
			get{ return mst_id; }
		}

		/// <summary>
		/// No.
		/// </summary>
		/// <returns>The number.</returns>
		public int Number {
			get { return number; }
		}

		/// <summary>
		/// キャラクター名
		/// </summary>
		/// <returns>The name.</returns>
		public string Name {
			get { return name; }
		}

		/// <summary>
		/// リソースネーム
		/// </summary>
		/// <value>The name of the res.</value>
		public string ResName	{
			get{ return res_name; }
		}

		/// <summary>
		/// レアリティ
		/// </summary>
		/// <value>The rarity.</value>
		public RarityKind Rarity {
			get{ return rarity; }
		}

		/// <summary>
		/// タイプ
		/// </summary>
		/// <value>The type.</value>
		public DollTyep Type	{
			// This reinterprets the stored DollAttackType value as DollTyep by its number, so the
			// two enums must keep matching numeric values.
			get{ return (DollTyep)type; }
		}


		/// <summary>
		/// タイプ
		/// </summary>
		/// <value>The type.</value>
		public DollAttackType DollType	{
			get{ return type; }
		}


		/// <summary>
		/// 売却価格
		/// </summary>
		/// <returns>The price.</returns>
		public int Price {
			get { return price; }
		}

		/// <summary>
		/// 強化した際に得られる経験値
		/// </summary>
		/// <value>The level up price.</value>
		public int EnhanceExp {
			get { return enhance_exp; }
		}

		/// <summary>
		/// 配置パターン
		/// </summary>
		/// <value>The place pattern.</value>
		public PlacePattern PlacePattern	{
			get{ return place_pattern; }
		}

		/// <summary>
		/// ガチャで消費するコスト
		/// </summary>
		/// <value>The orb.</value>
		public int SpendOrb {
			get { return spend_orb; }
		}

		/// <summary>
		/// 合成素材になったときに得られるコスト
		/// </summary>
		/// <value>The cost.</value>
		public int Cost {
			get { return soul_chip; }
		}

		/// <summary>
		/// 最大レベル
		/// </summary>
		/// <value>The maximum level.</value>
		public int MaxLevel {
			get { return grow_max; }
		}

		/// <summary>
		/// 次のレベルに行くのに必要な経験値
		/// </summary>
		/// <value>The level up exp.</value>
		public int LevelupExp {
			get { return levelup_exp; }
		}

		/// <summary>
		/// HP
		/// </summary>
		/// <value>The hp.</value>
		public int Hp {
			get { return hp; }
		}

		/// <summary>
		/// HPの最大値
		/// </summary>
		/// <value>The maximum HP.</value>
		public int HpMax {
			get { return hp_max; }
		}

		/// <summary>
		/// HPの回復数
		/// </summary>
		/// <value>The recovery.</value>
		public int Recovery {
			get { return recovery; }
		}

		/// <summary>
		/// 攻撃力
		/// </summary>
		/// <value>The attack.</value>
		public int Attack	{
			get{ return atk_ground; }
		}

		/// <summary>
		/// 攻撃力の最大値
		/// </summary>
		/// <value>The maximum attack.</value>
		public int AttackMax {
			get { return attack_max; }
		}

		/// <summary>
		/// 攻撃範囲
		/// </summary>
		/// <value>The attack range.</value>
		public float AttackRange	{
			// atk_range is stored in hundredths, for example 250 becomes 2.5f.
			get{ return atk_range / 100f; }
		}


		/// <summary>
		/// MstID
		/// </summary>
		/// <value>The attack speed.</value>
		public int AttackSpeed	{
			// This returns the raw id into LibraryAttackIntervalData, not a time; use
			// AttackSpeedValue for seconds.
			get{ return atk_speed; }
		}



		/// <summary>
		/// 攻撃間隔
		/// </summary>
		/// <value>The attack speed.</value>
		public float AttackSpeedValue	{
			// WaitTimeMs is in milliseconds, so 1500 becomes 1.5f seconds. This is looked up on
			// every read and is not cached like the curve data.
			get{ return MstData.LibraryAttackIntervalData.Get( atk_speed ).WaitTimeMs/1000f; }
		}


		/// <summary>
		/// 近距離攻撃ID
		/// </summary>
		/// <value>The proximity atk identifier.</value>
		public int ProximityAtkId {
			get {
				return proximity_atk_id;
			}
		}

		/// <summary>
		/// 近距離攻撃のデータ
		/// </summary>
		/// <value>The proximity attack data.</value>
		public MstAttackData ProximityAttackData	{
			// Unlike FarAttackData, this has no fallback to entry 0, so a missing id is passed
			// straight to the caller.
			get{ MstAttackData	mst = MstData.LibraryAttack[ProximityAtkId];
				return	mst;
			}
		}

		/// <summary>
		/// 攻撃種別
		/// </summary>
		/// <value>The type of the attack.</value>
		public int AttackType	{
			// Despite its name, this returns far_atk_id, the same value as FarAtkId.
			get{ return far_atk_id; }
		}

		/// <summary>
		/// 遠距離攻撃ID
		/// </summary>
		/// <value>The proximity atk identifier.</value>
		public int FarAtkId	{
			get {
				return far_atk_id;
			}
		}

		/// <summary>
		/// 攻撃のデータ
		/// </summary>
		/// <value>The attack data.</value>
		public MstAttackData FarAttackData	{
			get{
				// An id of 0 means no ranged attack, and entry 0 of the attack table is returned
				// as a placeholder. This needs that table to hold at least one entry.
				if( far_atk_id == 0 )	return	MstData.LibraryAttack.Data[0];	//ダミー格納
				MstAttackData	mst = MstData.LibraryAttack[FarAtkId];
				if( mst == null ){
					// An unknown id is logged and replaced by entry 0, so callers always get a
					// non-null record.
					UnityEngine.Debug.Log( string.Format("error ({0}){{attack_type:{1}}}", mst_id, far_atk_id ));
					mst = MstData.LibraryAttack.Data[0];
				}
				return	mst;
			}
		}

		/// <summary>
		/// 物理防御力
		/// </summary>
		/// <value>The defence.</value>
		public int Defence	{
			get{ return defence; }
		}

		/// <summary>
		/// 物理防御力の最大値
		/// </summary>
		/// <value>The maximum defence.</value>
		public int DefenceMax {
			get { return defence_max; }
		}

		/// <summary>
		/// 魔法防御力
		/// </summary>
		/// <value>The magic defence.</value>
		public int MagicDefence	{
			get{ return magic_defence; }
		}

		/// <summary>
		/// ゾクセイ
		/// </summary>
		/// <value>The type.</value>
		public CharaAttributeKind Zokusei	{
			get{ return zokusei ; }
		}

		/// <summary>
		/// スキルのデータ
		/// </summary>
		/// <value>The skill.</value>
		public int Skill	{
			get{ return skill; }
		}

		/// <summary>
		/// スキルのデータ取得
		/// </summary>
		/// <value>The skill data.</value>
		public MstSkillData SkillData	{
			get{
				MstSkillData mst = MstData.LibrarySkill[skill];
				if( mst == null ){
					// An unknown skill id falls back to entry 0, the same pattern as
					// FarAttackData.
					return MstData.LibrarySkill.Data[0];
				}
				return	mst;
			}
		}

		/// <summary>
		/// 自動スキル
		/// </summary>
		/// <value>The auto skill.</value>
		public int AutoSkill {
			get { return auto_skill; }
		}

		/// <summary>
		/// 自動スキルのデータ
		/// </summary>
		/// <value>The auto skill data.</value>
		public MstSkillData AutoSkillData	{
			// This has no fallback, so an auto_skill id with no matching entry reaches the caller
			// as whatever the indexer returns.
			get{ return MstData.LibrarySkill[auto_skill]; }
		}

		/// <summary>
		/// 移動速度
		/// </summary>
		/// <value>The move speed.</value>
		public int MoveSpeed	{
			get{ return move_speed; }
		}


		/// <summary>
		/// 移動速度
		/// </summary>
		/// <value>The move speed value.</value>
		public float MoveSpeedValue	{
			// Speed is divided by 1000, so 2000 becomes 2.0f.
			get{ return MstData.LibraryMoveSpeedData.Get( move_speed ).Speed/1000f; }
		}

		/// <summary>
		/// スプライト幅 
		/// </summary>
		/// <value>The sprite width.</value>
		public int spriteWidth	{
			get{ return sprite_w; }
		}

		/// <summary>
		/// 影のマネージメント
		/// </summary>
		/// <value>The shadow enable.</value>
		public int shadowEnable	{
			get{ return shadow_en; }
		}

		/// <summary>
		/// 攻撃バトルで使われるエフェクトの表示座標Y位置
		/// </summary>
		/// <value>The effect y.</value>
		public int EffectY {
			get { return effect_y; }
		}

		/// <summary>
		/// HPなどのパラメータのマスクスプライトの表示座標Y位置
		/// </summary>
		/// <value>The status y.</value>
		public int StatusY {
			get { return status_y; }
		}

		/// <summary>
		/// ヒット半径
		/// </summary>
		/// <value>The hit radius.</value>
		public float HitRadius {
			get { return hit_radius; }
		}

		/// <summary>
		/// 解説
		/// </summary>
		/// <value>The description.</value>
		public string Description {
			get { return description; }
		}

		/// <summary>
		/// 合成してなる形質
		/// </summary>
		/// <value>The compose result.</value>
		public ComposeResultType ComposeResult {
			get { return compose_result; }
		}

		/// <summary>
		/// 実装日
		/// </summary>
		/// <value>The release date.</value>
		public System.DateTime ReleaseDate {
			get { return release_date; }
		}


		/// <summary>
		/// リソースID（MSTIDをそのまま返す）
		/// </summary>
		/// <returns>The identifier.</returns>
		/// <param name="id">Identifier.</param>
		public static int ResId(int id) {
			// Resource ids equal master ids, so the input is returned unchanged.
			return	id;
		}

		/// <summary>
		/// Each key that is missing keeps the field's current value, so calling this again on an
		/// existing record only overwrites the keys present. It does not reset the cached curve
		/// data.
		/// </summary>
		public void loadJson(Dictionary<string, object> json) {
			mst_id = JsonValue.get(json, "mst_id", mst_id);
			number = JsonValue.get(json, "number", number);
			name = JsonValue.get(json, "name", name);
			res_name = JsonValue.get(json, "res_name", res_name);
			rarity = JsonValue.get(json, "rarity", rarity);
			zokusei = JsonValue.get(json, "zokusei", zokusei );
			price = JsonValue.get(json, "price", price);
			enhance_exp = JsonValue.get(json, "enhance_exp", enhance_exp);
			type = JsonValue.get(json, "type", type);
			place_pattern = JsonValue.get(json, "place_pattern", place_pattern);
			soul_chip = JsonValue.get(json, "soul_chip", soul_chip);
			spend_orb = JsonValue.get(json, "spend_orb", spend_orb);
			grow_max = JsonValue.get(json, "grow_max", grow_max);
			hp = JsonValue.get(json, "hp", hp);
			hp_curve = JsonValue.get(json, "hp_curve", hp_curve);
			atk_ground = JsonValue.get(json, "atk_ground", atk_ground);
			atk_curve = JsonValue.get(json, "atk_curve", atk_curve);
			atk_speed = JsonValue.get(json, "atk_speed", atk_speed);
			atk_speed_curve = JsonValue.get(json, "atk_speed_curve", atk_speed_curve);
			atk_range = JsonValue.get(json, "atk_range", atk_range);
			proximity_atk_id = JsonValue.get(json, "proximity_atk_id", proximity_atk_id);
			far_atk_id = JsonValue.get(json, "far_atk_id", far_atk_id);
			defence = JsonValue.get(json, "defence", defence);
			defence_curve = JsonValue.get(json, "defence_curve", defence_curve);
			magic_defence = JsonValue.get(json, "magic_defence", magic_defence);
			magic_defence_curve = JsonValue.get(json, "magic_defence_curve", magic_defence_curve);
			move_speed = JsonValue.get(json, "move_speed", move_speed);
			move_speed_curve = JsonValue.get(json, "move_speed_curve", move_speed_curve);
			skill = JsonValue.get(json, "skill", skill);
			auto_skill = JsonValue.get(json, "auto_skill", auto_skill);
			sprite_w = JsonValue.get(json, "sprite_w", sprite_w);
			shadow_en = JsonValue.get(json, "shadow_en", shadow_en);
			effect_y = JsonValue.get(json, "effect_y", effect_y);
			status_y = JsonValue.get(json, "status_y", status_y);
			hit_radius = JsonValue.get(json, "hit_radius", hit_radius);
			release_date = JsonValue.get(json, "release_date", release_date);
			compose_result = JsonValue.get(json, "compose_result", compose_result);
			description = JsonValue.get(json, "description", description);
		}

		/// <summary>
		/// Keys are written in the same order as loadJson reads them, except the five unloaded
		/// fields, which are not written at all.
		/// </summary>
		public string toJson() {
			StringBuilder json = new StringBuilder();
			json.Append("{");
			json.Append(JsonValue.encode("mst_id", mst_id)); json.Append(",");
			json.Append(JsonValue.encode("number", number)); json.Append(",");
			json.Append(JsonValue.encode("name", name)); json.Append(",");
			json.Append(JsonValue.encode("res_name", res_name)); json.Append(",");
			json.Append(JsonValue.encode("rarity", rarity)); json.Append(",");
			json.Append(JsonValue.encode("zokusei", zokusei)); json.Append(",");
			json.Append(JsonValue.encode("price", price)); json.Append(",");
			json.Append(JsonValue.encode("enhance_exp", enhance_exp)); json.Append(",");
			json.Append(JsonValue.encode("type", type)); json.Append(",");
			json.Append(JsonValue.encode("place_pattern", place_pattern)); json.Append(",");
			json.Append(JsonValue.encode("soul_chip", soul_chip)); json.Append(",");
			json.Append(JsonValue.encode("spend_orb", spend_orb)); json.Append(",");
			json.Append(JsonValue.encode("grow_max", grow_max)); json.Append(",");
			json.Append(JsonValue.encode("hp", hp)); json.Append(",");
			json.Append(JsonValue.encode("hp_curve", hp_curve)); json.Append(",");
			json.Append(JsonValue.encode("atk_ground", atk_ground)); json.Append(",");
			json.Append(JsonValue.encode("atk_curve", atk_curve)); json.Append(",");
			json.Append(JsonValue.encode("atk_speed", atk_speed)); json.Append(",");
			json.Append(JsonValue.encode("atk_speed_curve", atk_speed_curve)); json.Append(",");
			json.Append(JsonValue.encode("atk_range", atk_range)); json.Append(",");
			json.Append(JsonValue.encode("proximity_atk_id", proximity_atk_id)); json.Append(",");
			json.Append(JsonValue.encode("far_atk_id", far_atk_id)); json.Append(",");
			json.Append(JsonValue.encode("defence", defence)); json.Append(",");
			json.Append(JsonValue.encode("defence_curve", defence_curve)); json.Append(",");
			json.Append(JsonValue.encode("magic_defence", magic_defence)); json.Append(",");
			json.Append(JsonValue.encode("magic_defence_curve", magic_defence_curve)); json.Append(",");
			json.Append(JsonValue.encode("move_speed", move_speed)); json.Append(",");
			json.Append(JsonValue.encode("move_speed_curve", move_speed_curve)); json.Append(",");
			json.Append(JsonValue.encode("skill", skill)); json.Append(",");
			json.Append(JsonValue.encode("auto_skill", auto_skill)); json.Append(",");
			json.Append(JsonValue.encode("sprite_w", sprite_w)); json.Append(",");
			json.Append(JsonValue.encode("shadow_en", shadow_en)); json.Append(",");
			json.Append(JsonValue.encode("effect_y", effect_y)); json.Append(",");
			json.Append(JsonValue.encode("status_y", status_y)); json.Append(",");
			json.Append(JsonValue.encode("hit_radius", hit_radius)); json.Append(",");
			json.Append(JsonValue.encode("release_date", release_date)); json.Append(",");
			json.Append(JsonValue.encode("compose_result", compose_result)); json.Append(",");
			json.Append(JsonValue.encode("description", description));
			json.Append("}");
			return json.ToString();
		}

		internal string Json {
			get { return toJson(); }
		}

	}


	/// <summary>
	/// 誕生した人形のマスターデータ表示クラス
	/// </summary>
	public class MstLibraryUnitData {
		private List<MstUnitData> data = new List<MstUnitData>();

		/**
		 * コンストラクタ
		 */
		public MstLibraryUnitData(Dictionary<string, object> json) {
			loadJson( json );
		}

		/// <summary>
		/// サーバから取得したデータを返します。.
		/// </summary>
		/// <returns>Data</returns>
		public List<MstUnitData> Data
		{
			get { return data; }
		}


		/**
		 * MSTデータ取得
		 */
		public MstUnitData Get(int mst_id)
		{
			// Records are found by a linear search, and the first record with the matching id wins
			// when ids are duplicated.
			MstUnitData mst = data.Find((MstUnitData a) => a.Id == mst_id);
			if( mst == null )
			{
				// On a miss this logs an error and returns null, and MstIDToResName is called only
				// to add detail to the log.
				UnityEngine.Debug.LogError(string.Format("MstLibraryUnitData.Get({0}:{1})", mst_id, MstData.MstIDToResName(mst_id)));	//Jenkinsビルドエラー回避
			}
			return mst;
		}

		/// <summary>
		/// 存在確認
		/// </summary>
		/// <returns>true=存在する</returns>
		/// <param name="mst_id">MSTID</param>
		public bool Contains(int mst_id)
		{
		    // Unlike Get, this does not log when nothing is found.
		    MstUnitData mst = data.Find((MstUnitData a) => a.Id == mst_id);
			if( mst == null )	return	false;
			return	true;
		}

		public MstUnitData this[int mst_id] {
			get {
				return Get(mst_id);
			}
		}


		/**
		 * MST_IDを取得
		 */
		public long MstIdGet(string res_name)
		{
		    MstUnitData mst = data.Find((MstUnitData a) => a.ResName == res_name);
			if( mst == null )
			{
				UnityEngine.Debug.LogError(string.Format("MstLibraryUnitData.MstIdGet({0})",res_name));	//Jenkinsビルドエラー回避
				// Returns 0 when no record has that resource name, so 0 must not be used as a real
				// id.
				return 0;
			}
			return mst.Id;
		}


		/// <summary>
		/// JSONをロードして、データ格納先のクラスにデータを格納する.
		/// </summary>
		/// <param name="json">解析済みJSONオブジェクト Dictionary</param>
		public void loadJson(Dictionary<string, object> json) {
			// The "items" key is required and an error is thrown when it is missing. Each call
			// appends records and never clears old ones, so loading twice duplicates them.
			List<object> items = json["items"] as List<object>;
			foreach (object item in items) {
				data.Add(new MstUnitData(item as Dictionary<string, object>));
			}
		}
	}

}
