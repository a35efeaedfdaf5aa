using System.Xml.Serialization;

namespace pot
{
    #region 以下からマージ動作確認のために移動

    /// <summary>
    /// 属性の加護種別定義
    /// </summary>
    public enum CharaAttributeKind
    {
		/// <summary>
		/// Values are implicit (Fire = 1 up to Rainbow = 7 counting the alias), so new entries
		/// belong at the end.
		/// </summary>
		_none_ = 0,
		Fire,
		Water,
		Wood,
		Light,
		Darkness,
		/// <summary>
		/// Dark is an alias with the same value as Darkness, 5, so Rainbow continues from 5 and
		/// becomes 6. ToString on either one can return either name.
		/// </summary>
		Dark = Darkness,
		Rainbow,
    }

    /// <summary>
    /// 表示内容 : アイテム種別
    /// 管理テーブル : SkillItemMasterテーブル
    /// </summary>
    public enum PowerItemType
    {
        _none_ = 0,
        /// <summary>
        /// Values are explicit and may match table rows, so keep them fixed when renaming.
        /// </summary>
        item1  = 1,	// 通常 : オーブ取得数増加
        item2  = 2,	// 回復 : 魔法・回復・サポート攻撃ヒット時　敵ダメージ10%阻止
        item3  = 3,	// 特攻 : 特攻攻撃（射撃、魔法、回復、サポート）でオーブ2倍
        item4  = 4,	// 特防 : 特攻軽減10%
    }


    /// <summary>
    /// 属性作成パターン
    /// </summary>
    public enum PlacePattern
    {

        /// <summary>
        /// Each pattern has a long name and a one-letter alias with the same value, for example
        /// Normal and N are both 1. Enum.Parse accepts both, but ToString may give either one, so
        /// compare by value.
        /// </summary>
        _none_ = 0,

        //1:　通常
        Normal = 1,

        //2:横3列同じ属性作成
        Horizontal = 2,

        //3:縦4列同じ属性作成
        Virtical = 3,

        //4:3×4ボックス作成
        Box = 4,

        //1:　通常
        N = 1,

        //2:横3列同じ属性作成
        H = 2,

        //3:縦4列同じ属性作成
        V = 3,

        //4:3×4ボックス作成
        B = 4

    }


    /// <summary>
    /// 表示内容 : ガチャ種別
    /// 管理テーブル : gachaテーブル
    /// </summary>
    public enum GachaKind
    {
        /// <summary>
        /// Values are implicit from 0 with no _none_ member, so a default GachaKind is nomal.
        /// </summary>
        nomal = 0,    // 通常のガチャ（全タイプ）
        rare, // レアガチャ（限定ガチャ）
        soul_c // ソウルクリスタルガチャ ガチャ変更は柔軟に対応
    }

    /// <summary>
    /// 表示内容 : タイプ
    /// 管理テーブル : 
    /// </summary>
    public enum AttackType
    {
        /// <summary>
        /// Normal, FireBall and Arrow are aliases of blow (1), fireball (6) and bow (5). A switch
        /// cannot use both names of a pair, and new names should not reuse these numbers by
        /// accident.
        /// </summary>
        _none_ = 0,
        blow = 1,
        cut = 2,
        spear = 3,
        slash = 4,
        bow = 5,
        fireball = 6,
        blazeball = 7,
        magicball = 8,
        spel = 9,
        gate_complete = 10,
        blast = 11,
        gate_summon = 12,
        psi = 13,
        harite = 14,
        shock = 15,
        thunderbolt = 16,
        hail = 17,
        icicle = 18,
        poison_breath = 19,
        wield = 20,
        all_magic = 21,
        Normal = 1,
        FireBall = 6,
        Arrow = 5,
    }

    /// <summary>
    /// 表示内容 : 素材フィルター種別
    /// 管理テーブル : 
    /// </summary>
    public enum CC_Material
    {
        _none_ = 0,

        /// <summary>
        /// Fire materials take 1–4 without a suffix. Each later element adds a block of three
        /// (thread, scissors, cloth), so the water thread is 5 = 1 + 4.
        /// </summary>
        thread = 1,
        scissors = 2,
        cloth = 3,
        rainbow_dorry = 4,

        thread_water = 5,
        scissors_water = 6,
        cloth_water = 7,

        thread_wood = 8,
        scissors_wood = 9,
        cloth_wood = 10,

        thread_light = 11,
        scissors_light = 12,
        cloth_light = 13,

        thread_darkness = 14,
        scissors_darkness = 15,
        cloth_darkness = 16,
    }

    /// <summary>
    /// 表示内容 : 成功・大成功・超成功・進化
    /// 管理テーブル : 
    /// </summary>
    public enum ComposeResultType
    {
        /// <summary>
        /// There is no plain success member. great starts at 1 and the later members follow
        /// implicitly, so keep their order.
        /// </summary>
        _none_ = 0,     // 該当なし
        success_great,  // 大成功
        success_super,  // 超成功
        evolve,         // 進化
		limit_break,	// リミットブレイク
    }

    /// <summary>
    /// 表示内容 : コイン係数
    /// 管理テーブル : 
    /// </summary>
    public enum EnhanceCoinCoefficientKind
    {
        _none_ = 0, // 該当なし
        enhance = 1,    // 強化
    }


    /// <summary>
    /// 表示内容 : フレンドステータス種別
    /// 管理テーブル : 
    /// </summary>
    public enum FriendStatus
    {
        /// <summary>
        /// 0 means no relation. Only the three explicit states below are defined.
        /// </summary>
        _none_ = 0, // 該当なし
        friend = 1,        //　フレンド
        request = 2,        //　フレンド申請中
        reject = 3,        //　フレンド申請却下
    }

    /// <summary>
    /// 表示内容 : パーティーの個別値種別 パーティー
    /// 管理テーブル : 
    /// </summary>
    public enum IndividualsValueType
    {
        /// <summary>
        /// Values are implicit by position (cost_recovery_time = 1 … friend_getGP = 17), so
        /// inserting a member renumbers every later one.
        /// </summary>
        _none_ = 0,                     // 該当なし
        cost_recovery_time,             // コスト回復時間
        normalSummon_needGP,            // 通常召喚必要GP
        rareSummon_needTicket,          // レア召喚必要チケット
        daysEvent_getGP,                // mono_9	日間μイベントで使用するGP
        bossEvent_getGP,                // mono_10	ボスμイベントで使用するGP
        fridayEvent_getGP,              // mono_11	フライデーμイベントで使用するGP
        enhanceEvent_getGP,             // mono_12	強化μイベントで使用するGP
        vs_candidate_resetTime,         // vs_1	vs対戦相手選択時にリスト更新できる間隔　対戦相手選択時にリスト更新出来る秒数（リセットと表現）
        vs_candidate_menber,            // vs_2	次の対戦相手候補リストに登場するメンバー数
        vs_participation_reward,        // vs_4	vs対戦参加報酬金　対戦参加報酬金
        vs_defence_win_getGP,           // vs_5	vs防衛戦勝利時獲得GP　防衛戦勝利時の獲得GP
        vs_helper_getGP,                // vs_7	vs助っ人提供時獲得GP		vs助っ人提供時獲得GP
        reput_doll_hpRecovery,          // rep_d1	評価印ドールHP回復		評価印ドールHP回復率
        reput_doll_addCost,             // rep_d4	評価印ドールコスト補正	評価印ドールコスト補正値
        stamina_recovery,               // mono_13 スタミナ回復（μ）		スタミナ回復（μ）
        adventurer_getGP,               // mono_14 冒険者レベルupで使用するGP		冒険者レベルupで使用するGP
        friend_getGP,                   // mono_15 フレンド申請者数で使うGP
    }

    /// <summary>
    /// 表示内容 : アイテム種別
    /// 管理テーブル : 
    /// </summary>
    public enum ItemKind
    {
        /// <summary>
        /// Values are explicit and grow without gaps from 1 to 35. New kinds should take the next
        /// free number.
        /// </summary>
        _none_ = 0,
        unit = 1,
        spirit_N = 2,
        spirit_R = 3,
        spirit_HR = 4,
        spirit_SR = 5,
        spirit_SP = 6,
        stone = 7,
        coin = 8,
        gacha_ticket = 9,
        map = 10,
        rare_map = 11,
        power_item = 12,
        potion  = 13,
        gacha_point = 14,
        soul_chip = 15,
        // 以下flash化追加分
        orb = 16,
        holy_water = 17,          // かげのシャーペン
        smoke_ball = 18,          // たすけぶね
        pitfall    = 19,          // 踊る魔方陣
        power_booster = 20,       // 力の実
        vigor_ball    = 21,       // 大地の力
        sc_full_ball  = 22,       // 確定ピース
        no_hazure_point_orb = 23, // 抗うもの
        cc_material  = 24,       // CC素材
        event_point  = 25,        // イベントポイント
        holystone    = 26,        // ★石
		stamina_max	 = 27,        // スタミナ上限値上昇
		continue_item = 28,		// 継続石
		box_extend	 = 29,		// ボックス拡張石
		exp_up		= 30,		// 経験値アップ
		event_pt_up = 31,		// イベントポイントアップ
		coin_up		= 32,		// コインアップ
		limit_break_puppet = 33,		// リミットブレイクパペット
		gacha_ticket_piece = 34,		// ガチャチケットピース
		limit_break_puppet_piece = 35,	// リミットブレイクパペットピース
    }

    /// <summary>
    /// 表示内容 : アイテム対象
    /// 管理テーブル : 
    /// </summary>
    public enum ItemTarget
    {
        _none_ = 0,
        floor  = 1, // 床
        soul_crystal = 2, //ソウルクリスタル
        friends_doll = 3,	// フレンドドール
        without = 4,	// なし
    }

    /// <summary>
    /// 表示内容 : 上限値種別
    /// 管理テーブル : 
    /// </summary>
    public enum LimitType
    {
        /// <summary>
        /// Explicit values. doll_cost_max = 9 is the largest.
        /// </summary>
        _none_ = 0,
        player_name = 1,
        max_exp = 2,
        stone = 3,
        coin = 4,
        stamina = 5,
        mail = 6,
        max_mail = 7,
        max_dollbox = 8,
        doll_cost_max = 9,
    }


    /// <summary>
    /// 表示内容 : フィールド配置タイプ
    /// 管理テーブル : 
    /// </summary>
    public enum PlaceType
    {
        _none_ = 0,
        ground = 1, // 地上
        sky = 2,    // 空中
        /// <summary>
        /// all (3) equals ground | sky (1 | 2), but the enum has no [Flags] attribute.
        /// </summary>
        all = 3,    // 地上、空中（両方）
    }

    /// <summary>
    /// 表示内容 : ユニットの加護種別
    /// 管理テーブル : 
    /// </summary>
    public enum SkillAttributeTarget
    {
        /// <summary>
        /// The first five values match CharaAttributeKind Fire through Darkness (1–5). Self_One = 6
        /// takes the slot that Rainbow has there.
        /// </summary>
        _none_ = 0,
        Fire = 1,
        Water = 2,
        Wood = 3,
        Light = 4,
        Darkness = 5,
        Self_One = 6, //自身
    }

    /// <summary>
    /// 表示内容 : 排出位置
    /// 管理テーブル : 
    /// </summary>
    public enum PutPosition
    {
        _none_ = 0,
        forward = 1,
        backward = 2
    }



    #endregion

}
