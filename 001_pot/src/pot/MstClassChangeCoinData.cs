/*
 * Holds one master-data row that pairs a rarity with a coin amount. The constructor fills it from
 * a parsed JSON dictionary, and toJson writes the same two keys back, so a loaded row can be
 * serialized again.
 */
using System.Text;
using System.Collections.Generic;

namespace pot
{
	/** NC職業変更に要するゴールド数 */
	public class MstClassChangeCoinData
	{
		private RarityKind rarity;						//	レアリティ	RarityKind
		private int coin;								//	ゴールド数	INT
		
		public MstClassChangeCoinData( Dictionary<string, object> json )
		{
			loadJson( json );
		}
		
		public RarityKind Rarity {
			get {
				return this.rarity;
			}
		}
		public int Coin {
			get {
				return this.coin;
			}
		}

		public void loadJson( Dictionary<string, object> json )
		{
			rarity = JsonValue.get( json, "rarity", this.rarity );
			coin = JsonValue.get( json, "coin", this.coin );
		}

		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			// Keys are written in the same order loadJson reads them and are separated by a single
			// comma.
			sb.Append( "{");
			sb.Append( JsonValue.encode( "rarity", this.rarity ) );
			sb.Append( "," );
			sb.Append( JsonValue.encode( "coin", this.coin ) );
			sb.Append( "}");

			return sb.ToString();
		}

		public string Json {
			get {
				return toJson();
			}
		}
	}
}
