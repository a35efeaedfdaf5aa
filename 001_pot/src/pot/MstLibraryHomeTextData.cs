/*
 * Holds all home-screen text rows from the JSON "items" list and picks entries by exact label, by
 * a label group plus index, or at random within a group. GetArray chooses the group, and the
 * indexed and random lookups both call it first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace pot {
	/// <summary>
	/// マスタデータ：ホーム画面テキスト：全体
	/// </summary>
	public class MstLibraryHomeTextData {
		////////////////////////////////////////////////////////////
		/// <summary>
		/// ホーム画面テキストデータ
		/// </summary>
		private List<MstHomeTextData> data = new List<MstHomeTextData>();

		////////////////////////////////////////////////////////////
		public MstLibraryHomeTextData(Dictionary<string, object> json) {
			this.loadJson(json);
		}

		public List<MstHomeTextData> Data { get { return this.data; } }

		////////////////////////////////////////////////////////////
		public MstHomeTextData Get(string label) {
			MstHomeTextData result = this.data.Find(a => a.Label == label);
			if (result == null) {
				Debug.LogError(string.Format("MstEnhanceExpData.Get()"));
				Debug.Break();
			}
			return result;
		}

		/// <summary>
		/// インデックス指定でラベルを楽に取得
		/// </summary>
		/// <param name="label_type"></param>
		/// <param name="i"></param>
		/// <returns></returns>
		public MstHomeTextData Get(string label_type, int i) {
		List<MstHomeTextData> result = this.GetArray(label_type);

        // An index past the end is clamped to the last entry, e.g. with 3 rows i = 5 becomes 2; an
        // empty group gives i = -1, which the check below catches.
        if (result != null && result.Count <= i) {
            i = result.Count - 1;
        }

        if (result == null || i < 0) {
            Debug.LogError(string.Format("MstEnhanceExpData.Get()"));
            Debug.Break();
            return null;
        }

        return result[i];
		}

		/// <summary>
		/// getによる配列の取得
		/// </summary>
		/// <param name="label_type"></param>
		/// <returns></returns>
		public List<MstHomeTextData> GetArray(string label_type) {
		// Group markers are tried in this fixed order and the first one contained anywhere in
		// label_type wins; e.g. "ht_e_02" skips "ht_q" and stops at "ht_e" with chk_num 1. If none
		// matches, chk_num reaches 3 and the method returns null.
		List<string> text_type = new List<string>();
		text_type.Add("ht_q");
		text_type.Add("ht_e");
		text_type.Add("ht_g");
		int chk_num = 0;

		foreach (string res in text_type) {
			if (label_type.Contains(res)) {
					break;
			}
			chk_num += 1;
		}

		if (chk_num >= text_type.Count) {
				return (null);
		}

		string chk_text = text_type[chk_num];

		// Substring test, so every row whose label contains the marker anywhere joins the group,
		// in list order; a row with a null label would throw here.
		List<MstHomeTextData> result = this.data.FindAll(a => {
			bool ans = false;
			if (a.Label.Contains(chk_text)) {
				ans = true;
			}
			return ans;
		});

		if (result == null) {
				Debug.LogError(string.Format("MstEnhanceExpData.Get()"));
				Debug.Break();
		}

		return (result);
	}

		/// <summary>
		/// ランダムなテキストを取得
		/// </summary>
		public MstHomeTextData GetRandom(string label_type) {
			List<MstHomeTextData> list = this.GetArray(label_type);
			if (list == null || list.Count == 0) {
				Debug.LogError(string.Format("MstEnhanceExpData.Get()"));
				Debug.Break();
				return null;
			}
			// Next(0, Count) returns an index from 0 to Count - 1, so every group member can be
			// chosen.
			System.Random random = new System.Random();

			return list[random.Next(0, list.Count)];
		}


		////////////////////////////////////////////////////////////
		public void loadJson(Dictionary<string, object> json) {
			List<object> list = json["items"] as List<object>;
			foreach (object item in list) {
				this.data.Add(new MstHomeTextData(item as Dictionary<string, object>));
			}
		}
	}
}
