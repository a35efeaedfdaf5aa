/*
 * Holds the list of content packages taken from a parsed JSON dictionary's "data" array, building
 * one MstContentsInfo per element, and writes them back as a "data" array.
 */
using System.Text;
using System.Collections.Generic;

namespace pot
{
	public class MstContentsInfoList
	{
		private List<MstContentsInfo> data = new List<MstContentsInfo>();
	
		public MstContentsInfoList( Dictionary<string, object>json )
		{
			this.loadJson( json );
		}

		public List<MstContentsInfo> Data {
			get {
				return data;
			}
		}

		public void loadJson( Dictionary<string, object> json )
		{
			List<object> list = (List<object>)json["data"];
			foreach( Dictionary<string, object> d in list ) {
				data.Add( new MstContentsInfo( d ) );
			}
		}

		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			
			sb.Append( "{");
			sb.Append( "\"data\":[" );
			bool first = true;
			foreach( MstContentsInfo cd in data ) {
				if( !first ) {
					sb.Append( "," );
				}
				// AppendLine adds a newline after every element, so two elements come out as
				// {...}\n,{...}\n inside the brackets.
				sb.AppendLine(cd.toJson());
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
	}
}
