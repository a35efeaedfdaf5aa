/*
 * Keeps a list of name records, fills it from a parsed dictionary whose "data" entry lists
 * per-record dictionaries, writes it back as a "data" array, and finds the first name beginning
 * with a prefix.
 */
using System.Text;                              // StringBuilder
using System.Collections;                       // IEnumerator
using System.Collections.Generic;               // List<T>

namespace pot{
	public class MstNameTable
    {
        private List<MstNameData> data = new List<MstNameData>();


        public MstNameTable()
        {
        }

        public MstNameTable(Dictionary<string, object> json)
        {
            loadJson(json);
        }

        public List<MstNameData> Data
        {
            get { return data; }
        }

        public string FindSingle(string prefix)
        {
            // IndexOf returning 0 means the name starts with prefix, e.g. "ab" matches "abc"; Find
            // returns the first such entry in list order.
            MstNameData result = data.Find(a => 0 == a.Name.IndexOf(prefix));
            if (result != null)
            {
                return result.Name;
            }
            return string.Empty;
        }

		public void loadJson(Dictionary<string, object> json){
			// Records are appended to any already held, so a second call adds to the list.
			List<object> lst = (List<object>)json["data"];
			foreach( Dictionary<string, object> l in lst ) {
				data.Add(new MstNameData(l));
			}
		}

		public string toJson(){
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append("\"data\":[");
			
			bool start = true;		
			foreach(MstNameData dt in data){
				// The comma goes before every entry but the first; AppendLine ends each entry with
				// a newline.
				if( !start ) sb.Append(",");
				sb.AppendLine(dt.toJson());
				start = false;
			}
			sb.Append("]");
			sb.Append("}");

			return sb.ToString();
		}

		
		public string Json
		{
			get { return toJson(); }
		}
	}
}
