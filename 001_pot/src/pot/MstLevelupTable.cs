/*
 * Keeps the whole level-up table as MstLevelupData rows in the order of the JSON "data" array and
 * answers which level a given experience total falls in.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace pot {
	public class MstLevelupTable {
		////////////////////////////////////////////////////////////
		/// <summary>
		/// 全データリスト
		/// </summary>
		private List<MstLevelupData> data = new List<MstLevelupData>();

		////////////////////////////////////////////////////////////

		public MstLevelupTable(Dictionary<string, object> json) {
			this.loadJson(json);
		}

		public List<MstLevelupData> Data { get { return this.data; } }

		////////////////////////////////////////////////////////////
		public void loadJson(Dictionary<string, object> json) {
			// The direct index and casts throw if "data" is missing, not a list, or holds a
			// non-dictionary entry; rows are appended, so a second call doubles the table.
			List<object> list = (List<object>)json["data"];
			foreach (Dictionary<string, object> row in list) {
				this.data.Add(new MstLevelupData(row));
			}
		}
		////////////////////////////////////////////////////////////
		public string toJson() {
			StringBuilder sb = new StringBuilder();

			sb.Append("{");
			sb.Append("\"data\":[");
			bool b = true;
			foreach (MstLevelupData row in this.data) {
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

		////////////////////////////////////////////////////////////		
		public MstLevelupData GetLevel(int exp) {

			// Begins with row 0, so an empty table throws and an exp below every threshold yields
			// row 0. Find walks rows in order, recording each row whose Exp is at most exp and
			// stopping at the first above it: with thresholds 0, 100, 250, exp 150 gives the 100
			// row and exp 300 the 250 row.
			MstLevelupData select = this.data[0];
			this.data.Find(obj => {
				if (obj.Exp > exp) {
					return true;
				}
				select = obj;
				return false;
			});
			return select;
		}

		////////////////////////////////////////////////////////////		
		public MstLevelupData GetNextLevel(int exp) {

			// First row whose Exp exceeds exp; with thresholds 0, 100, 250, exp 150 gives the 250
			// row and exp 300 gives null.
			return this.data.Find(obj => {
				if (obj.Exp > exp) {
					return true;
				}
				return false;
			});
		}
	}
}
