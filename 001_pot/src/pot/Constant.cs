namespace pot
{
	/// <summary>
	/// 概要          : 当システムで使用する定数グループ
	/// </summary>
	public static class Constant
	{
        /// <summary>
        /// Fixed slot counts: a deck holds 8 units and the reserve box holds 20.
        /// </summary>
        public const int DeckUnitLength = 8;    // デッキ内にあるユニットの数
		public const int SubboxUnitLength = 20; // リザーブボックス内にあるユニットの数

        /// <summary>
        /// The value matches the name of EncountGroupTypes.initial, so renaming either one breaks
        /// the match.
        /// </summary>
        public const string EnemyInitialWave = "initial";
    }
}
