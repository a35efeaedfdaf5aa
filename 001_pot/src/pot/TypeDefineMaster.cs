using System.Xml.Serialization;

namespace pot
{
    /// <summary>
    /// 属性の加護種別定義
    /// </summary>
    public enum AttackMeans
    {
		/// <summary>
		/// Implicit values, so the order fixes the numbers: ProximityPhysicsAttack = 1,
		/// Range2TongueAttack = 19.
		/// </summary>
		_none_ = 0,
		ProximityPhysicsAttack,		// 物理攻撃（近）
		FarPhysicsAttack,			// 物理攻撃（遠）
		FarMagicAttack,				// 魔法攻撃（遠）：スピード魔法玉
		FarMagicAttackSlow,			// 魔法攻撃（遠）：スロー魔法玉
		HpRecovery,					// 体力回復
		Support,					// サポート
		GateComplete,				// ゲート完成（改造を満たした時）
		Blast,						// 大爆発（特殊、特攻扱い）
		GateSummon,					// ゲート召喚
		PsiAttack,                  // 念属性 念波
		HariteAttack,               // 念属性 反射波
		JumpAttack,                 // ジャンプ攻撃
		ThunderboltAttack,          // 雷雲：落雷
		HailAttack,                 // 雷雲：雹
		IcicleAttack,               // 雪だるま：つらら
		PoisonBreathAttack,         // 聖魔龍：毒吐き
		WieldAttack,                // 【ようせいけん】ようせい：ようじゅつ
		Range1TongueAttack,         // 舌攻撃射程１
		Range2TongueAttack,         // 舌攻撃射程２
	}

    /// <summary>
    /// 表示内容 : ダメージ種別
    /// </summary>
    public enum DamageType
    {
        _none_ = 0,
        physics = 1,    // 物理
        magic = 2,      // 魔法
        recovery = 3,   // 回復
        support = 4,    // サポート
    }

    /// <summary>
    /// 表示内容 : パペット攻撃モーションタイプ種別
    /// </summary>
    public enum DollAttackType
    {
        /// <summary>
        /// Implicit values from fighter = 1. Entries that look unused still hold their places, and
        /// removing one renumbers every later entry.
        /// </summary>
        _none_ = 0,
		fighter, //ファイター
		rider, //ライダー
		magic_knight, //マジックナイト
		wizard, //ウィザード
		hunter, //ハンター
		healer, //ヒーラー
		dorry, //ドリー
		gate, //ゲート
		underground,			// 地中	新規登録
		itme_bomb,				// アイテム爆弾	新規登録
		frog,					// かえる／Arの上を飛ぶ
		cannon,					// 大砲
		summoner,				// 召喚物
		psychics,				// 念属性
		metal_slime,            // あかいメタル 
		ninja,                  // にんじゃ
		ghost,                  // 烏天狗
		sperm,                  // 存在しない
		magician,               // 火の意志
		sumo_wrestler,          // ふとっち
		MOUKINRUI,              // モー菌類
		vampire,                // ゼロマタリゲ 〜世界で一番悪いD〜
		landing_dragon,         // 着地邪竜
		gib_boss,               // ガーブ
		haste,                  // ハヤテ
		fusion,                 // フュージョン
		golem,                  // ゴーレム
		dark_clouds_drifting,   // 暗雲
		devil,                  // 使い魔
		club_man,               // クラブマン
		wyburn,                 // ワイバーン
		test_125,				// どんぐりタイプ
		test_150,				// サンショウウオタイプ
		test_175,				// カエルタイプ
		test_200,               // サルタイプ
		test_225,				// リスタイプ
		test_250,				// ハチ
		overlimitdoll,			// オーバーリミットパペット
		overlimitdoll_piece,	// オーバーリミットパペットピース
		debug,					// デバッグ用のパペット
    }

    /// <summary>
    /// 表示内容 : ユニット種別
    /// 管理テーブル : 
    /// </summary>
    public enum DollTyep
    {
        /// <summary>
        /// Implicit values, enhance = 1 up to support = 7.
        /// </summary>
        _none_ = 0,
        // 強化
        enhance,
        // 進化
        evolve,
        // 無効化
        disability,
        // 攻撃系
        attack,
        // 防御系
        defence,
        // 回復系
        recovery,
        // サポート系
        support,
    }

    /// <summary>
    /// 表示内容 : ドロップ品種別
    /// </summary>
    public enum DropItemType
    {
        /// <summary>
        /// Implicit values, Coin = 1 up to GachaPoint2 = 10.
        /// </summary>
        _none_ = 0,
        Coin, // コイン
        Stone, // ★石
        Soul,	// ソウルクリスタル
        Map, // 獲得マップ
        RareMap, // 獲得レアマップ
        RareGacha,//獲得レアガチャ
        SpiritSupport, //スピリット★１～３
        SpiritRare,//スピリット★４以上
        GachaPoint1,   // ガチャポイント1
        GachaPoint2,   // ガチャポイント2
    }

    /// <summary>
    /// 表示内容 : アチーブメント種別
    /// </summary>
    public enum EAchievement
    {
        /// <summary>
        /// _none_ gets 0 implicitly.
        /// </summary>
        _none_,
        /// <summary>
        /// Each achievement is one bit, so they combine with |. ACHEVEMENT_ALL = 1 | 2 | 4 = 7, and
        /// it must be updated if a bit is added.
        /// </summary>
        ACHEVEMENT_1 = 1,				// 残スタミナβ＋残スタミナμ<=50...1
        ACHEVEMENT_2 = (1 << 1),		// ドール進化回数β+ドール進化回数μ >= 10   2	
        ACHEVEMENT_3 = (1 << 2),		// 強化成功（大）回数+強化成功（超）回数>=5  4
        ACHEVEMENT_ALL = 7,				// 確定条件 (get_NONE)
    }

    /// <summary>
    /// 表示内容 : 敵出現種別
    /// 管理テーブル : 
    /// </summary>
    public enum EncountGroupTypes
    {
        /// <summary>
        /// wave is 0 and is the default value. There is no _none_ member.
        /// </summary>
        wave = 0,
        boss,
		initial,		// 初期配置
		summon,			// 敵モンスターからの召喚物
    }




    /// <summary>
    /// 表示内容 : ステージシート識別ID
    /// </summary>
    public enum StageSheetId
    {
        /// <summary>
        /// Values are grouped with gaps: 1–3 for difficulties, 10–16 for daily events, 20, 30, and
        /// 99 for the tutorial. 0 is not defined, so a default StageSheetId is not a named member.
        /// </summary>
        beginner = 1,				    // 初級
        intermediate =	2,			    // 中級
        advanced = 3,			        // 上級
        daily_event_1 =	10,			    // マハ
        daily_event_2 =	11,			    // 精霊
        daily_event_3 =	12,			    // 魔動機
        daily_event_4 =	13,			    // 暗黒
        daily_event_5 =	14,			    // 融合
        daily_event_6 =	15,			    // 魔王
        daily_event_7 =	16,		        // 亜人
        week_event = 20,                // 日替わりイベント
        multi =	30,                     // 증
        tutorial = 99,                  // チュートリアル用
    }

	/// <summary>
	/// 表示内容 : 報酬品種別
	/// 管理テーブル : 
	/// </summary>
	public enum SkilActivity
	{
		/// <summary>
		/// Values start at 0 with A, so a default SkilActivity is A.
		/// </summary>
		A = 0, //回復魔法
		B = 1, //強化魔法
		C = 2, //弱体魔法
		D = 3, //攻撃魔法
	}

    /// <summary>
    /// 表示内容 : 重さ種別
    /// 管理テーブル : 
    /// </summary>
    public enum SkillType
    {
        _none_ = 0,
        //攻撃
        Attack = 1,
        //防御
        Defense = 2,
        //回復
        Recovery = 3,
        //補助
        Disability = 4,
        //サポート
        Support = 5,
        //コストゲット
        CostGet = 6,
        //コインアドベント
        CoinAdvent = 7,
        //着弾
        landing = 8,
        //ダメージ
        Damage = 9,
    }

    /// <summary>
    /// 表示内容 : ビーム対象
    /// 管理テーブル : 
    /// </summary>
    public enum SkillTarget
    {
        //全体
        all = 0,
        //自身
        self_one = 1,
        //味方複数体
        self_friends = 2,
        //味方全体
        friends = 3,
        //敵先頭
        advance_enemy = 4,
        //敵全体
        enemys = 5,

    }

    /// <summary>
    /// 表示内容 : アニメ終了後成功の場合、大成功かみる
    /// 管理テーブル : 
    /// </summary>
    public enum SuccessType
    {
        /// <summary>
        /// Implicit values: normal 0, great 1, super 2. These do not line up with
        /// ComposeResultType, where success_great is 1 and success_super is 2 only because _none_
        /// takes 0.
        /// </summary>
        normal = 0,
        // 大成功
        great,
        // 超成功
        super,
    }

    /// <summary>
    /// 表示内容 : 限定条件タイプ
    /// 管理テーブル : 
    /// </summary>
    public enum StageSortieLimitKind
    {
        // なし
        none,
        // ドールタイプ
        doll_type,
        // 排出位置
        put_position,
        // レアリティ以上
        rarity_and_over, 
        // レアリティ以下
        rarity_and_fewer, 
        // コスト以上
        cost_and_over, 
        // コスト以下
        cost_and_fewer, 
        // 属性
        attribute,
    }

    /// <summary>
    /// 表示内容 : 経験値計算種別
    /// 管理テーブル : 
    /// </summary>
    public enum StageConnectionKind
    {
        /// <summary>
        /// none is 0, and the two connection kinds follow as 1 and 2.
        /// </summary>
        none = 0,
        // 一本道
        straight_load,
        // 複数分岐
        plural_select,
    }

}
