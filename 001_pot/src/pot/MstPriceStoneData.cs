/*
 * Holds one stone-price row, a stone count and its price, read from a JSON object and printed back
 * as JSON with the same key names.
 */
using System.Collections.Generic;
using System.Text;
using pot;

namespace pot {
	/// <summary>
	/// MstPriceStoneのデータ
	/// </summary>
	public class MstPriceStoneData {
		int stone_num;
		int price;

		#region JSON
		/// <summary>
		/// jsonデータ
		/// </summary>
		/// <param name='json'>
		/// Json.
		/// </param>
		public MstPriceStoneData(Dictionary<string, object> json){
			loadJson (json);
		} 

		public int StoneNum{
			get{ return this.stone_num;}
		}

		public int Price{
			get{ return this.price;}
		}

		public void loadJson(Dictionary<string, object> json)
		{
			// Each field's current value, 0 on the first load, is passed as the third argument to
			// JsonValue.get.
			this.stone_num = JsonValue.get<int>(json, "stone_num", this.stone_num);
			this.price = JsonValue.get<int>(json, "price", this.price);
		}

		/// <summary>
		/// Writes stone_num then price as a single JSON object, using the keys loadJson reads.
		/// </summary>
		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append(JsonValue.encode("stone_num" ,this.stone_num));sb.Append(",");
			sb.Append(JsonValue.encode("price" ,this.price));
			sb.Append("}");
			return sb.ToString();
		}

		internal string Json{
			get{ return this.toJson(); }
		}
		#endregion
	}
}
