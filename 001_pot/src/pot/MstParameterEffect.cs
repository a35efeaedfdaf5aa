/*
 * Keeps a list of parameter-effect rows built from a JSON object's "data" array and writes them
 * back as a JSON object with the same "data" key. Each row parses and prints itself, and this
 * class only joins the rows.
 */
using System.Collections.Generic;
using System.Text;
using pot;

namespace pot {
	/// <summary>
	/// MstParameterEffectのデータ
	/// </summary>
	public class MstParameterEffect {
		List<MstParameterEffectData> data = new List<MstParameterEffectData>();

		#region JSON
		/// <summary>
		/// jsonデータ
		/// </summary>
		/// <param name='json'>
		/// Json.
		/// </param>
		public MstParameterEffect(Dictionary<string, object> json){
			loadJson (json);
		} 

		public List<MstParameterEffectData> Data{
			get{ return this.data;}
		}

		public void loadJson(Dictionary<string, object> json)
		{
			// A direct cast is used, so a missing key throws KeyNotFoundException and a non-list
			// value throws InvalidCastException.
			List<object> jsonList = (List<object>)json["data"];
			
			// The foreach casts each element to a dictionary, so a non-object element throws
			// InvalidCastException. Rows are appended to those already held.
			foreach(Dictionary<string, object> ele in jsonList){
				this.data.Add(new MstParameterEffectData(ele));
			}   
		}

		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append("\"data\":[");
			bool isFirst = true;
			foreach(MstParameterEffectData ele in this.data){
				if (!isFirst) sb.Append(",");
					// This runs for every element, not only under the if. A comma goes before
					// every element except the first, and AppendLine adds a newline after each
					// one, which is only whitespace in the JSON.
					sb.AppendLine(ele.toJson());
				isFirst = false;
			}
			sb.Append("]");
			sb.Append("}");
			return sb.ToString();
		}

		public string Json{
			get{ return this.toJson(); }
		}
		#endregion
	}
}
