/*
 * Describes one downloadable content package: a packed version number, a name, a length, a
 * timestamp, a CRC32 and an optional URL, plus a list of per-file entries held in the nested
 * SplitFile class. It can be built directly from values or from a parsed JSON dictionary; in the
 * second case the split_files array is turned into SplitFile objects. toJson writes the package
 * fields and then the split-file array, calling each SplitFile's toJson for the elements.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace pot
{
	public class MstContentsInfo
	{
		private int version;
		private string name;
		private long length;
		private DateTime date;
		private int crc32;
		private string url;
		private List<SplitFile> split_files = new List<SplitFile>();

		public MstContentsInfo( int version, string name, long length, DateTime date, int crc32 )
		{
			this.version = version;
			this.name = name;
			this.length = length;
			this.date = date;
			this.crc32 = crc32;
			this.split_files = new List<SplitFile>();
		}

		public MstContentsInfo( Dictionary<string, object>json )
		{
			this.loadJson( json );
		}

		public int Version {
			get {
				return version;
			}
		}

		/// <summary>
		/// Splits the packed integer into millions, thousands and units; for 1002003 this gives 1,
		/// 2 and 3, printed as "1.002.003".
		/// </summary>
		public string VersionString {
			get {
				return string.Format("{0}.{1:000}.{2:000}", Version / 1000000, Version/1000%1000, Version%1000);
			}
		}

		public string Name {
			get {
				return name;
			}
		}

		public long Length {
			get {
				return length;
			}
		}

		public DateTime Date {
			get {
				return date;
			}
		}

		public int Crc {
			get {
				return crc32;
			}
		}

		/// <summary>
		/// Returns Env.versionsUrl when the loaded url is null or empty, so callers fall back to
		/// that shared address when the package names none.
		/// </summary>
		public string Url {
			get {
				if( string.IsNullOrEmpty( url )) {
					return Env.versionsUrl;
				}
				return url;
			}
		}

		public List<SplitFile> SplitFiles {
			get {
				return split_files;
			}
		}

		public void loadJson( Dictionary<string, object> json )
		{
			version = JsonValue.get( json, "version", this.version );
			name = JsonValue.get( json, "name", this.name );
			length = JsonValue.get( json, "length", this.length );
			date = JsonValue.get( json, "date", this.date );
			crc32 = JsonValue.get( json, "crc32", this.crc32 );
			url = JsonValue.get( json, "url", this.url );
			
			// A "split_files" key is required: the indexer throws if it is absent, and a value
			// that is not a List<object> becomes null and fails in the foreach. Entries are
			// appended, so loading the same object twice doubles the list.
			List<object> list = json["split_files"] as List<object>;
			foreach( Dictionary<string, object> d in list ) {
				split_files.Add( new SplitFile( d ) );
			}
		}

		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append( "{" );
			sb.AppendFormat( "\"version\":{0},", this.version );
			sb.AppendFormat( "\"name\":\"{0}\",", this.name );
			sb.AppendFormat( "\"length\":{0},", this.length  );
			// The date is written quoted, using a 24-hour pattern; the url field is not written by
			// this method.
			sb.AppendFormat( "\"date\":\"{0}\",", this.date.ToString( "yyyy-MM-dd HH:mm:ss" ));
			sb.AppendFormat( "\"crc32\":{0},", this.crc32 );
			
			// first suppresses the comma before the first element, so elements are joined as
			// {..},{..} with no trailing comma.
			bool first = true;
			sb.Append( "\"split_files\":[" );
			foreach( SplitFile csv in split_files ) {
				if( !first ) {
					sb.Append( "," );
				}
				sb.Append( csv.toJson() );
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

		// CSVファイル毎の情報群
		public class SplitFile
		{
			private string name;
			private int length;
			private int crc32;
	
			public SplitFile()
			{
			}
			
			public SplitFile( string name, int length, int crc32 )
			{
				this.name = name;
				this.length = length;
				this.crc32 = crc32;
			}

			/// <summary>
			/// Fills the name, length and CRC of one element of the split_files array; the empty
			/// constructor leaves these fields at their defaults.
			/// </summary>
			public SplitFile( Dictionary<string, object>json )
			{
				loadJson( json );
			}

			public string Name {
				get {
					return name;
				}
			}

			public int Length {
				get {
					return length;
				}
			}

			public int Crc {
				get {
					return crc32;
				}
			}

			public void loadJson( Dictionary<string, object> json )
			{
				name = JsonValue.get( json, "name", this.name );
				length = JsonValue.get( json, "length", this.length );
				crc32 = JsonValue.get( json, "crc32", this.crc32 );
			}
	
			public string toJson()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append( "{");
				sb.Append( JsonValue.encode( "name", this.name ) );
				sb.Append( "," );
				sb.Append( JsonValue.encode( "length", this.length ) );
				sb.Append( "," );
				sb.Append( JsonValue.encode( "crc32", this.crc32 ) );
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
}
