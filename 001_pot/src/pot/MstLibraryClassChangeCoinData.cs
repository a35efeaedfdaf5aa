/*
 * Holds all coin rows from the "data" array of a parsed JSON dictionary and finds the row for a
 * given rarity. The "data" key must exist and hold a list of dictionaries; otherwise the indexer
 * or the cast throws.
 */
using System.Text;
using System.Collections.Generic;

namespace pot
{
	/** NC職業変更に要するゴールド数 */
	public class MstLibraryClassChangeCoinData
	{
		private List<MstClassChangeCoinData> data = new List<MstClassChangeCoinData>();
		
		public MstLibraryClassChangeCoinData( Dictionary<string, object> json )
		{
			loadJson( json );
		}
		
		public List<MstClassChangeCoinData> Data {
			get {
				return this.data;
			}
		}

		public void loadJson( Dictionary<string, object> json )
		{
			List<object> list = (List<object>)json["data"];
			foreach( Dictionary<string, object> d in list ) {
				data.Add( new MstClassChangeCoinData( d ) );
			}
		}

		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append( "{");
			sb.Append( "\"data\":[" );
			bool first = true;
			foreach( MstClassChangeCoinData d in data ) {
				if( !first ) {
					sb.Append( "," );
				}
				sb.AppendLine( d.toJson() );
				first = false;
			}
			sb.Append( "]" );
			sb.Append( "}");

			return sb.ToString();
		}

		public string Json {
			get {
				return toJson();
			}
		}
		
		public MstClassChangeCoinData Get( RarityKind rarity )
		{
			// Returns the first row whose rarity matches, or null when none does, so callers must
			// check for null.
			return this.data.Find(delegate(MstClassChangeCoinData obj) { return obj.Rarity == rarity; });
		}
	}
}
