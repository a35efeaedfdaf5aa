/*
 * Loads every individual-value bonus row from the JSON "items" list and finds the row for a given
 * condition type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace pot {
	/// <summary>
	/// マスタデータ：個体値特殊ボーナス：全体
	/// </summary>
	public class MstLibraryIndividualsValueData {
		////////////////////////////////////////////////////////////
		/// <summary>
		/// 個体値特殊ボーナスデータ
		/// </summary>
		private List<MstIndividualsValueData> data = new List<MstIndividualsValueData>();

		////////////////////////////////////////////////////////////
		public MstLibraryIndividualsValueData(Dictionary<string, object> json) {
			this.loadJson(json);
		}

		public List<MstIndividualsValueData> Data { get { return this.data; } }

		////////////////////////////////////////////////////////////
		public MstIndividualsValueData Get(IndividualsValueType type) {
			// Returns the first row with that type; if none exists it logs an error, pauses the
			// editor with Debug.Break and returns null.
			MstIndividualsValueData result = this.data.Find(a => a.Type == type);
			if (result == null) {
				Debug.LogError(string.Format("MstEnhanceExpData.Get()"));
				Debug.Break();
			}
			return result;
		}


		////////////////////////////////////////////////////////////
		public void loadJson(Dictionary<string, object> json) {
			// A missing key throws from the indexer; a non-list value turns into null and the
			// foreach throws. Rows accumulate across calls.
			List<object> list = json["items"] as List<object>;
			foreach (object item in list) {
				this.data.Add(new MstIndividualsValueData(item as Dictionary<string, object>));
			}
		}
	}
}
