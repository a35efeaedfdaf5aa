using System.Collections.Generic;
using System.Text;

namespace pot
{
	/// <summary>
	/// ユーザデータ：出現する敵ユニット. The enemy unit built from an encounter cell at its rolled
	/// level, with the cell's wave, drop and placement settings.
	/// </summary>
	public class UsrEncountUnitData
	{
		private UsrUnitData unit_data;
		private MstMapEncountData encount;
		/// <summary>
		/// One appearance per encounter cell; the library adds one entry per selected cell.
		/// </summary>
		private int appear_num = 1;

		public UsrEncountUnitData(CharaParameter prm, int level, int exp, MstMapEncountData encount)
		{
			this.unit_data = UsrUnitData.EncountUnit(prm, level, exp);
			this.encount = encount;
		}

		public UsrUnitData UnitData { get { return unit_data; } }
		public int GroupId { get { return encount.Group; } }
		public EncountGroupTypes GroupType { get { return encount.GroupType; } }
		public string EncountGroupTag { get { return encount.EncountGroup; } }
		public bool Boss { get { return encount.isBoss; } }
		public int AppearNum { get { return appear_num; } }
		public int EntranceNumber { get { return encount.EntranceNumber; } }
		public int InitialX { get { return encount.InitialX; } }
		public int InitialY { get { return encount.InitialY; } }
		/// <summary>wait_time is in milliseconds: 3000 gives 3 seconds.</summary>
		public float WaitTime { get { return encount.WaitTime / 1000f; } }
		/// <summary>rate_wt is a percentage: 100 gives 1.0.</summary>
		public float RatioWt { get { return encount.rateWT / 100f; } }
		/// <summary>distance is in hundredths: 100 gives 1.0.</summary>
		public float Distance { get { return encount.Distance / 100f; } }
		public float ExplosionTime { get { return encount.ExplosionTime; } }
		public int DropDollRaito { get { return encount.DropDollRaito; } }
		public int DropDollLevel { get { return encount.DropDollLevel; } }
		public int DropOrbRaito { get { return encount.DropOrbRaito; } }
		public int ChestNumber { get { return encount.ChestNumber; } }
		public int ChestRaito { get { return encount.ChestRaito; } }
		public int ChipNumber { get { return encount.ChipNumber; } }
		public int ChipRaito { get { return encount.ChipRaito; } }

		/// <summary>
		/// The encounter cell with its level fixed, which UsrLibraryEncountUnitData.loadJson reads
		/// back.
		/// </summary>
		public string toJson()
		{
			Dictionary<string, object> json = MiniJSON.Json.Deserialize(encount.toJson()) as Dictionary<string, object>;
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			bool first = true;
			foreach (KeyValuePair<string, object> kv in json)
			{
				if (!first) { sb.Append(","); }
				object value = (kv.Key == "min" || kv.Key == "max") ? unit_data.Level : kv.Value;
				sb.Append(JsonValue.encode(kv.Key, value));
				first = false;
			}
			sb.Append("}");
			return sb.ToString();
		}
	}
}
