/*
 * Holds all list rows from the "data" array of a parsed JSON dictionary, writes them back as the
 * same array, and finds the row for a material kind.
 */
using System.Text;
using System.Collections.Generic;

namespace pot
{
	/** NC職業変更リスト */
	public class MstLibraryClassChangeListData
	{
		private List<MstClassChangeListData> data = new List<MstClassChangeListData>();
		
		public MstLibraryClassChangeListData( Dictionary<string, object> json )
		{
			loadJson( json );
		}
		
		public List<MstClassChangeListData> Data {
			get {
				return this.data;
			}
		}

		public void loadJson( Dictionary<string, object> json )
		{
			List<object> list = (List<object>)json["data"];
			foreach( Dictionary<string, object> d in list ) {
				data.Add( new MstClassChangeListData( d ) );
			}
		}

		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append( "{");
			sb.Append( "\"data\":[" );
			bool first = true;
			foreach( MstClassChangeListData d in data ) {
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
		
		public MstClassChangeListData Get( CC_Material kind )
		{
			// Returns the first row whose MaterialKind equals kind, or null if none does; because
			// MaterialKind is settable, a row changed after loading is found under its new kind.
			return this.data.Find(delegate(MstClassChangeListData obj) { return obj.MaterialKind == kind; });
		}
	}
}
