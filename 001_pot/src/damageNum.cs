/// <summary>
/// ダメージ数値表示の種類
/// </summary>
public class damageNum {
	public enum DamageNumberType {
		normal,
		weak,
		recovery,
	}
}
