/*
 * Keeps a list of UsrUnitData records built from a parsed JSON dictionary and writes them back out
 * as JSON text. loadJson reads the array under "list" if that key exists, else under "data", and
 * merges each entry into the current list by UnitID, so repeated loads update records rather than
 * duplicate them. toJson writes every record under "data", while the overload writes only records
 * with a matching PlayerID.
 */
namespace pot {
	public class UsrLibraryUnitData {

		#region ^^^ フィールド ^^^
		//==================================================
		private System.Collections.Generic.List<UsrUnitData> data = new System.Collections.Generic.List<UsrUnitData>();
		#endregion フィールド

		#region ### コンストラクタ ###
		//==================================================
		//●初期化.
		public UsrLibraryUnitData () {}
		public UsrLibraryUnitData (System.Collections.Generic.Dictionary<string, System.Object> json) {
			loadJson(json);
		}
		#endregion コンストラクタ

		#region === プロパティ ===
		//==================================================
		public System.Collections.Generic.List<UsrUnitData> Data {
			// Returns the live list itself, so callers that add or remove items change this
			// object's contents.
			get { return data; }
		}

		#endregion プロパティ

		#region --- 関数 ---
		//==================================================
		//●ツール処理.
		public void loadJson(System.Collections.Generic.Dictionary<string, System.Object> json) {
			System.Collections.Generic.List<System.Object> list = null;
			// If neither key is present, the "data" lookup throws KeyNotFoundException.
			if			(json.ContainsKey("list"))	{	list = (System.Collections.Generic.List<System.Object>)json["list"];
			} else									{	list = (System.Collections.Generic.List<System.Object>)json["data"];	}
			foreach		(System.Collections.Generic.Dictionary<string, System.Object> j in list) {
				UsrUnitData data = new UsrUnitData(j);
				// Find returns the first record with the same UnitID, or null, so duplicate ids
				// within one input also merge into a single entry.
				UsrUnitData xxx = this.data.Find(delegate(UsrUnitData ccc) {
					return ccc.UnitID == data.UnitID;
				});
				if (xxx != null) {
					xxx.from(data);
					continue;
				}
				this.data.Add(data);
			}
		}
		//==================================================
		public string toJson() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("{");

			sb.Append("\"data\":[");
			{
				bool first = true;
				foreach (UsrUnitData a in data) {
					// A comma goes before every record but the first, and AppendLine's newline is
					// only whitespace between array items.
					if (!first) sb.Append(",");
					sb.AppendLine(a.toJson());
					first = false;
				}
			}
			sb.Append("]");

			sb.Append("}");
			return sb.ToString();
		}
		//==================================================
		public string toJson(long player_id) {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("{");
			
			sb.Append("\"data\":[");
			{
				bool first = true;
			foreach (UsrUnitData a in data) {
					// When no record matches, the output is an empty array: {"data":[]}.
					if (a.PlayerID == player_id) {
					if (!first) sb.Append(",");
					sb.AppendLine(a.toJson());
					first = false;
				}
				}
			}
			sb.Append("]");
			
			sb.Append("}");
			return sb.ToString();
		}
		#endregion 関数
		
		#region $$$ プロパティ $$$
		//==================================================
		//	[JSON] JSON形式で出力.
		public string Json { get { return toJson(); } }
		#endregion プロパティ
	}
}
