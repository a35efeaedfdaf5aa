/// <summary>
/// パラメーター効果の値の並び(MstParameterEffect の values の順)。Length は個数。
/// </summary>
public enum CharaParameterAttribute {
	Attack = 0,
	Difence,
	Hp,
	Recuperate,
	AttackSpeed,
	Length,
}
