/*
 * Holds one domain read from JSON, passing the current contents endpoint to JsonValue.get as the
 * fallback, and writes it back as a one-field JSON object.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

namespace pot {
	public class MstAccessDomain {

		string	domain;

		public	MstAccessDomain( Dictionary<string,object> json ) {
			loadJson( json );
		}

		public	string	Domain {
			get{ return domain; }
		}

		//-- Method
		public void loadJson(Dictionary<string,object> json)
		{
			domain = Env.contentsUrl;

			domain = JsonValue.get<string>( json, "domain", domain );
		}
		
		public string toJson(){
			var str = new StringBuilder();
			str.Append("{");
			str.Append(JsonValue.encode("domain"	, domain));
			str.Append("}");
			return str.ToString();
		}

		internal string  Json{
			get {return toJson();}
		}
	};

}
