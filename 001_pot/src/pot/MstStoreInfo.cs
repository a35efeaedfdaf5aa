/*
 * Holds one store product read from a master JSON row and writes it back as a JSON object under
 * the same five keys.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace pot {
	/// <summary>
	/// マスタデータ：課金商品：単一
	/// </summary>
	public class MstStoreInfo {

		////////////////////////////////////////////////////////////	
		private int id;					// 商品ID (amount_id)
		private string product_id;		// ストアの商品ID
		private string name;			// 表示名
		private int price;				// 価格（円）
		private int amount;				// 付与する聖魂石


		////////////////////////////////////////////////////////////		
		public MstStoreInfo(Dictionary<string, object> json) {
			// The constructor only delegates to loadJson, so the fields start at 0 or null and are
			// then passed in as the defaults for each read.
			this.loadJson(json);
		}


		////////////////////////////////////////////////////////////
		public int Id { get { return this.id; } }
		public string ProductId { get { return this.product_id; } }
		public string Name { get { return this.name; } }
		public int Price { get { return this.price; } }
		/// <summary>
		/// Amout is the only accessor for amount.
		/// </summary>
		public int Amout { get { return this.amount; } }
		////////////////////////////////////////////////////////////	
		public void loadJson(Dictionary<string, object> json) {
			// Each read passes the field's current value as the default argument, and the keys
			// match the ones toJson writes, so toJson's output can be parsed and fed back here.
			this.id = JsonValue.get<int>(json, "id", this.id);
			this.product_id = JsonValue.get<string>(json, "product_id", this.product_id);
			this.name = JsonValue.get<string>(json, "name", this.name);
			this.price = JsonValue.get<int>(json, "price", this.price);
			this.amount = JsonValue.get<int>(json, "amount", this.amount);
		}

		////////////////////////////////////////////////////////////		
		public string toJson() {
			// The object is built by hand: five encoded pairs in the order id, product_id, name,
			// price, amount, joined by commas with none after the last, then wrapped in braces.
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append(JsonValue.encode("id", this.id)); sb.Append(",");
			sb.Append(JsonValue.encode("product_id", this.product_id)); sb.Append(",");
			sb.Append(JsonValue.encode("name", this.name)); sb.Append(",");
			sb.Append(JsonValue.encode("price", this.price)); sb.Append(",");
			sb.Append(JsonValue.encode("amount", this.amount));
			sb.Append("}");
			return sb.ToString();
		}

		////////////////////////////////////////////////////////////	
		internal string Json { get { return this.toJson(); } }
	}
}
