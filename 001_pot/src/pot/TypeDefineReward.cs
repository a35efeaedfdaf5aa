using UnityEngine;

namespace pot
{
	/// <summary>
	/// 表示内容 : ガチャ対象ドール入れ物種別
	/// 管理テーブル : 
	/// </summary>
	public enum ContainerKind
	{
		/// <summary>
		/// Implicit order would give the same numbers. The values are written out so wood &lt;
		/// bronze &lt; silver &lt; gold can be compared.
		/// </summary>
		_none_ = 0, //種類なし
		wood = 1,
		bronze = 2,
		silver = 3,
		gold = 4,
	}

	/// <summary>
	/// 表示内容 : レア度種別
	/// </summary>
	public enum RarityKind
	{
		/// <summary>
		/// Values rise with rarity, so &gt;= comparisons work. Max = 6 stands for all rarities and
		/// is not a real rarity.
		/// </summary>
		_none_ = 0, //種類なし
		N = 1, //N
		HN = 2, //HN
		R = 3, //R
		SR = 4, //SR
		SSR = 5, //SSR
		Max = 6, //すべて
	}

	/// <summary>
	/// 表示内容 : ★石使用シーン
	/// 管理テーブル : 
	/// </summary>
	public enum UseStoneType
	{
		/// <summary>
		/// Explicit values, 1 to 6.
		/// </summary>
		_none_ = 0,
		// スタミナ回復
		stamina_recovery = 1,
		// ステージ継続
		stage_continue = 2,
		// レア召喚
		rare_summon	= 3,
		// 召喚+
		guild_summon	= 4,
		// 保管庫拡張
		box_extend	= 5,
		// イベント召喚
		event_summon = 6,
	}
}
