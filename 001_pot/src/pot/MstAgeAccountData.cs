/*
 * Reads records that each pair an account type with a money amount. MstLibraryAgeAccountData
 * builds one MstAgeAccountData per element of the JSON items list and indexes them by type for
 * lookup.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

namespace pot {
	public class MstAgeAccountData
	{
		AgeAccountType type;
		int money;

		public MstAgeAccountData(Dictionary<string,object> json) {
			loadJson(json);
		}

		public AgeAccountType Type{
			get {return type;}
		}
		
		public int Money{
			get {return money;}
		}

		public void loadJson(Dictionary<string,object> json)
		{
			// Each field's current value is passed as the fallback argument.
			type = JsonValue.get<AgeAccountType>(json, "type", type);
			money = JsonValue.get<int>(json, "money", money);
		}
		
		public string toJson(){
			var str = new StringBuilder();
			str.Append("{");
			str.Append(JsonValue.encode("type", type));
			str.Append(",");
			str.Append(JsonValue.encode("money", money));
			str.Append("}");
			return str.ToString();
		}
		internal string  Json{
			get {return toJson();}
		}
	};

	public class MstLibraryAgeAccountData
	{

		Dictionary<AgeAccountType, MstAgeAccountData> dict = new Dictionary<AgeAccountType, MstAgeAccountData>();

		public	MstLibraryAgeAccountData( Dictionary<string,object> json ) {
			loadJson( json );
		}

		public Dictionary<AgeAccountType, MstAgeAccountData> Data {
			get {return dict;}
		}
	
		public	MstAgeAccountData Get(AgeAccountType type)
		{
			MstAgeAccountData md;
			dict.TryGetValue(type, out md);
			// A missing type logs an error and pauses the editor through Debug.Break, then still
			// returns null to the caller.
			if(md == null){
				Debug.LogError(string.Format("MstEnhanceExpData.Get()"));
				Debug.Break();
			}
			return md;
		}
	
		public void loadJson(Dictionary<string,object> json)
		{
			// items must be present and be a List<object>; a type that appears twice makes
			// Dictionary.Add throw.
			List<object>    ary = json["items"] as List<object>;
			foreach(var i in ary){
				var tmp = new MstAgeAccountData(i as Dictionary<string,object>);
				dict.Add(tmp.Type, tmp);
			}

		}
	}
}
