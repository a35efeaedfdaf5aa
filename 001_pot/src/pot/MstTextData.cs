/*
 * Holds one master text row, a label and its sentence, read from JSON and writable back under the
 * same two keys.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace pot {
	/// <summary>
	/// マスタデータ：テキスト：単一
	/// </summary>
	public class MstTextData {

		////////////////////////////////////////////////////////////	

		/// <summary>
		/// ラベル
		/// </summary>
		private string label;

		/// <summary>
		/// センテンス
		/// </summary>
		private string sentence;


		////////////////////////////////////////////////////////////		
		public MstTextData(Dictionary<string, object> json) {
			this.loadJson(json);
		}


		////////////////////////////////////////////////////////////
		public string Label { get { return this.label; } }
		public string Sentence { get { return this.sentence; } }
		////////////////////////////////////////////////////////////	
		public void loadJson(Dictionary<string, object> json) {
			// Both fields are strings that start null and are passed as the defaults for their
			// reads.
			this.label = JsonValue.get<string>(json, "label", this.label);
			this.sentence = JsonValue.get<string>(json, "sentence", this.sentence);
		}

		////////////////////////////////////////////////////////////		
		public string toJson() {
			// Pairs are written in the order label, sentence; quoting of the values is left to
			// JsonValue.encode.
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append(JsonValue.encode("label", this.label));
			sb.Append(",");
			sb.Append(JsonValue.encode("sentence", this.sentence));
			sb.Append("}");
			return sb.ToString();
		}

		////////////////////////////////////////////////////////////	
		internal string Json { get { return this.toJson(); } }
	}
}
