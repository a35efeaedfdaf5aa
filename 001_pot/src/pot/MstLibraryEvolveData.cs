/*
 * Loads every evolution pairing from the JSON "items" list and looks up the pairing that starts
 * from a given character ID.
 */
using System.Collections.Generic;
using UnityEngine;

namespace pot {
	/// <summary>
	/// マスタデータ：進化情報：全体
	/// </summary>
	public class MstLibraryEvolveData {
		////////////////////////////////////////////////////////////
		/// <summary>
		/// 進化管理データ
		/// </summary>
		private List<MstEvolveData> data = new List<MstEvolveData>();

		////////////////////////////////////////////////////////////
		public MstLibraryEvolveData(Dictionary<string, object> json) {
			this.loadJson(json);
		}

		public List<MstEvolveData> Data { get { return this.data; } }

		////////////////////////////////////////////////////////////
		public MstEvolveData Get(int baseId) {
			// No error is logged: a base ID with no evolution returns null, and with duplicate
			// base IDs only the first row counts.
			MstEvolveData result = this.data.Find(a => a.BaseId == baseId);
			return result;
		}


		////////////////////////////////////////////////////////////
		public void loadJson(Dictionary<string, object> json) {
			// Rows are appended to the existing list, so calling loadJson again duplicates them.
			List<object> list = json["items"] as List<object>;
			foreach (object item in list) {
				this.data.Add(new MstEvolveData(item as Dictionary<string, object>));
			}
		}
	}
}
