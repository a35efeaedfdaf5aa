/*
 * Loads every limit setting from the JSON "items" list and returns the setting for a requested
 * LimitType.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace pot {
	/// <summary>
	/// マスタデータ：制限管理：全体
	/// </summary>
	public class MstLibraryLimitData {
		////////////////////////////////////////////////////////////
		/// <summary>
		/// 制限管理データ
		/// </summary>
		private List<MstLimitData> data = new List<MstLimitData>();

		////////////////////////////////////////////////////////////
		public MstLibraryLimitData(Dictionary<string, object> json) {
			this.loadJson(json);
		}

		public List<MstLimitData> Data { get { return this.data; } }

		////////////////////////////////////////////////////////////
		public MstLimitData Get(LimitType limitType) {
			// The first row with that type wins; on a miss the error is logged, Debug.Break pauses
			// the editor and null is returned.
			MstLimitData result = this.data.Find(a => a.Type == limitType);
			if (result == null) {
				Debug.LogError(string.Format("MstEnhanceExpData.Get()"));
				Debug.Break();
			}
			return result;
		}


		////////////////////////////////////////////////////////////
		public void loadJson(Dictionary<string, object> json) {
			// Each call appends the parsed rows, so loading twice leaves duplicate types and Get
			// keeps returning the earlier ones.
			List<object> list = json["items"] as List<object>;
			foreach (object item in list) {
				this.data.Add(new MstLimitData(item as Dictionary<string, object>));
			}
		}
	}
}
