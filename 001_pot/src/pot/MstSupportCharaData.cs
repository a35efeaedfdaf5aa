/*
 * Holds one master row that pairs a player attribute with the unit master id of its support unit,
 * read from JSON and writable back as a two-key JSON object.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace pot {
	/// <summary>
	/// マスタデータ：サポートキャラ：単一 (the guide unit shown for a player attribute)
	/// </summary>
	public class MstSupportCharaData {

		////////////////////////////////////////////////////////////	

		/// <summary>
		/// プレイヤーの属性
		/// </summary>
		private CharaAttributeKind zokusei;

		/// <summary>
		/// サポートキャラのユニットマスタID
		/// </summary>
		private int mst_id;


		////////////////////////////////////////////////////////////		
		public MstSupportCharaData(Dictionary<string, object> json) {
			this.loadJson(json);
		}


		////////////////////////////////////////////////////////////
		public CharaAttributeKind Zokusei { get { return this.zokusei; } }
		/// <summary>
		/// Id returns mst_id, the unit master id, not an id of this row; both come from the JSON
		/// key "id".
		/// </summary>
		public int Id { get { return this.mst_id; } }
		////////////////////////////////////////////////////////////	
		public void loadJson(Dictionary<string, object> json) {
			// The attribute is read with CharaAttributeKind as the type argument, and the field's
			// current value is passed as the default.
			this.zokusei = JsonValue.get<CharaAttributeKind>(json, "zokusei", this.zokusei);
			this.mst_id = JsonValue.get<int>(json, "id", this.mst_id);
		}

		////////////////////////////////////////////////////////////		
		public string toJson() {
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			// The cast writes the attribute as its integer value, so this JSON holds a number
			// rather than a member name.
			sb.Append(JsonValue.encode("zokusei", (int)this.zokusei));
			sb.Append(",");
			sb.Append(JsonValue.encode("id", this.mst_id));
			sb.Append("}");
			return sb.ToString();
		}

		////////////////////////////////////////////////////////////	
		internal string Json { get { return this.toJson(); } }
	}
}
