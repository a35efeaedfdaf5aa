/// <summary>
/// 戦闘で得た宝箱: 箱の種類と中身のドロップ ID。
/// </summary>
public class TreasureChest {
	public enum TreasureChestKind {
		none = 0,
		bronze,
		silver,
		gold,
		rainbow,
	}

	public TreasureChestKind ChestKind = TreasureChestKind.none;
	public int ContentDropId = 0;
}
