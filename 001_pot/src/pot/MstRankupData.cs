/*
 * Holds one rank-up row, with rank, exp, total_exp, stamina and friend. It is read from a JSON
 * object through JsonValue.get and written back with the same five keys in the same order.
 */
using System.Collections.Generic;
using System.Text;
using pot;

namespace pot {
	/// <summary>
	/// MstRankupTableのデータ
	/// </summary>
	public class MstRankupData {
		int rank;
		int exp;
		/// <summary>
		/// Parsed as uint, unlike the other int fields. TotalExp widens it to long, as Exp does for
		/// the int exp.
		/// </summary>
		uint total_exp;
		int stamina;
		int friend;

		public MstRankupData(Dictionary<string, object> json){
			loadJson (json);
		}

		public int Rank{
			get{ return this.rank;}
		}
		/// <summary>
		/// Returned as long, so comparing it against an int experience value cannot overflow the
		/// int range.
		/// </summary>
		public long TotalExp{
			get{ return this.total_exp;}
		}
		public long Exp{
			get{ return this.exp;}
		}
		public int Stamina{
			get{ return this.stamina;}
		}
		/// <summary>
		/// Returns the friend field loaded from the "friend" key.
		/// </summary>
		public int Frined{
			get{ return this.friend;}
		}
		/// <summary>
		/// Always 0. No field backs it, and it is neither read from nor written to JSON.
		/// </summary>
		public int Cost{
			get{ return 0;}
		}

		#region JSON
		public void loadJson(Dictionary<string, object> json)
		{
			this.rank = JsonValue.get<int>(json, "rank", this.rank);
			this.exp = JsonValue.get<int>(json, "exp", this.exp);
			this.total_exp = JsonValue.get<uint>(json, "total_exp", this.total_exp);
			this.stamina = JsonValue.get<int>(json, "stamina", this.stamina);
			this.friend = JsonValue.get<int>(json, "friend", this.friend);
		}

		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append(JsonValue.encode("rank", this.rank));sb.Append(",");
			sb.Append(JsonValue.encode("exp", this.exp));sb.Append(",");
			sb.Append(JsonValue.encode("total_exp", this.total_exp));sb.Append(",");
			sb.Append(JsonValue.encode("stamina", this.stamina));sb.Append(",");
			sb.Append(JsonValue.encode("friend", this.friend));
			sb.Append("}");
			return sb.ToString();
		}

		public string Json{
			get{ return this.toJson(); }
		}
		#endregion
	}
}
