/*
 * Holds all inheritance-rate rows from the "data" array of a parsed JSON dictionary, writes them
 * back as the same array, and looks a row up by number.
 */
using System.Text;
using System.Collections.Generic;

namespace pot
{
	/** NC職業継承確率 */
	public class MstLibraryClassChangeInheritData
	{
		private List<MstClassChangeInheritData> data = new List<MstClassChangeInheritData>();
		
		public MstLibraryClassChangeInheritData( Dictionary<string, object> json )
		{
			loadJson( json );
		}
		
		public List<MstClassChangeInheritData> Data {
			get {
				return this.data;
			}
		}

		public void loadJson( Dictionary<string, object> json )
		{
			List<object> list = (List<object>)json["data"];
			foreach( Dictionary<string, object> d in list ) {
				data.Add( new MstClassChangeInheritData( d ) );
			}
		}

		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append( "{");
			sb.Append( "\"data\":[" );
			bool first = true;
			foreach( MstClassChangeInheritData d in data ) {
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

		public MstClassChangeInheritData Get( int number )
		{
			MstClassChangeInheritData ret = this.data.Find(delegate(MstClassChangeInheritData obj) { return obj.Number == number; });

			// 継承スキルがあるのにマスタデータが存在しないケースがあるので、その場合は仮データを使用する
			if( (ret == null) && (this.data != null) && (this.data.Count > 0) ) {
				ret = this.data[0];
			}

			return ret;
		}
	}
}
