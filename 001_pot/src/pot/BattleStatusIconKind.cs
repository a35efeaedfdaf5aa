namespace pot
{
	/// <summary>
	/// 表示内容 : ステータス状態１各種用バトルステータスアイコン種別
	/// </summary>
	public enum BattleStatusIconKind
	{
        /// <summary>
        /// Members after _none_ are numbered implicitly (attack_up = 1 up to paralysis = 11), so
        /// inserting or reordering entries shifts every later value.
        /// </summary>
        _none_ = 0,
        attack_up,			// 攻撃力上昇
        defence_up,			// 守備力上昇
        magic_defence_up,	// 魔法防御力上昇
        range_up,			// 射程上昇
        attack_speed_up,	// 攻撃速度上昇
        attack_down,		// 攻撃力下降
        defence_down,		// 守備力下降
        magic_defence_down,	// 魔法防御力下降
        range_down,		    // 射程下降
        attack_speed_down,	// 攻撃速度下降
        paralysis,			// マヒ
	}
}
