/*
 * Holds one master-data row keyed by number, with a resource name, a display name, a material
 * kind, an attribute and explanatory text. It is filled from a parsed JSON dictionary and written
 * back by toJson in the same key order. MaterialKind is the only property with a setter, so it is
 * the one field callers can change after loading.
 */
using System.Text;
using System.Collections.Generic;

namespace pot
{
	/** NC職業変更リスト */
	public class MstClassChangeListData
	{
		private int number;						//	number	INT
		private string res_name;				//	res_name	TEXT
		private string name;					//	name	TEXT
		private CC_Material material_kind;		//	material_kind	IDENTIFIER
		private CharaAttributeKind zokusei;		//	zokusei	IDENTIFIER
		private string explain;					//	explain	TEXT

		
		public MstClassChangeListData( Dictionary<string, object> json )
		{
			loadJson( json );
		}
		
		public int Number {
			get {
				return this.number;
			}
		}
		public string ResName {
			get {
				return this.res_name;
			}
		}
		public string Name {
			get {
				return this.name;
			}
		}
		public CC_Material MaterialKind {
			get {
				return this.material_kind;
			}
			// Changing this also changes which row MstLibraryClassChangeListData.Get finds for a
			// given material kind, because that lookup compares this property.
			set {
				this.material_kind = value;
			}
		}
		public CharaAttributeKind Zokusei {
			get {
				return this.zokusei;
			}
		}
		public string Explain {
			get {
				return this.explain;
			}
		}

		public void loadJson( Dictionary<string, object> json )
		{
			// Each field is read with its current value passed in as the third argument; on the
			// constructor path that value is the type's default.
			number = JsonValue.get( json, "number", this.number );
			res_name = JsonValue.get( json, "res_name", this.res_name );
			name = JsonValue.get( json, "name", this.name );
			material_kind = JsonValue.get( json, "material_kind", this.material_kind );
			zokusei = JsonValue.get( json, "zokusei", this.zokusei );
			explain = JsonValue.get( json, "explain", this.explain );
		}

		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append( "{");
			sb.Append( JsonValue.encode( "number", this.number ) );
			sb.Append( "," );
			sb.Append( JsonValue.encode( "res_name", this.res_name ) );
			sb.Append( "," );
			sb.Append( JsonValue.encode( "name", this.name ) );
			sb.Append( "," );
			sb.Append( JsonValue.encode( "material_kind", this.material_kind ) );
			sb.Append( "," );
			sb.Append( JsonValue.encode( "zokusei", this.zokusei ) );
			sb.Append( "," );
			sb.Append( JsonValue.encode( "explain", this.explain ) );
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
