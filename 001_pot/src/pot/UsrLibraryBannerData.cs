/*
 * Holds a list of banner entries built from a parsed JSON dictionary and writes them back out as
 * JSON text. loadJson reads the "banner" array, or "list" when that key is absent, and turns each
 * element into a UsrBannerData; toJson writes each entry's own JSON inside a "party" array.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;
using TypeSer = System.Int32;

namespace pot
{
	public class UsrLibraryBannerData
	{
		private List<UsrBannerData> data = new List<UsrBannerData>();
		public List<UsrBannerData> Data { get { return data; } }
		public UsrLibraryBannerData () {}
		public UsrLibraryBannerData(Dictionary<string, object> json)
		{
			loadJson(json);
		}

		// インポート
		public void loadJson(Dictionary<string, object> json)
		{
			List<object> array = null;
			if (json.ContainsKey("banner")) {
				array = (List<object>) json ["banner"];
			} else {
				// With neither key present, this indexer throws KeyNotFoundException.
				array = (List<object>) json ["list"];
			}
			foreach(Dictionary<string,object> jsonData in array)
			{
				UsrBannerData m = new UsrBannerData(jsonData);
				// Entries are appended, so calling loadJson twice keeps the earlier ones.
				data.Add (m);
			}

		}
		// エクスポート
		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append ("{");

			sb.Append ("\"party\":[");
			bool first = true;
			foreach (UsrBannerData m in data) {
				// A comma goes before every entry but the first, so two entries give {"party":[a
				// followed by ,b and then ]}.
				if (!first)
				{
					sb.Append (",");
				}
				sb.AppendLine (m.toJson ());
				first = false;
			}
			sb.Append("]");
			sb.Append("}");
			return sb.ToString();
		}

		public string toJson(long player_id) { return "{}"; }

		// インスペクター用プロパティ
		public String Json
		{
			get { return toJson (); }
		}
	}
}
