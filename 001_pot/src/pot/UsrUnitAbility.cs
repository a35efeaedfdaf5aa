using System.Collections.Generic;

namespace pot
{
	/// <summary>
	/// ユーザデータ：ユニットの能力値.
	/// Stats at a level: the master's base value times the growth curve at that level, plus the
	/// unit's strengthening (Ex) values. Values can be overwritten (debug menu) until initLevel
	/// rebuilds them.
	/// </summary>
	public class UsrUnitAbility
	{
		private int hp = 0;				// HP
		private int attack = 0;			// 物理攻撃力
		private int defence = 0;		// 物理防御力
		private int magic_defence = 0;	// 魔法防御力
		private int recovery = 0;		// 回復力
		private int speed = 0;			// 移動速度

		public UsrUnitAbility(MstUnitData mst_unit, int level, int ex_hp, int ex_atk, int ex_def, int ex_mdef, int ex_wt)
		{
			initLevel(mst_unit, level, ex_hp, ex_atk, ex_def, ex_mdef, ex_wt);
		}

		public int Hp { get { return hp; } set { hp = value; } }
		public int Attack { get { return attack; } set { attack = value; } }
		public int Defence { get { return defence; } set { defence = value; } }
		public int MagicDefence { get { return magic_defence; } set { magic_defence = value; } }
		public int Recovery { get { return recovery; } set { recovery = value; } }
		public int Speed { get { return speed; } set { speed = value; } }

		/// <summary>
		/// レベルから能力値を再計算する. A null master gives all zero.
		/// </summary>
		public void initLevel(MstUnitData mst_unit, int level, int ex_hp, int ex_atk, int ex_def, int ex_mdef, int ex_wt)
		{
			if (mst_unit == null)
			{
				hp = attack = defence = magic_defence = recovery = speed = 0;
				return;
			}
			bool curves = MstData.BattleLevelupStatusData != null;
			hp = grow(mst_unit.Hp, curves ? mst_unit.HpCurveData : null, level) + ex_hp;
			attack = grow(mst_unit.Attack, curves ? mst_unit.AtkCurveData : null, level) + ex_atk;
			defence = grow(mst_unit.Defence, curves ? mst_unit.DefenceCurveData : null, level) + ex_def;
			magic_defence = grow(mst_unit.MagicDefence, curves ? mst_unit.MagicDefenceCurveData : null, level) + ex_mdef;
			recovery = mst_unit.Recovery;
			// The WT bonus (wait-time resistance) counts toward speed.
			speed = grow(mst_unit.MoveSpeed, curves ? mst_unit.MoveSpeedCurveData : null, level) + ex_wt;
		}

		/// <summary>
		/// The curve holds the rate at each level (1.0 = base). Without a curve the base value is
		/// used at every level. Example: base 200, rate 1.5 at the level gives 300.
		/// </summary>
		private static int grow(int base_value, MstBattleLevelSparationData curve, int level)
		{
			if (curve == null || curve.FloatValue == null || curve.FloatValue.Count == 0)
			{
				return base_value;
			}
			return (int)(base_value * curve.getLevelSpanValue(level));
		}
	}
}
