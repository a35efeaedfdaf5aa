/*
 * Carries an AgeAccountType for an age check; on the JSON side loadJson reads nothing and toJson
 * always yields {}.
 */
using System.Collections.Generic;

namespace pot
{
	public class UsrAgeCheckRequest
	{
		private AgeAccountType ageType;
		
		public UsrAgeCheckRequest(){}
		
		public UsrAgeCheckRequest (AgeAccountType ageType)
		{
			this.ageType = ageType;
		}
		
		/// <summary>
		/// loadJson reads no keys, so an object built from JSON keeps the default AgeType.
		/// </summary>
		public UsrAgeCheckRequest(Dictionary<string, object> json)
		{
			loadJson (json);
		}
	
		public AgeAccountType AgeType
		{
			get {return ageType;}
			set {ageType = value;}
		}
		
		public static UsrAgeCheckRequest createRequest(AgeAccountType ageType)
		{
			UsrAgeCheckRequest request = new UsrAgeCheckRequest (ageType);
			
			return request;
		}

        public void loadJson(System.Collections.Generic.Dictionary<string, object> json)
        {
        }

		public string toJson ()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder ();

			builder.Append ("{");
			builder.Append ("}");

			return builder.ToString ();
		}

		public string Json
		{
			get{return toJson ();}
		}
	}
}
