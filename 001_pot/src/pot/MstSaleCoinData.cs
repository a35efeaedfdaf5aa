using System.Collections.Generic;
using System.Text;
using UnityEngine;
using pot;

namespace pot {
	/// <summary>
	/// MstSaleCoinのデータ
	/// </summary>
	public class MstSaleCoinData {
		RarityKind rarity;
		int base_coin;
		int level_gain_coin;

		/// <summary>
		/// jsonデータ
		/// </summary>
		/// <param name='json'>
		/// Json.
		/// </param>
		public MstSaleCoinData(Dictionary<string, object> json){
			loadJson (json);
		} 

		/// <summary>
		/// レア度
		/// </summary>
		/// <value>
		/// The rarity.
		/// </value>
		public RarityKind Rarity{
			get{ return this.rarity;}
		}

		/// <summary>
		/// 基本コイン
		/// </summary>
		/// <value>
		/// The base coin.
		/// </value>
		public int BaseCoin{
			get{ return this.base_coin;}
		}

		/// <summary>
		/// レベルボーナスコイン
		/// </summary>
		/// <value>
		/// The level gain coin.
		/// </value>
		public int LevelGainCoin{
			get{ return this.level_gain_coin;}
		}

		#region JSON
		public void loadJson(Dictionary<string, object> json)
		{
			// Rarity is read into the RarityKind enum, so the stored numbers must match it.
			this.rarity = JsonValue.get<RarityKind>(json, "rarity", this.rarity);
			this.base_coin = JsonValue.get<int>(json, "base_coin", this.base_coin);
			this.level_gain_coin = JsonValue.get<int>(json, "level_gain_coin", this.level_gain_coin);
		}

		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			// Keys and order match loadJson so written JSON reads back to the same row.
			sb.Append(JsonValue.encode("rarity" ,this.rarity));sb.Append(",");
			sb.Append(JsonValue.encode("base_coin" ,this.base_coin));sb.Append(",");
			sb.Append(JsonValue.encode("level_gain_coin" ,this.level_gain_coin));
			sb.Append("}");
			return sb.ToString();
		}

		internal string Json{
			get{ return this.toJson(); }
		}
		#endregion
	}
}
