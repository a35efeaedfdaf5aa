/*
 * Holds one master-data row that pairs a number with a percentage-style rate; it is loaded from a
 * parsed JSON dictionary and written back by toJson.
 */
using System.Text;
using System.Collections.Generic;

namespace pot
{
	/** NC職業継承確率 */
	public class MstClassChangeInheritData
	{
		private int number;				//	number	INT
		private float raito;			//	raito	FLOAT
		
		public MstClassChangeInheritData( Dictionary<string, object> json )
		{
			loadJson( json );
		}
		
		public int Number {
			get {
				return this.number;
			}
		}
		public float Raito {
			get {
				// The stored value is scaled to a fraction, so a stored 25 reads as 0.25; toJson
				// writes the unscaled field, so the JSON keeps 25.
				return this.raito / 100.0f;
			}
		}

		public void loadJson( Dictionary<string, object> json )
		{
			number = JsonValue.get( json, "number", this.number );
			raito = JsonValue.get( json, "raito", this.raito );
		}

		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append( "{");
			sb.Append( JsonValue.encode( "number", this.number ) );
			sb.Append( "," );
			sb.Append( JsonValue.encode( "raito", this.raito ) );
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
