using System;
using System.Collections.Generic;
using System.Text;
using pot;

namespace pot {
	/// <summary>
	/// MstRankupTableのデータの束
	/// </summary>
	public class MstRankupTable {
		List<MstRankupData> data = new List<MstRankupData>();

		public MstRankupTable(Dictionary<string, object> json){
			loadJson (json);
		}

		public List<MstRankupData> Data{
			get{ return this.data;}
		}

		#region JSON
		public void loadJson(Dictionary<string, object> json)
		{
			// Rank rows are kept in JSON order; GetRankFromRank and the exp lookups assume
			// ascending rank with rising total_exp.
			List<object> jsonList = (List<object>)json["data"];

			foreach(Dictionary<string, object> ele in jsonList){
				this.data.Add(new MstRankupData(ele));
			}   
		}

		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append("\"data\":[");
			bool isFirst = true;
			foreach(MstRankupData ele in this.data){
				if (!isFirst) sb.Append(",");
					sb.AppendLine(ele.toJson());
				isFirst = false;
			}
			sb.Append("]");
			sb.Append("}");
			return sb.ToString();
		}
		public string Json{
			get{ return this.toJson(); }
		}
		#endregion

		/// <summary>
		/// 消費する経験値から、ランクを取得する
		/// </summary>
		/// <returns>
		/// The rank from exp.
		/// </returns>
		/// <param name='exp'>
		/// Exp.
		/// </param>
		public MstRankupData GetRankFromExp(int exp){
			// Starts from the first row so an exp below every threshold still returns the lowest
			// rank; an empty table throws here.
			MstRankupData select = this.data[0];
			// Find is used for its early stop: each row at or below exp becomes the answer until
			// the first row above it. With totals 0, 100, 250 and exp 120, it returns the 100 row.
			this.data.Find(delegate(MstRankupData obj) {
				if (obj.TotalExp > exp) {
					return true;
				} else {
					select = obj;
					return false;
				}
			});
			return select;
		}

		/// <summary>
		/// ランクからMstRankupDataを取得する
		/// </summary>
		/// <returns>
		/// The rank from rank.
		/// </returns>
		/// <param name='rank'>
		/// ランク
		/// </param>
		public MstRankupData GetRankFromRank(int rank){
			// Ranks below 1 clamp to the first row and ranks past the end to the last, so row i
			// holds rank i+1.
			if (rank < 1)
				rank = 1;
			if (rank-1 >= this.data.Count){
				return this.data[this.data.Count-1];
			}
			return this.data[rank-1];
		}

		/// <summary>
		/// 現在の経験値のランクの次を取得する
		/// </summary>
		/// <returns>
		/// The rank from exp.
		/// </returns>
		/// <param name='exp'>
		/// Exp.
		/// </param>
		public MstRankupData GetNextRank(int exp){
			MstRankupData next = null;
			// Returns null once exp reaches the last row's total, meaning there is no next rank.
			next = this.data.Find(delegate(MstRankupData obj) {
				return obj.TotalExp > exp;
			});
			return next;
		}
		
		/// <summary>
		/// 次のランクまでの割合を取得する
		/// </summary>
		/// <returns>
		/// The next ratio.
		/// </returns>
		/// <param name='exp'>
		/// Exp.
		/// </param>
		public float GetNextRatio(int exp){
			// Gives progress from the current row's total to the next; with totals 100 and 250 and
			// exp 175 the result is 0.5.
			MstRankupData prev = this.data[0];
			foreach(MstRankupData obj in this.data) {
				if (obj.TotalExp > exp) {
					// Division is safe only if totals strictly rise; two equal adjacent totals
					// cannot reach here because prev must not exceed exp.
					return (float)(exp - prev.TotalExp)/(float)(obj.TotalExp - prev.TotalExp);
				}
				prev = obj;
			}
			// At or past the last threshold progress is reported as full, 1.
			return 1;
		}
	}
}
