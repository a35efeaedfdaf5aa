/// <summary>
/// Cell types in the low byte of the map attribute data (Calrivio.ResMap.ATTR_*).
/// </summary>
public enum Types
{
	TREASURE = (int)Calrivio.ResMap.ATTR_CRYSTAL,	// クリスタル（守る宝）
	ENEMY = (int)Calrivio.ResMap.ATTR_ENCOUNT,		// 出現地点
}
