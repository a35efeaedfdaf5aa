/*
 * Describes rank records read from JSON and a collection of MstRankupData entries with rank
 * lookups. MstStageDropItemData loads and writes six integer fields. MstStageDropItem fills its
 * list from the "data" array and uses a player's experience to find the current rank, the next
 * rank and the progress ratio between them. The lookups assume the entries are in ascending
 * TotalExp order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MiniJSON;

namespace pot {
	// ライブラリランク情報
	public class MstStageDropItemData {
		
		private int             rank;               // ランク
		private int             exp;                // 必要経験値
		private int             stamina;            // 体力増加量
		private int             cost;               // コスト増加量
		private int             soulCrystalHp;      // スタートゲーム時の魂の結晶HP増加量

		private int             soulCrystalHpMax;   // 魂の結晶HP増加量


		public MstStageDropItemData(Dictionary<string, object> json) {
			loadJson(json);
		}

		// Getterプロパティ
		public int Rank { get { return rank; } }
		public int Exp { get { return exp; } }
		public int Stamina { get { return stamina; } }
		public int Cost { get { return cost; } }
		public int SoulCrystalHp { get { return soulCrystalHp; } }
		public int SoulCrystalHpMax { get { return soulCrystalHpMax; } }

		// JSONから
		public void loadJson(Dictionary<string, object> json) {
			rank = JsonValue.get<int>(json, "rank", rank);
			exp = JsonValue.get<int>(json, "exp", exp);
			stamina = JsonValue.get<int>(json, "stamina", stamina);
			cost = JsonValue.get<int>(json, "cost", cost);
			soulCrystalHp = JsonValue.get<int>(json, "soulCrystalHp", soulCrystalHp);
			soulCrystalHpMax = JsonValue.get<int>(json, "soulCrystalHpMax", soulCrystalHpMax);
		}

		public string toJson() {
			StringBuilder sb = new StringBuilder();

			sb.Append("{");
			sb.Append(JsonValue.encode("rank", rank));
			sb.Append(",");
			sb.Append(JsonValue.encode("exp", exp));
			sb.Append(",");
			sb.Append(JsonValue.encode("stamina", stamina));
			sb.Append(",");
			sb.Append(JsonValue.encode("cost", cost));
			sb.Append(",");
			sb.Append(JsonValue.encode("soulCrystalHp", soulCrystalHp));
			sb.Append(",");
			sb.Append(JsonValue.encode("soulCrystalHpMax", soulCrystalHpMax));
			sb.Append("}");


			return sb.ToString();
		}

		public string Json {
			get {
				return toJson();
			}
		}
	}
	// ライブラリーのランクコレクション
	public class MstStageDropItem {
		private List<MstRankupData> data = new List<MstRankupData>();

		// デフォルトコンストラクタ
		public MstStageDropItem(Dictionary<string, object> json) {
			loadJson(json);
		}

		public List<MstRankupData> Data { get { return data; } }

		public void loadJson(Dictionary<string, object> json) {
			var _data = (List<object>)json["data"];

			foreach (Dictionary<string, object> _d in _data) {
				data.Add(new MstRankupData(_d));
			}
		}

		public string toJson() {
			StringBuilder sb = new StringBuilder();

			sb.Append("{");
			// データ部分
			sb.Append("\"data\":[");
			bool first = true;
			foreach (MstRankupData v in data) {
				if (!first) {
					sb.Append(",");
				}
				sb.AppendLine(v.toJson());
				first = false;
			}
			sb.Append("]");
			sb.Append("}");
			return sb.ToString();
		}
		public string Json {
			get {
				return toJson();
			}
		}

		/// <summary>
		/// Find is used for its side effect: select tracks the last entry whose TotalExp is not
		/// above exp, and the search stops at the first entry above it. With totals 0, 100, 300 and
		/// exp 150, the result is the 100 entry; exp below every total returns data[0].
		/// </summary>
		public MstRankupData GetRankFromExp(int exp) {
			MstRankupData select = data[0];
			data.Find(obj => { if (obj.TotalExp > exp) { return true; } select = obj; return false; });
			return select;
		}

		/// <summary>
		/// Rank is 1-based and must be at least 1; ranks past the end clamp to the last entry.
		/// </summary>
		public MstRankupData GetRankFromRank(int rank) {
			if (rank - 1 >= data.Count) {
				return data[data.Count - 1];
			}
			return data[rank - 1];
		}

		/// <summary>
		/// Returns null once exp reaches the last TotalExp.
		/// </summary>
		public MstRankupData GetNextRank(int exp) {
			return data.Find(obj => { return obj.TotalExp > exp; });
		}

		/// <summary>
		/// Fraction of the way from the current threshold to the next: totals 100 and 300 with exp
		/// 150 give 50 / 200 = 0.25. Exp at or beyond the last total returns 1.
		/// </summary>
		public float GetNextRatio(int exp) {
			MstRankupData before = data[0];
			foreach (MstRankupData d in data) {
				if (d.TotalExp > exp) {
					return (float)(exp - before.TotalExp) / (float)(d.TotalExp - before.TotalExp);
				}
				before = d;
			}
			return 1f;
		}
	}
}
