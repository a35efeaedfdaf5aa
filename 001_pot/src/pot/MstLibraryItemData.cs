/*
 * Keeps every item effect row from the JSON "data" array, finds the first row of a given ItemKind,
 * and can serialise the whole list back to a {"data":[...]} string.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace pot {
	/// <summary>
	/// マスタデータ：アイテムデータ：全体
	/// </summary>
	public class MstLibraryItemData {
		////////////////////////////////////////////////////////////
		/// <summary>
		/// アイテムデータ
		/// </summary>
		private List<MstItemData> data = new List<MstItemData>();

		////////////////////////////////////////////////////////////
		public MstLibraryItemData(Dictionary<string, object> json) {
			this.loadJson(json);
		}

		public List<MstItemData> Data { get { return this.data; } }

		////////////////////////////////////////////////////////////
		public MstItemData Get(ItemKind itemKind) {
			// A kind with no row logs an error and pauses via Debug.Break, yet null still reaches
			// the caller.
			MstItemData result = this.data.Find(a => a.Kind == itemKind);
			if (result == null) {
				Debug.LogError(string.Format("MstEnhanceExpData.Get()"));
				Debug.Break();
			}
			return result;
		}

		////////////////////////////////////////////////////////////
		public void loadJson(Dictionary<string, object> json) {
			// This reads "data" with a direct cast, so a missing key, a non-list value or a
			// non-dictionary row throws.
			List<object> list = (List<object>)json["data"];
			foreach (Dictionary<string, object> row in list) {
				this.data.Add(new MstItemData(row));
			}
		}

		////////////////////////////////////////////////////////////
		public string toJson() {
			StringBuilder sb = new StringBuilder();

			sb.Append("{");
			sb.Append("\"data\":[");
			bool b = true;
			foreach (MstItemData row in this.data) {
				// A comma comes before every row except the first, and each row ends with a
				// newline from AppendLine.
				if (!b) {
					sb.Append(",");
				}
				sb.AppendLine(row.toJson());
				b = false;
			}
			sb.Append("]");

			sb.Append("}");
			return sb.ToString();
		}
		////////////////////////////////////////////////////////////	
		public string Json { get { return this.toJson(); } }
	}
}
