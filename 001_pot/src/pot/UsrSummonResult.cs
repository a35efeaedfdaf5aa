using System.Collections.Generic;

namespace pot
{
	/// <summary>
	/// ガチャ結果 (summon/result): the units drawn, in draw order. UsrData.gacha adds them to the
	/// unit box.
	/// </summary>
	public class UsrSummonResult
	{
		private UsrUnitData[] units = new UsrUnitData[0];
		private GachaKind gacha_kind = GachaKind.nomal;

		public UsrSummonResult() { }

		public UsrSummonResult(Dictionary<string, object> json)
		{
			loadJson(json);
		}

		public UsrUnitData[] Units { get { return units; } }
		public GachaKind GachaKind { get { return gacha_kind; } }

		public void loadJson(Dictionary<string, object> json)
		{
			gacha_kind = JsonValue.get<GachaKind>(json, "gacha_kind", gacha_kind);
			List<object> list = json["puppet"] as List<object>;
			units = new UsrUnitData[list.Count];
			for (int i = 0; i < list.Count; i++)
			{
				units[i] = new UsrUnitData(list[i] as Dictionary<string, object>);
			}
		}

		/// <summary>
		/// ランダム生成: num units of rarity up to kind, for screens opened without a draw.
		/// </summary>
		public static UsrSummonResult random(int num, RarityKind kind, GachaKind gacha_kind)
		{
			UsrSummonResult result = new UsrSummonResult();
			result.gacha_kind = gacha_kind;
			result.units = new UsrUnitData[num];
			for (int i = 0; i < num; i++)
			{
				result.units[i] = UsrUnitData.random(Env.PlayerID, kind);
			}
			return result;
		}
	}
}
