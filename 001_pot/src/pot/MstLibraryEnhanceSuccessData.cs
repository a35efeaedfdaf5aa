/*
 * Loads every enhancement success row from the JSON "items" list and finds the row for a given
 * unit count.
 */
using System.Collections.Generic;
using UnityEngine;

namespace pot {
	/// <summary>
	/// マスタデータ：強化成功データ：全体
	/// </summary>
	public class MstLibraryEnhanceSuccessData {
		////////////////////////////////////////////////////////////
		/// <summary>
		/// 強化成功データ
		/// </summary>
		private List<MstEnhanceSuccessData> data = new List<MstEnhanceSuccessData>();

		////////////////////////////////////////////////////////////
		public MstLibraryEnhanceSuccessData(Dictionary<string, object> json) {
			this.loadJson(json);
		}

		public List<MstEnhanceSuccessData> Data { get { return this.data; } }

		////////////////////////////////////////////////////////////
		public MstEnhanceSuccessData Get(int count) {
			// Find returns the first row whose UnitCount equals count; on no match the method logs
			// an error, calls Debug.Break to pause the editor, and still returns null to the
			// caller.
			MstEnhanceSuccessData result = this.data.Find(a => a.UnitCount == count);
			if (result == null) {
				Debug.LogError(string.Format("MstEnhanceExpData.Get()"));
				Debug.Break();
			}
			return result;
		}


		////////////////////////////////////////////////////////////
		public void loadJson(Dictionary<string, object> json) {
			// A missing "items" key throws from the indexer; a non-list value becomes null via as
			// and the foreach throws. Rows are appended, so reloading duplicates them.
			List<object> list = json["items"] as List<object>;
			foreach (object item in list) {
				this.data.Add(new MstEnhanceSuccessData(item as Dictionary<string, object>));
			}
		}
	}
}
