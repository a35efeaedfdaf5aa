/*
 * Builds a list of support-unit rows from the master JSON's "items" array and answers lookups by
 * player attribute.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace pot {
	/// <summary>
	/// マスタデータ：サポートキャラ：全体
	/// </summary>
	public class MstLibrarySupportCharaData {
		////////////////////////////////////////////////////////////
		private List<MstSupportCharaData> data = new List<MstSupportCharaData>();

		////////////////////////////////////////////////////////////
		public MstLibrarySupportCharaData(Dictionary<string, object> json) {
			this.loadJson(json);
		}

		public List<MstSupportCharaData> Data { get { return this.data; } }

		////////////////////////////////////////////////////////////
		/// <summary>
		/// 属性のサポートキャラ. Null when the attribute has none; CommonFunction then uses its
		/// fixed unit.
		/// </summary>
		public MstSupportCharaData Get(CharaAttributeKind zokusei) {
			// Find returns the first row in list order, so if two rows share an attribute, the
			// later one is never returned.
			return this.data.Find(a => a.Zokusei == zokusei);
		}

		////////////////////////////////////////////////////////////
		public void loadJson(Dictionary<string, object> json) {
			// The Dictionary indexer throws if the "items" key is missing.
			List<object> list = json["items"] as List<object>;
			foreach (object item in list) {
				// Rows are appended without clearing data, so the constructor's single call fills
				// an empty list.
				this.data.Add(new MstSupportCharaData(item as Dictionary<string, object>));
			}
		}
	}
}
