/*
 * Holds one quest-explanation row: a map ID and a list of support-character labels, read from JSON
 * and written back as a JSON object with the same keys.
 */
using System.Collections.Generic;
using System.Text;
using pot;

namespace pot {
	/// <summary>
	/// MstQuestExplainのデータ
	/// </summary>
	public class MstQuestExplainData {
		int map_id;
		List<string> support_chara_labels = new List<string>();

		public MstQuestExplainData(Dictionary<string, object> json){
			loadJson (json);
		}

		/// <summary>
		/// マップID
		/// </summary>
		/// <value>
		/// The map identifier.
		/// </value>
		public int MapId{
			get{ return this.map_id;}
		}

		/// <summary>
		/// 属性サポートキャラ
		/// </summary>
		/// <value>
		/// The support chara labels.
		/// </value>
		public List<string> SupportCharaLabels{
			get{ return this.support_chara_labels;}
		}

		#region JSON
		public void loadJson(Dictionary<string, object> json)
		{
			this.map_id = JsonValue.get<int>(json, "map_id", this.map_id);

			// The list is replaced on each load rather than appended to, so reloading leaves only
			// the new labels.
			this.support_chara_labels = new List<string>();
			List<object> label = ((List<object>)json["support_chara_labels"]);
			// Each element is cast to string, so a non-string element throws InvalidCastException.
			// A missing "support_chara_labels" key throws KeyNotFoundException.
			foreach(string s in label){
				this.support_chara_labels.Add( s );
			}
		}

		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append(JsonValue.encode("map_id", this.map_id));sb.Append(",");
			sb.AppendFormat("\"support_chara_labels\":[");
			// Every label is passed through TextUtil.JsonText, quoted, and followed by a comma.
			foreach(string s in this.support_chara_labels){
				sb.AppendFormat("\"{0}\",", TextUtil.JsonText(s));
			}
			// Drops the trailing comma when there is at least one label. For example, "a","b",
			// becomes "a","b", and an empty list stays [].
			if (this.support_chara_labels != null && this.support_chara_labels.Count >= 1) {
				sb.Length--;
			}
			sb.AppendFormat("]");
			sb.Append("}");
			return sb.ToString();
		}

		internal string Json{
			get{ return this.toJson(); }
		}
		#endregion
	}
}
