using System;
using System.Collections.Generic;
using UnityEngine;

namespace pot {
	/// <summary>
	/// マスタデータ：課金商品：全体. Loaded from mst_store_info and replaced by payment/list.
	/// </summary>
	public class MstLibraryStoreInfo {
		////////////////////////////////////////////////////////////
		private List<MstStoreInfo> data = new List<MstStoreInfo>();

		////////////////////////////////////////////////////////////
		public MstLibraryStoreInfo(Dictionary<string, object> json) {
			this.loadJson(json);
		}

		public List<MstStoreInfo> Data { get { return this.data; } }

		/// <summary>
		/// 商品IDから取得. A miss logs an error, pauses the editor and returns null.
		/// </summary>
		public MstStoreInfo this[int id] {
			get {
				MstStoreInfo result = this.data.Find(a => a.Id == id);
				if (result == null) {
					Debug.LogError(string.Format("MstLibraryStoreInfo[{0}]", id));
					Debug.Break();
				}
				return result;
			}
		}

		////////////////////////////////////////////////////////////
		public void loadJson(Dictionary<string, object> json) {
			List<object> list = json["data"] as List<object>;
			foreach (object item in list) {
				this.data.Add(new MstStoreInfo(item as Dictionary<string, object>));
			}
		}
	}
}
