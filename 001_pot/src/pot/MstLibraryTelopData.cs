using System;
using System.Collections.Generic;
using UnityEngine;

namespace pot {
	/// <summary>
	/// マスタデータ：テロップ（画面上部の案内文）：全体
	/// </summary>
	public class MstLibraryTelopData {
		/// <summary>
		/// テロップを出すシーン. Numbered from 1 in this order; the master may also give the
		/// member name.
		/// </summary>
		public enum SecenKind {
			_none_ = 0,
			Menu,
			Quest,
			Event,
			Summon,
			Shop,
			Friend,
			Doll,
			DollBox,
			DollParty,
			DollEnhance,
			DollRebirth,
		}

		////////////////////////////////////////////////////////////
		/// <summary>
		/// テロップデータ
		/// </summary>
		private List<MstTelopData> data = new List<MstTelopData>();

		////////////////////////////////////////////////////////////
		public MstLibraryTelopData(Dictionary<string, object> json) {
			this.loadJson(json);
		}

		public List<MstTelopData> Data { get { return this.data; } }

		////////////////////////////////////////////////////////////
		/// <summary>
		/// シーンのテロップを取得. With several rows for the scene one is picked at random.
		/// A miss logs an error, pauses the editor and returns null.
		/// </summary>
		public MstTelopData GetTelopData(SecenKind kind) {
			List<MstTelopData> list = this.data.FindAll(a => a.Scene == kind);
			if (list.Count == 0) {
				Debug.LogError(string.Format("MstLibraryTelopData.GetTelopData({0})", kind));
				Debug.Break();
				return null;
			}
			return list[Env.Random.Next(list.Count)];
		}

		////////////////////////////////////////////////////////////
		public void loadJson(Dictionary<string, object> json) {
			List<object> list = json["items"] as List<object>;
			foreach (object item in list) {
				this.data.Add(new MstTelopData(item as Dictionary<string, object>));
			}
		}
	}
}
