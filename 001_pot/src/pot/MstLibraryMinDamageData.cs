/*
 * Loads the minimum guaranteed damage row for each rarity from the JSON "items" list and looks one
 * up by RarityKind.
 */
using System.Collections.Generic;
using UnityEngine;

namespace pot {
	/// <summary>
	/// マスタデータ：最低保障ダメージ
	/// </summary>
	public class MstLibraryMinDamageData {
		////////////////////////////////////////////////////////////
		/// <summary>
		/// 最低保障ダメージデータ
		/// </summary>
		private List<MstMinDamageData> data = new List<MstMinDamageData>();

		////////////////////////////////////////////////////////////
		public MstLibraryMinDamageData(Dictionary<string, object> json) {
			this.loadJson(json);
		}
		public List<MstMinDamageData> Data { get { return this.data; } }

		////////////////////////////////////////////////////////////
		public MstMinDamageData Get(RarityKind rarity) {
			// Returns the first row of that rarity; a missing rarity logs an error, pauses via
			// Debug.Break and returns null.
			MstMinDamageData result = this.data.Find(a => a.Rarity == rarity);
			if (result == null) {
				Debug.LogError(string.Format("MstEnhanceExpData.Get()"));
				Debug.Break();
			}
			return result;
		}

		////////////////////////////////////////////////////////////
		public void loadJson(Dictionary<string, object> json) {
			// A missing key throws from the indexer and a non-list value makes the foreach throw;
			// rows accumulate across calls.
			List<object> list = json["items"] as List<object>;
			foreach (object item in list) {
				this.data.Add(new MstMinDamageData(item as Dictionary<string, object>));
			}
		}
	}
}
