/*
 * Loads every map special-effect row from the JSON "items" list and finds one by ID, optionally
 * narrowed to rows whose target attribute flags include a given attribute.
 */
using System.Collections.Generic;
using UnityEngine;

namespace pot {
	/// <summary>
	/// マスタデータ：マップ特殊効果：全体
	/// </summary>
	public class MstLibraryMapSpecialEffect {
		////////////////////////////////////////////////////////////
		/// <summary>
		/// マップ特殊効果データ
		/// </summary>
		private List<MstMapSpecialEffect> data = new List<MstMapSpecialEffect>();

		////////////////////////////////////////////////////////////
		public MstLibraryMapSpecialEffect(Dictionary<string, object> json) {
			this.loadJson(json);
		}

		public List<MstMapSpecialEffect> Data { get { return this.data; } }

		////////////////////////////////////////////////////////////
		public MstMapSpecialEffect Get(int id, CharaAttributeKind attribute) {
			// Returns the first row that has the ID and for which
			// CommmonFlagsEnum.TargetAttributeHasFlag returns true for the requested attribute; no
			// error is logged, so a miss is simply null.
			MstMapSpecialEffect result = this.data.Find(a => a.Id == id && CommmonFlagsEnum.TargetAttributeHasFlag(a.TargetAttribute, attribute));
			return result;
		}

		////////////////////////////////////////////////////////////
		public MstMapSpecialEffect Get(int id) {
			// Ignores the attribute entirely and returns the earliest row carrying the ID, or
			// null.
			MstMapSpecialEffect result = this.data.Find(a => a.Id == id);
			return result;
		}

		////////////////////////////////////////////////////////////
		public void loadJson(Dictionary<string, object> json) {
			List<object> list = json["items"] as List<object>;
			foreach (object item in list) {
				this.data.Add(new MstMapSpecialEffect(item as Dictionary<string, object>));
			}
		}
	}
}
