/*
 * Turns master-table data and user player/unit records into display values: experience progress,
 * enhancement experience and coin costs, rebirth coin and count by rarity, inherited experience,
 * and a colour for comparing two values. Player experience is measured against the rank table's
 * cumulative TotalExp. PlayerNowExp and PlayerNextMaxExp feed PlayerToNextExp and PlayerExpRate,
 * and ChageRate turns any now/max pair into a fraction.
 */
using UnityEngine;
using UnityEngine.UI;
using pot;

public static class StatusCalculate
{
	
	public static int PlayerToNextExp( UsrPlayerStatusData status )
	{
		// Example: rank 3 has TotalExp 1000, rank 4 has 1500, and the player has 1200, so now is
		// 200, the span is 500 and 300 remains.
		return PlayerNextMaxExp( status.Rank ) - PlayerNowExp( status );
	}
	
	public static int PlayerNowExp( UsrPlayerStatusData status )
	{
		// Experience earned inside the current rank: the player's cumulative total minus the
		// table's TotalExp for that rank.
		uint tmp = ( uint )( status.TotalExp - MstData.RankupTable.GetRankFromRank(status.Rank).TotalExp );
		return (int)tmp;
	}

	public static int PlayerNextMaxExp( int rank )
	{
		// The table needs an entry for rank+1 as well as rank.
		uint tmp = ( uint )( MstData.RankupTable.GetRankFromRank( rank+1 ).TotalExp - MstData.RankupTable.GetRankFromRank( rank ).TotalExp );
		return (int)tmp;
	}
	
	public static float PlayerExpRate( UsrPlayerStatusData status )
	{
		float tmp = 0;
		
		// Once now has reached the span, it logs, pauses the editor via Debug.Break and measures
		// against the following rank's span instead.
		if( PlayerNowExp( status ) < PlayerNextMaxExp( status.Rank ) ) {
			tmp = ChageRate( PlayerNowExp( status ), PlayerNextMaxExp( status.Rank )	);
		} else {
			Debug.Log("ランク声");
			Debug.Break();
			tmp = ChageRate( PlayerNowExp( status ), PlayerNextMaxExp( status.Rank+1 ) );
		}
		return tmp;
	}
	
	public static int ToNextExp( UsrUnitData unit )
	{
		return SurplusMaxExp( unit ) - unit.Exp;
	}
	
	public static int ToMaxExp( UsrUnitData unit )
	{
		if( true == unit.isLevelMax ){
			return 0;
		}
		int enhanceTotalExp = 0;
		// Sums the per-level cost for levels 1 to Level-1 at this rarity, plus the Exp already
		// earned. With costs 100 and 150 at Level 3 and Exp 40 this gives 290, and a GetTotal of
		// 1000 leaves 710.
		for( int i=1; i<unit.Level; i++ ){
			enhanceTotalExp += MstData.LibraryEnhanceLevelupExp.Get(unit.MstUnitData.Rarity, i).Exp;
		}
		enhanceTotalExp += unit.Exp;
		return MstData.LibraryEnhanceLevelupExp.GetTotal( unit ) - enhanceTotalExp;
	}

	//ベースユニット、値変更時
	public static int EnhaceFoodExp( UsrUnitData base_unit, UsrUnitData food )
	{
		if( food == null ){
			return 0;
		}
		int food_exp = food.MstUnitData.EnhanceExp;
		// A negative EnhanceExp in the master data means the value comes from the rarity/level
		// table instead.
		if( food_exp < 0 ){
			food_exp = MstData.LibraryEnhanceExp.Get(food.MstUnitData.Rarity, food.Level).Exp;
		}
		if( base_unit != null && 
		    food.MstUnitData.Zokusei == base_unit.MstUnitData.Zokusei){
			// A matching Zokusei multiplies by 1.5 and truncates, so 35 becomes 52.
			food_exp = (int)(food_exp * 1.5f);
		}
		return food_exp;//強化経験値
	}
	
	public static int EnhanceCoin( UsrUnitData baseUnit, int getExp )
	{
		// Fallback when no enhance coefficient entry exists. For example, RateCoin 2, getExp 500
		// and 0.1 give 100 coins.
		float baseCoin = 0.1f;
		MstEnhanceCoinCoefficientData LibEnhance = MstData.LibraryEnhanceCoinCoefficient.Get( EnhanceCoinCoefficientKind.enhance );
		if( LibEnhance != null ){
			baseCoin = LibEnhance.BaseCoin;
		}
		float tmp = ( MstData.LibraryEnhanceRarity.Get(baseUnit.MstUnitData.Rarity).RateCoin * getExp * baseCoin );
		return (int)tmp;
	}
	
	public static int RebirthCoin(UsrUnitData unit){
		int coin = 0;
		if( unit != null ){
			switch( unit.Rarity ){
			case RarityKind.N:
				coin = 5000;
				break;
			case RarityKind.HN:
				coin = 10000;
				break;
			case RarityKind.R:
				coin = 15000;
				break;
			case RarityKind.SR:
				coin = 50000;
				break;
			case RarityKind.SSR:
				coin = 100000;
				break;
			default:
				coin = 0;
				break;
			}
		}
		return coin;
	}
	
	public static int RebirthNum(UsrUnitData unit)
	{
		int num = 0;
		if( unit != null ){
			switch( unit.Rarity ){
			case RarityKind.N:
				num = 4;
				break;
			case RarityKind.HN:
				num = 4;
				break;
			case RarityKind.R:
				num = 4;
				break;
			case RarityKind.SR:
				num = 4;
				break;
			case RarityKind.SSR:
				num = 4;
				break;
			default:
				num = 0;
				break;
			}
			// Limit breaks reduce the count, floored at 0: LimitBreak 1 leaves 3, and LimitBreak 6
			// leaves 0.
			num = num - unit.LimitBreak;
			if( num < 0 ){
				num = 0;
			}
		}
		return num;
	}
	
	private static int FoodCoin( UsrUnitData baseUnit )
	{
		float tmp = MstData.LibraryEnhanceRarity.Get(baseUnit.MstUnitData.Rarity).RateCoin * MstData.LibraryEnhanceCoinSpend.Get(baseUnit.Level).BaseCoin;
		return (int)tmp;
	}
	
	public static float SuccessionExp( UsrUnitData unit )
	{
		if( unit == null ) {
			return 0f;
		}
		float tmp = unit.Exp * 0.03f;
		return tmp;
	}
	
	public static float ChageRate( int now, int max )
	{
		float tmp = 0f;
		// A zero numerator returns 0 without dividing. For example, 30 of 120 gives 0.25.
		if( now != 0 ){
			tmp = (float)now / (float)max;
		}
		
		return tmp;
	}

	public static Color CompareTextColor( int baseValue, int nextValue )
	{
		Color tmp = new Color( 0f, 0f, 0f );
		// Equal values stay black, an increase shows red and a decrease shows blue.
		if( baseValue == nextValue ){
			tmp = new Color(0f, 0f, 0f);
		}else if( baseValue < nextValue ){
			tmp = new Color(1f, 0f, 0f);
		}else if( baseValue > nextValue ){
			tmp = new Color(0f, 0f, 1f);
		}
		return tmp;
	}
	
	public static float SurplusExpRate( UsrUnitData unit ) {
		float rate = 0;
		if( unit != null ){
			int now_next_exp = unit.Exp;
			int unit_next_exp = unit.NextExp;
			// With no NextExp the rate is 1.0 (Exp/Exp, or 1/1 when Exp is also 0), so the divisor
			// is never zero.
			if( unit_next_exp == 0 ){
				if( unit.Exp == 0) {
					unit_next_exp = 1;
					now_next_exp = 1;
				} else {
					unit_next_exp = unit.Exp;
				}
			}
			rate = (float)now_next_exp / (float)unit_next_exp;
		}
		return rate;
	}

	public static int SurplusExp( UsrUnitData unit ) {
		int exp = 0;
		if( unit.Level < unit.MaxLevel ){
			exp = unit.NextExp - unit.Exp;
		}
		return exp;
	}
	
	public static int SurplusMaxExp( UsrUnitData unit ) {
		int exp = 0;
		if( unit != null ){
			exp = unit.NextExp;
		}
		return exp;
	}
	
}
