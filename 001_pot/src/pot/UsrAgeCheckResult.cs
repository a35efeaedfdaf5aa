/*
 * Holds the age account type from an age check, taken from the age_division field of a JSON reply
 * or copied from a request.
 */
using System.Collections.Generic;

namespace pot
{
	public class UsrAgeCheckResult
	{
		private AgeAccountType ageType;

        public UsrAgeCheckResult() { }

        /// <summary>
        /// A null request leaves ageType at its default value.
        /// </summary>
        public UsrAgeCheckResult(UsrAgeCheckRequest request)
        {
            if (request == null) { return; }

            ageType = request.AgeType;
        }
		
		public UsrAgeCheckResult(Dictionary<string, object> json)
		{
			loadJson (json);
		}
	
        public static UsrClassChangeResult createResult(UsrClassChangeRequest request)
        {
            return new UsrClassChangeResult(request);
        }
		
		public AgeAccountType AgeType
		{
			get {return ageType;}
			set {ageType = value;}
		}

        /// <summary>
        /// With a null json or no age_division key, the type is AgeAccountType._none_. A present
        /// key is read as an int and cast, so 2 becomes (AgeAccountType)2, and a null value becomes
        /// (AgeAccountType)0.
        /// </summary>
        public void loadJson(System.Collections.Generic.Dictionary<string, object> json)
        {
            int value = 0;
            ageType = AgeAccountType._none_;
            if (json != null && json.ContainsKey("age_division") == true)
            {
                value = JsonValue.get<int>(json, "age_division", value);
                ageType = (AgeAccountType)value;
            }
        }

		public string toJson ()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder ();

			return builder.ToString ();
		}

		public string Json
		{
			get{return toJson ();}
		}
	}
}
