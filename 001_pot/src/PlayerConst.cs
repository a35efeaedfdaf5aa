/// <summary>
/// Computes percentage bonuses with integer division, rounding down. The small crystal bonus is 50%
/// of current Hp and the big one is 50% of MaxHp. CostAdd is 50% of num with a floor of 1, e.g. num
/// 1 gives 0, which is raised to 1.
/// </summary>
public static class PlayerConst
{
	private const int soulCrystalEnduranceUpSmall = 50;	// ソウルクリスタル耐久力アップ　小（％）
	private const int soulCrystalEnduranceUpBig = 50;	// ソウルクリスタル耐久力アップ　大（％）

	private const int costAddComparatively = 50;		// コスト増加量（％）

	public static int SoulCrystalUpSmall( CharaParameter chara )
	{
		var num = chara.Hp;
		return num * soulCrystalEnduranceUpSmall / 100;
	}

	public static int SoulCrystalUpBig( CharaParameter chara )
	{
		var num = chara.MaxHp;
		return num * soulCrystalEnduranceUpBig / 100;
	}

	public static int CostAdd( int num )
	{
		var result = num * costAddComparatively / 100;
		if ( result < 1 )
			result = 1;
		return result;
	}
}
