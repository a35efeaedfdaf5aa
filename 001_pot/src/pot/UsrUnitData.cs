/*
 * Holds one owned unit's state (ids, level, exp, enhancement values, limit break, evolution,
 * class-change count, cost, dates) and keeps a derived UsrUnitAbility in step with it. Units are
 * built from server JSON, from a CharaParameter, by copying, or from a master id through the
 * private constructor, which the factory methods wrap. Every path loads mst_unit from MstData
 * before calling updateAbility, because the ability is computed from the master record, level and
 * ex values. Exp changes rebuild level and remainder from level 1 against the rarity's level-up
 * table; toJson writes the state back in the key names loadJson reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

namespace pot
{
    /***********************************************************
	 * ユーザデータ：ユニット.
	 ***********************************************************/
    public class UsrUnitData
    {
        /// <summary>
        /// Loaded from "unit_id", or from "id" when that key is absent; ids from generate_id count
        /// upward from __runtime_id.
        /// </summary>
        private long unit_id = 0;// インスタンス毎に異なるユニークID
        private long player_id = 0;	// プレイヤーID
        private int mst_id = 0;	// マスタデータID
        private int _level = 1;	// LV
        private int _max_level = 1;// MAX LV
        /// <summary>
        /// Remainder toward the next level; AddExp and DownExp set it to 0 once max_level is
        /// reached.
        /// </summary>
        private int exp = 0;	// 次のLVまでの経験値（MaxLvで0固定 = レベル分を引いた値）
        private int favorite = 0;	// 0:通常、1:お気に入り
        private int limitover = 0;	// リミットオーバー値
        private int evolution = 0;	// 進化度
        private int cc = 0;	// 転職回数
        /// <summary>
        /// A value of 0 or less means "use the master cost": the Cost getter and loadJson both fall
        /// back to mst_unit.Cost.
        /// </summary>
        private int cost;
        private int ex_hp = 0;	// HP強化値
        private int ex_atk = 0;	// ATK強化値
        private int ex_def = 0;	// DEF強化値
        private int ex_mdef = 0;	// MDEF強化値
        private int ex_lv = 0;	// LV強化値
        private int ex_wt = 0;	// WT強化値（CT抵抗）
        private bool new_flag = false; //＜＜クライアントでのみ使用＞＞

        private int enable = 1;
        // 日時情報
        private DateTime date_insert = DateTime.MinValue;	// 挿入日
        private DateTime date_get = DateTime.MinValue;	// 所得日
        private DateTime date_update = DateTime.MinValue;	// 最終更新日

        /// <summary>
        /// Must be set before updateAbility or updateLevel runs, since UsrUnitAbility is built from
        /// it; the lazy getters below also read through it.
        /// </summary>
        private MstUnitData mst_unit;
        private UsrUnitAbility ability;
        private MstAttackData attack;
        private MstSkillData skill;
        private MstSkillData auto_skill;

        #region プロパティ
        // レベル（内部用）SetはUsrUnitData.updateLevel以外から呼ばないこと.
        private int level { get { return _level; } set { if (mst_unit != null) { Debug.Log(string.Format("{0}:{1}", mst_unit.ResName, value)); } _level = value; } }
        private int max_level { get { return _max_level; } set { _max_level = value; } }
        #endregion プロパティ


        #region コンストラクタ
        /// <summary>
        /// JSONで実態化.
        /// </summary>
        /// <param name="json"></param>
        public UsrUnitData(Dictionary<string, object> json)
        {
            // Fields start at their initializers (level 1, max_level 1, player_id 0), so each
            // missing JSON key keeps those values and player_id falls back to Env.PlayerID.
            loadJson(json);
        }
		
		/// <summary>
		/// 引継用（複製）
		/// </summary>
		/// <param name="src">Source.</param>
		public UsrUnitData(UsrUnitData src)
		{
            // Copies the stored fields and ids but not date_insert or new_flag; mst_unit is looked
            // up again by mst_id, not shared with src.
            unit_id = src.unit_id;
            player_id = src.player_id;
            mst_id = src.mst_id;
            level = src.level;
            max_level = src.max_level;
            exp = src.exp;
            favorite = src.favorite;
            ex_hp = src.ex_hp;
            ex_atk = src.ex_atk;
            ex_def = src.ex_def;
            ex_mdef = src.ex_mdef;
            ex_lv = src.ex_lv;
            ex_wt = src.ex_wt;
            limitover = src.limitover;
            evolution = src.evolution;
            cost = src.cost;
            cc = src.cc;

            date_get = src.date_get;
            date_update = src.date_update;
            mst_unit = MstData.GetUnit(mst_id);
            updateAbility();
		}

        /// <summary>
        /// The first level assignment is overwritten by the level argument two lines later, so
        /// cp.level has no lasting effect.
        /// </summary>
        public UsrUnitData(CharaParameter cp, int level, int exp = 0)
        {
            this.level = cp.level;
            this.mst_id = cp.id;
            this.level = level;
            this.exp = exp;
            favorite = 0;
            limitover = 0;
            evolution = 0;
            date_insert = DateTime.Today;
            date_get = DateTime.Today;
            date_update = DateTime.Today;

            ex_hp = 0;
            ex_atk = 0;
            ex_def = 0;
            ex_mdef = 0;
            ex_wt = 0;
            
            // ex values are zero here, so the first updateAbility yields the unit's base stats at
            // this level; the lines below store the gap to cp's stats as ex values. Example:
            // cp.MaxHp 1200 and base Hp 1000 give ex_hp 200, then the ability is rebuilt with it.
            mst_unit = MstData.GetUnit(mst_id);
            max_level = mst_unit.MaxLevel;
            updateAbility();

            ex_hp = cp.MaxHp - ability.Hp;
            ex_atk = cp.attack - ability.Attack;
            ex_def = cp.defense - ability.Defence;
            ex_mdef = cp.magic_defence - ability.MagicDefence;
            updateAbility();
        }
        #endregion コンストラクタ

        /***********************************************************
		 * empty data
		 ***********************************************************/
        private UsrUnitData(long owner_id, int mst_id, int exp)
        {
            // Takes a fresh id from the shared counter, so each call consumes one.
            unit_id = UsrUnitData.generate_id;
            player_id = owner_id;
            this.mst_id = mst_id;
            level = 1;
            this.exp = exp;
            favorite = 0;
            cc = 0;
            ex_hp = 0;
            ex_atk = 0;
            ex_def = 0;
            ex_mdef = 0;
            ex_lv = 0;
            ex_wt = 0;

            // 進化度はレアリティによって決まる.
            evolution = 0;
            // Rarer units start lower: N, HN, R and any unlisted rarity give 3, SR gives 2, SSR
            // gives 1.
            switch (MstData.mstidGetRare(this.mst_id))
            {
                case RarityKind.N:
                case RarityKind.HN:
                case RarityKind.R:
                default:
                    evolution = 3;
                    break;
                case RarityKind.SR:
                    evolution = 2;
                    break;
                case RarityKind.SSR:
                    evolution = 1;
                    break;
            }

            limitover = 0;
            date_get = DateTime.Today;
            date_update = DateTime.Today;
            mst_unit = MstData.GetUnit(mst_id);
            // For an unknown mst_id the first library entry is used instead and mst_id is
            // rewritten to match; max_level then stays at its initial 1, so the unit already
            // counts as level max.
            if (mst_unit == null)
            {
                mst_unit = MstData.LibraryUnit.Data[0];
                this.mst_id = mst_unit.Id;
            }
            else
            {
                max_level = mst_unit.MaxLevel;
            }
            updateAbility();

        }

        /// <summary>
        /// Shared, process-wide counter read and advanced only through generate_id.
        /// </summary>
        private static long __runtime_id = 9223372034707292160;

        #region プロパティ
        public long UnitID { get{ return unit_id; } set{ unit_id = value; } }
		public long PlayerID { get{ return player_id; } }
        public int MstID { get { return mst_id; } }
		public int Exp { get{ return exp; } }
		/// <summary>
		/// Level and remainder as one number: the table's total for this rarity and level plus the
		/// current remainder. AddExp and DownExp start from it.
		/// </summary>
		public int TotalExp { get { return MstData.LibraryEnhanceLevelupExp.calcTotalExp(Rarity, Level) + Exp; } }
		public RarityKind Rarity { get{ return mst_unit.Rarity; } }
        /// <summary>
        /// Stored as 0 or 1; setting it also passes the new value to UsrData.setFavoriteUnit for
        /// this unit_id.
        /// </summary>
        public bool Favorite
        {
            get { if (favorite != 0) return true; return false; }
            set {
                if (value)
                {
                    favorite = 1;
                }
                else
                {
                    favorite = 0;
                }
                UsrData.setFavoriteUnit(unit_id, value);
            }
        }

        // HP強化値
        public int ExHp { 
            // Each Ex setter stores the value and rebuilds the ability at once, so Ability always
            // reflects it.
            get{return ex_hp;} 
            set{
                ex_hp = value;
                updateAbility();
            } 
        }
        // AP強化値
        public int ExAtk { 
            get{return ex_atk;} 
            set{
                ex_atk = value;
                updateAbility();
            } 
        }
        // DP強化値
        public int ExDef { 
            get{return ex_def;}
            set{
                ex_def = value;
                updateAbility();
            } 
        }
        // MDP強化値
        public int ExMdef { 
            get{return ex_mdef;}
            set{
                ex_mdef = value;
                updateAbility();
            } 
        }
        // WT強化値
        public int ExWT
        {
            get { return ex_wt; }
            set
            {
                ex_wt = value;
                updateAbility();
            }
        }

        /// <summary>
        /// Plain setters: changing LimitBreak does not recompute max_level, which is only derived
        /// from it in loadJson.
        /// </summary>
        public int LimitBreak { get{ return limitover; } set{ limitover = value; } }
        public int Revolusion { get{ return evolution; } set{ evolution = value; } }
        public int CC { get { return cc; } set { cc = value; } }
        /// <summary>
        /// Example: a stored cost of 0 with a master cost of 12 reads as 12; a stored 8 reads as 8.
        /// </summary>
        public int Cost
        {
            get
            {
                if (cost <= 0)
                {
                    return mst_unit.Cost;
                }
                return cost;
            }
            set { cost = value; }
        }
        public int Box { get{ return 0; } }
        public DateTime GetDate { get{ return date_get; } }
        public DateTime SetData { set { date_get = value; } }
        public DateTime LastUpdate { get{ return date_update; } }
        /// <summary>
        /// Lazily loads by indexer when mst_unit is null; the constructors normally set it first.
        /// </summary>
        public MstUnitData MstUnitData
        {
            get
            {
                if (mst_unit == null)
                {
                    mst_unit = MstData.LibraryUnit[mst_id];
                }
                return mst_unit;
            }
        }

        /// <summary>
        /// The public setter rebuilds the ability through updateLevel; the private level setter
        /// only stores the value, plus a Debug.Log of the unit's ResName when mst_unit is set.
        /// </summary>
        public int Level
        { 
            get{return level;}
            set
            {
                level = value;
                updateLevel();
            }
        }

        public int MaxLevel
        {
            get { return max_level; }
            set { max_level = value; }
        }

        /// <summary>
        /// MAXレベルか
        /// </summary>
        public bool isLevelMax { get { return level >= max_level; } }

	    public UsrUnitAbility Ability { get { return ability; } }

	    /// <summary>
	    /// Looked up once and cached; when the master AttackType has no entry it logs a warning and
	    /// uses the first attack in the library.
	    /// </summary>
	    public MstAttackData Attack
        {
            get
            {
                if (attack == null)
                {
                    attack = MstData.LibraryAttack[this.MstUnitData.AttackType];
                    if (attack == null)
                    {
                        Logger.battle.warning("{0}:attack_id:{1}", mst_id, this.MstUnitData.AttackType);
                        attack = MstData.LibraryAttack.Data[0];
                    }
                }
                return attack;
            }
        }

        /// <summary>
        /// Cached on first access from the master's Skill id; the cache is not reset when mst_id
        /// changes.
        /// </summary>
        public MstSkillData Skill
        {
            get
            {
                if (skill == null)
                {
                    skill = MstData.LibrarySkill[this.MstUnitData.Skill];
                }
                return skill;
            }
        }

        /// <summary>
        /// Cached on first access from the master's AutoSkillData.
        /// </summary>
        public MstSkillData AutoSkill
        {
            get
            {
                if (auto_skill == null)
                {
                    auto_skill = this.MstUnitData.AutoSkillData;
                }
                return auto_skill;
            }
        }

        /// <summary>
        /// 新しい報酬としての開封フラグ
        /// </summary>
        public bool NewFlag { get { return new_flag; } set { new_flag = value; } }
        #endregion プロパティ

        #region 初期化
        /// <summary>
        /// クエスト報酬用の固定情報生成.
        /// </summary>
        /// <param name="cp"></param>
        /// <param name="level"></param>
        /// <param name="exp"></param>
        /// <returns></returns>
        public static UsrUnitData EncountUnit(CharaParameter cp, int level, int exp)
        {
            // The CharaParameter constructor leaves unit_id at 0, so a fresh runtime id is
            // assigned here.
            UsrUnitData set = new UsrUnitData(cp, level, exp);
            set.unit_id = UsrUnitData.generate_id;
            return set;
        }

        /// <summary>
        /// Only delegates to updateLevel; it exists so that call sites that change ex values read
        /// separately from level changes.
        /// </summary>
        private void updateAbility()
        {
            updateLevel();
        }

        /// <summary>
        /// updateLevelUp
        /// </summary>
        private void updateLevel()
        {
            // Creates the ability on first use, then reinitializes the same instance, so callers
            // holding Ability see updated values.
            if (ability == null)
            {
                ability = new UsrUnitAbility(mst_unit, level, ex_hp, ex_atk, ex_def, ex_mdef, ex_wt);
            }
            else
            {
                ability.initLevel(mst_unit, level, ex_hp, ex_atk, ex_def, ex_mdef, ex_wt);
            }
        }

		#endregion 初期化
		
		/// <summary>
		/// Copies only the four stat enhancement values; ex_lv and ex_wt stay as they are.
		/// </summary>
		private void CopyExValue(UsrUnitData src)
		{
			ex_hp = src.ex_hp;
            ex_atk = src.ex_atk;
            ex_def = src.ex_def;
            ex_mdef = src.ex_mdef;
		}
		
	    #region JSON
		#region JSON入力
		/// <summary>
		/// Keys are read in pairs where the second key wins: its default is the value just read
		/// from the first key. Example: a payload with both "mst_id" and "puppet_id" ends with the
		/// puppet_id value.
		/// </summary>
		public void loadJson(Dictionary<string, object> json)
		{
            unit_id = JsonValue.get<long>(json, "id"              , 0);
            unit_id = JsonValue.get<long>(json, "unit_id"              , unit_id);
            // Keeps an existing owner as the default when reloading an instance; a new instance
            // defaults to Env.PlayerID.
            if (player_id == 0)
            {
                player_id = JsonValue.get<long>(json, "player_id"          , Env.PlayerID);
            }
            else
            {
                player_id = JsonValue.get<long>(json, "player_id"          , player_id);
            }
            mst_id = JsonValue.get<int>(json, "mst_id"            , 0);
            mst_id  = JsonValue.get<int>(json, "puppet_id"          , mst_id); // 内部値が混在しないように.
            level = JsonValue.get<int>(json, "level"              , level);
            exp = JsonValue.get<int>(json, "exp"                , exp);
            favorite = JsonValue.get<int>(json, "favorite"           , favorite);
            limitover = JsonValue.get<int>(json, "limitover"           , limitover);
            limitover = JsonValue.get<int>(json, "limit_break_count"           , limitover);
            evolution = JsonValue.get<int>(json, "evolution"          , evolution);
            cc = JsonValue.get<int>(json, "cc"                 , cc);
            // The cost is read from "soul_chip"; if absent or 0 or less, it is filled from the
            // master below.
            cost = JsonValue.get<int>(json, "soul_chip"             , cost);

            date_insert = ui_root.instance.GetNowTime();
            date_get = ui_root.instance.GetNowTime();
            // date_get is read from the "date_insert" key, which toJson also writes from date_get;
            // when absent both dates default to the current time.
            date_get = JsonValue.get<DateTime>(json, "date_insert", date_get);

            date_update = ui_root.instance.GetNowTime();
            date_update = JsonValue.get<DateTime>(json, "date_update", date_update);

            ex_hp = JsonValue.get<int>(json, "ex_hp"             , ex_hp);
            // "inherit_*" keys override the "ex_*" ones for HP, ATK, DEF and MDEF; ex_lv and ex_wt
            // have one key each.
            ex_hp = JsonValue.get<int>(json, "inherit_hp"             , ex_hp);
            ex_atk = JsonValue.get<int>(json, "ex_atk"            , ex_atk);
            ex_atk = JsonValue.get<int>(json, "inherit_atk"            , ex_atk);
            ex_def = JsonValue.get<int>(json, "ex_def"            , ex_def);
            ex_def = JsonValue.get<int>(json, "inherit_def"            , ex_def);
            ex_mdef = JsonValue.get<int>(json, "ex_mdef"           , ex_mdef);
            ex_mdef = JsonValue.get<int>(json, "inherit_magic_def"           , ex_mdef);
            ex_lv = JsonValue.get<int>(json, "ex_lv"             , ex_lv);
            ex_wt = JsonValue.get<int>(json, "ex_wt"             , ex_wt);

            // Same fallback as the private constructor: an unknown id becomes the first library
            // unit, and max_level is then left unchanged.
            mst_unit = MstData.GetUnit(mst_id);
            if (mst_unit == null)
            {
                mst_unit = MstData.LibraryUnit.Data[0];
                this.mst_id = mst_unit.Id;
            }
            else
            {
                // Each limit break adds 10 levels. Example: master MaxLevel 50 and limitover 2
                // give max_level 70.
                max_level = mst_unit.MaxLevel + limitover * 10;
            }
            if (cost <= 0)
            {
                cost = mst_unit.Cost;
            }
            // Runs last, after mst_unit, level and every ex value are loaded, so the ability is
            // built from the final state.
            updateAbility();
        }
		#endregion JSON入力
		
		#region JSON出力
		/// <summary>
		/// Builds the object by hand with JsonValue.encode; the required keys are always written,
		/// each followed by a comma before the next.
		/// </summary>
		public string toJson()
		{
			StringBuilder jsonstr = new StringBuilder();
			jsonstr.Append("{");
			jsonstr.Append(JsonValue.encode("id"             , unit_id));
			jsonstr.Append(",");
			jsonstr.Append(JsonValue.encode("player_id"             , player_id));
			jsonstr.Append(",");
			jsonstr.Append(JsonValue.encode("mst_id"               , mst_id));
			jsonstr.Append(",");
			jsonstr.Append(JsonValue.encode("level"                , level));
			jsonstr.Append(",");
			jsonstr.Append(JsonValue.encode("exp"                  , exp));
			jsonstr.Append(",");
			jsonstr.Append(JsonValue.encode("favorite"             , favorite));
			jsonstr.Append(",");
			jsonstr.Append(JsonValue.encode("limitover"            , limitover));
			jsonstr.Append(",");
			// The limit break is written under both keys, so either key read by loadJson finds it.
			jsonstr.Append(JsonValue.encode("limit_break_count"            , limitover));
			jsonstr.Append(",");
			jsonstr.Append(JsonValue.encode("evolution"            , evolution));
			jsonstr.Append(",");
			jsonstr.Append(JsonValue.encode("cc"                   , cc));
			jsonstr.Append(",");
			jsonstr.Append(JsonValue.encode("cost"                 , cost));
			// Each optional value writes its own separating comma, so omitted values leave none
			// behind.
			if (date_get > DateTime.MinValue)
			{
				jsonstr.Append(",");
				jsonstr.Append(JsonValue.encode("date_insert"          , date_get));
			}
			if (date_update > DateTime.MinValue)
			{
				jsonstr.Append(",");
				jsonstr.Append(JsonValue.encode("date_update"          , date_update));
			}
			// Zero enhancement values are omitted; loadJson then keeps its current value for the
			// missing key, which is 0 on a new instance.
			if (ex_hp > 0)
			{
				jsonstr.Append(",");
				jsonstr.Append(JsonValue.encode("ex_hp"                ,ex_hp));
			}
			if (ex_atk > 0)
			{
				jsonstr.Append(",");
				jsonstr.Append(JsonValue.encode("ex_atk"               ,ex_atk));
			}
			if (ex_def > 0)
			{
				jsonstr.Append(",");
				jsonstr.Append(JsonValue.encode("ex_def"               ,ex_def));
			}
			if (ex_mdef > 0)
			{
				jsonstr.Append(",");
				jsonstr.Append(JsonValue.encode("ex_mdef"              ,ex_mdef));
			}
			if (ex_lv > 0)
			{
				jsonstr.Append(",");
				jsonstr.Append(JsonValue.encode("ex_lv"                ,ex_lv));
			}
			if (ex_wt > 0)
			{
				jsonstr.Append(",");
				jsonstr.Append(JsonValue.encode("ex_wt"                ,ex_wt));
			}
			jsonstr.Append("}");
            return jsonstr.ToString();
        }
		public string Json { get{return toJson();} }
		#endregion JSON出力
		#endregion JSON

        /// <summary>
        /// ユニークID生成.
        /// </summary>
        public static long generate_id
        {
            // Post-increment: returns the current value and advances the counter, so consecutive
            // calls give consecutive ids.
            get
            {
                return __runtime_id++;
            }
        }

        /// <summary>
        /// The first condition matches every id from generate_id, because they start at the same
        /// value as __runtime_id.
        /// </summary>
        public bool isDevelop { get{return unit_id >= 9223372034707292160 || player_id == 1000018053; } }
        /***********************************************************
		 * ここから詳細
		 ***********************************************************/
        // これより上はここからは違うユニークID
        public static UsrUnitData createStandalone(int mst_id, int exp = 0)
        {
            // Builds the unit for the current player, then applies inherited class-change bonuses
            // at its own level (1).
            UsrUnitData unit = new UsrUnitData(UsrData.Status.PlayerID, mst_id, exp); ;

            UsrUnitData set = UsrUnitData.ClassChangeUpdate(unit, UsrData.Book.InheritPercent, unit.level);
            return set;
        }

        public static UsrUnitData createBookUnitData(int mst_id, int rev = -1)
        {

            // Starts from a max-level unit; a negative rev means "use the book's InheritPercent".
            UsrUnitData unit = UsrUnitData.createMaxUnitData(mst_id);

            if (rev < 0)
            {
                rev = UsrData.Book.InheritPercent;
            }

            UsrUnitData set = UsrUnitData.ClassChangeUpdate(unit, rev, unit.MstUnitData.MaxLevel);
            return set;
        }

        /// <summary>
        /// Mutates and returns b_unit itself. When the master lists earlier class forms for
        /// b_unit.mst_id, rev percent of each earlier form's max-level stats is carried forward as
        /// ex values, then the unit is set to the given level and cc to the number of earlier
        /// forms.
        /// </summary>
        public static UsrUnitData ClassChangeUpdate(UsrUnitData b_unit, int rev,int level)
        {
            List<int> list = MstData.LibraryClassChangeAfterData.GetClassChangeBeforeList(b_unit.mst_id);
            if (list != null && list.Count > 0)
            {
				UsrUnitData set = null;

                // Serves as the accumulator: its ex values are overwritten on each pass and seed
                // the next form's stats.
                UsrUnitData saveData = UsrUnitData.createMaxUnitData(b_unit.mst_id);
                int class_cnt = list.Count;
                foreach (int mst_id in list)
                {
                    // Each earlier form gets the bonus gathered so far before its stats are read,
                    // so bonuses compound along the list order.
                    UsrUnitData temp = UsrUnitData.createMaxUnitData(mst_id);
                    temp.CopyExValue(saveData);
                    temp.updateLevel();

                    // Integer arithmetic truncates. Example: with rev 10, an Hp of 2005 gives ExHp
                    // 200.
                    saveData.ExHp = temp.Ability.Hp * rev / 100;
                    saveData.ExAtk = temp.Ability.Attack * rev / 100;
                    saveData.ExDef = temp.Ability.Defence * rev / 100;
                    saveData.ExMdef = temp.Ability.MagicDefence * rev / 100;
                }
				
				// No copy is made; the caller's instance receives the result.
				set = b_unit;

                set.CopyExValue(saveData);
                set.Level = level;
                set.updateLevel();

                set.cc = class_cnt;
                return set;
            }

            // Units with no earlier forms come back unchanged, including cc.
            return b_unit;
        }

        /// <summary>
        /// MaxLevelにして返す.
        /// </summary>
        /// <param name="mst_id"></param>
        /// <returns></returns>
        static private UsrUnitData createMaxUnitData(int mst_id)
        {
            // Uses the current player's id; the private constructor already substitutes a fallback
            // master when mst_id is unknown.
            UsrUnitData unitdata = new UsrUnitData(UsrData.Status.PlayerID, mst_id, 0);
            MstUnitData mst_data = unitdata.mst_unit;
            if (mst_data == null)
            {
                return new UsrUnitData(UsrData.Status.PlayerID, mst_id, 0);
            }
            // The public setter also rebuilds the ability at the new level.
            unitdata.Level = mst_data.MaxLevel;
            // The rarity's maximum cost reduction is applied. Example: master cost 20 and
            // MaxCostDown 5 give 15; a result of 0 or less reads back as the master cost.
            unitdata.Cost = mst_data.Cost - MstData.LibraryEnhanceRarity.Get(mst_data.Rarity).MaxCostDown;
            return unitdata;
        }

        #region 経験値加算

        /// <summary>
        /// レベルアップに必要なexp.
        /// </summary>
        public int NextExp
        {
            // Reads the table entry for the unit's rarity and current level, which is the amount
            // the AddExp loop subtracts at that level.
            get
            {
                return MstData.LibraryEnhanceLevelupExp.Get(mst_unit.Rarity, level).Exp;
            }
        }


        /// <summary>
        /// 経験値を直接指定する処理
        /// </summary>
        /// <param name="set_exp"></param>
        public void SetExp(int set_exp)
        {
            // Resets to level 1 with no exp, so AddExp turns set_exp into level and remainder from
            // scratch; a unit whose max_level is 1 stays at level 1.
            level = 1;
            exp = 0;
            AddExp(set_exp);
        }

        /// <summary>
        /// 経験値計算 ※上限メソッド
        /// </summary>
        /// <param name="get_exp"></param>
        public void AddExp(int get_exp)
		{
			// A unit already at max level ignores added exp.
			if (isLevelMax)
			{
				return;
			}
			// 全経験値
			int total = TotalExp + get_exp;
			// Level and remainder are rebuilt from level 1: each pass subtracts that level's
			// requirement and goes up one level. Example with requirements 100 then 150: total 300
			// becomes level 3 with remainder 50, if 50 is below level 3's requirement.
			exp = 0;
			level = 1;

			// 補正の掛かっているレベルアップ経験値
			while (total >= MstData.LibraryEnhanceLevelupExp.Get(mst_unit.Rarity, level).Exp)
			{
				total -= MstData.LibraryEnhanceLevelupExp.Get(mst_unit.Rarity, level).Exp;
				level++;
				if (isLevelMax)
				{
					// Reaching max level discards any leftover, so exp is 0 at max.
					total = 0;
					break;
				}
			}
			
			// After the loop level cannot exceed max_level; this assignment is a clamp.
			if (isLevelMax)
			{
				level = max_level;
			}
			exp = total;

			updateAbility();
		}

        /// <summary>
        /// 減算計算
        /// </summary>
        /// <param name="down_exp"></param>
        public void DownExp(int down_exp)
		{
			// Same rebuild as AddExp, starting from TotalExp minus down_exp; a unit at max level
			// is left unchanged.
			if (isLevelMax)
			{
				return;
			}
			// 全経験値
			int total = TotalExp - down_exp;
			// level is set through the private setter, so the ability is only rebuilt by the
			// updateAbility call at the end.
			exp = 0;
			level = 1;

			// 補正の掛かっているレベルアップ経験値
			while (total >= MstData.LibraryEnhanceLevelupExp.Get(mst_unit.Rarity, level).Exp)
			{
				total -= MstData.LibraryEnhanceLevelupExp.Get(mst_unit.Rarity, level).Exp;
				level++;
				if (isLevelMax)
				{
					total = 0;
					break;
				}
			}
			
			if (isLevelMax)
			{
				level = max_level;
			}
			exp = total;

			updateAbility();
		}
		#endregion 経験値加算

        /// <summary>
        /// ３つのＩＤから？とりあえず生成
        /// </summary>
        /// <param name="owner_id"></param>
        /// <param name="mst_id"></param>
        /// <param name="exp"></param>
        /// <returns></returns>
        public static UsrUnitData createStandalone(long owner_id,int mst_id, int exp){ return new UsrUnitData(owner_id, mst_id, exp); }

        /**
		 * ランダム生成
		 */
        internal static UsrUnitData random(long owner_id, RarityKind kind)
        {
            // Shares Env.Random, so results depend on that generator's state.
            System.Random rand = Env.Random;
            // Keeps units whose rarity enum value does not exceed kind and whose type passes test;
            // at least one must match, since temp[index] is read without a check.
            var temp = MstData.LibraryUnit.Data.Where(u => (int)u.Rarity <= (int)kind && test(u)).ToList();
            int index = rand.Next(temp.Count);
            MstUnitData mst = temp[index];
            // Exp is uniform in [0, LevelupExp × MaxLevel). Example: 100 and 50 give 0 to 4999. It
            // is stored raw, without the AddExp rebuild.
            return new UsrUnitData(owner_id, mst.Id,rand.Next(mst.LevelupExp * mst.MaxLevel));
        }

		/// <summary>
		/// Excludes the rider, magic_knight, wizard and hunter types from random; any other type
		/// passes.
		/// </summary>
		private static bool test(MstUnitData u)
		{
			switch(u.DollType)
			{
			case DollAttackType.rider:
			case DollAttackType.magic_knight:
			case DollAttackType.wizard:
			case DollAttackType.hunter:
				return false;
			default:
				return true;
			}
		}

        /// <summary>
        /// Overwrites this instance's unit data with src's while keeping unit_id, player_id,
        /// favorite and cc; mst_unit is looked up again before the ability is rebuilt.
        /// </summary>
        internal void from(UsrUnitData src)
        {
			mst_id = src.mst_id;
            level = src.level;
            max_level = src.max_level;
            exp = src.exp;
            ex_hp = src.ex_hp;
            ex_atk = src.ex_atk;
            ex_def = src.ex_def;
            ex_mdef = src.ex_mdef;
            ex_lv = src.ex_lv;
            ex_wt = src.ex_wt;
            cost = src.cost;
            limitover = src.limitover;
            evolution = src.evolution;

            date_get = src.date_get;
            date_update = src.date_update;
            mst_unit = MstData.GetUnit(mst_id);
            updateAbility();
        }
	}
}
