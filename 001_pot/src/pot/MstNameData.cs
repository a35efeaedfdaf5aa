/*
 * Holds one name string and converts it to and from a small JSON object, reading the "name" entry
 * of an already-parsed dictionary and writing it back as the only field.
 */
using System.Text;
using System.Collections.Generic;

namespace pot{
	public class MstNameData
	{
		private string name;

		public MstNameData()
		{
		}


		public MstNameData(string name)
		{
			this.name = name;
		}

        public MstNameData(Dictionary<string, object> json)
        {
            loadJson(json);
        }

		public string Name
		{
			get { return name; }
		}

		public void loadJson(Dictionary<string, object> json)
		{
			// A missing "name" key throws KeyNotFoundException, and a non-string value leaves name
			// null.
			name = (json["name"] as string);
		}

		public string toJson(){
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.AppendFormat("\"name\":\"{0}\"",this.name);
			sb.Append("}");

			return sb.ToString();
		}

		public string Json
		{
			get { return toJson(); }
		}
	}
}
