using System.Collections.Generic;
using System.Text;
using UnityEngine;
using pot;

namespace pot {
	/// <summary>
	/// MstRankExpのデータ
	/// </summary>
	public class MstRankExpData {
		RarityKind rarity;
		int base_point;
		float point_raito;
		
		/// <summary>
		/// jsonデータ
		/// </summary>
		/// <param name='json'>
		/// Json.
		/// </param>
		public MstRankExpData(Dictionary<string, object> json){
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
		/// 基本経験値
		/// </summary>
		/// <value>
		/// The base point.
		/// </value>
		public int BasePoint{
			get{ return this.base_point;}
		}

		/// <summary>
		/// 現在所有しているキャラのテーブルの経験値に対して消費できる割合
		/// </summary>
		/// <value>
		/// The point raito.
		/// </value>
		public float PointRaito{
			get{ return this.point_raito;}
		}

		#region JSON
		public void loadJson(Dictionary<string, object> json)
		{
			// Rarity is read straight into the RarityKind enum, so the stored value must use its
			// numbering.
			this.rarity = JsonValue.get<RarityKind>(json, "rarity", this.rarity);
			this.base_point = JsonValue.get<int>(json, "base_point", this.base_point);
			// The key is spelled "point_raito" in the data, so the JSON key and the writer must
			// keep this spelling.
			this.point_raito = JsonValue.get<float>(json, "point_raito", this.point_raito);
		}

		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			// Keys written in the same spelling as loadJson reads them, so output loads back
			// unchanged.
			sb.Append(JsonValue.encode("rarity" ,this.rarity));sb.Append(",");
			sb.Append(JsonValue.encode("base_point" ,this.base_point));sb.Append(",");
			sb.Append(JsonValue.encode("point_raito" ,this.point_raito));
			sb.Append("}");
			return sb.ToString();
		}

		internal string Json{
			get{ return this.toJson(); }
		}
		#endregion
	}
}
