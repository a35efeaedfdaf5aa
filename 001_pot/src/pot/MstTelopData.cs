/*
 * Holds one telop row, the scene it belongs to and the sentence to show, read from master JSON and
 * written back as JSON with the keys "kind" and "sentence".
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace pot {
	/// <summary>
	/// マスタデータ：テロップ：単一
	/// </summary>
	public class MstTelopData {

		////////////////////////////////////////////////////////////	

		/// <summary>
		/// 表示するシーン
		/// </summary>
		private MstLibraryTelopData.SecenKind scene;

		/// <summary>
		/// センテンス
		/// </summary>
		private string sentence;


		////////////////////////////////////////////////////////////		
		public MstTelopData(Dictionary<string, object> json) {
			this.loadJson(json);
		}


		////////////////////////////////////////////////////////////
		public MstLibraryTelopData.SecenKind Scene { get { return this.scene; } }
		public string Sentence { get { return this.sentence; } }
		////////////////////////////////////////////////////////////	
		public void loadJson(Dictionary<string, object> json) {
			// The scene is a SecenKind: its member name or its number.
			this.scene = JsonValue.get<MstLibraryTelopData.SecenKind>(json, "kind", this.scene);
			// Each read passes the field's current value as the default argument.
			this.sentence = JsonValue.get<string>(json, "sentence", this.sentence);
		}

		////////////////////////////////////////////////////////////		
		public string toJson() {
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			// The scene is written as the member name from ToString, for example "Quest", not as
			// its number; a value with no named member prints as its digits.
			sb.Append(JsonValue.encode("kind", this.scene.ToString()));
			sb.Append(",");
			sb.Append(JsonValue.encode("sentence", this.sentence));
			sb.Append("}");
			return sb.ToString();
		}

		////////////////////////////////////////////////////////////	
		internal string Json { get { return this.toJson(); } }
	}
}
