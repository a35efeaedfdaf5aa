using System.Collections.Generic;

namespace pot
{
	/// <summary>
	/// リバース（限界突破）リクエスト: base unit and material units (serial ids).
	/// </summary>
	public class UsrRebirthRequest
	{
		private long base_id;
		private long[] mate_id;

		public UsrRebirthRequest(long base_id, long[] mate_id)
		{
			this.base_id = base_id;
			this.mate_id = mate_id;
		}

		public long BaseUnitID { get { return base_id; } }
		public long[] MateUnitID { get { return mate_id; } }

		public static UsrRebirthRequest createRequest(long base_id, long[] mate_id)
		{
			return new UsrRebirthRequest(base_id, mate_id);
		}
	}

	/// <summary>
	/// リバース結果. From the server, UsrData.unitRebirth fills it; createResult works it out on
	/// the client: one more limit break, which raises the level cap by 10 as in
	/// UsrUnitData.loadJson.
	/// </summary>
	public class UsrRebirthResult
	{
		private UsrUnitData beforeUnit_data;
		private UsrUnitData afterUnit_data;
		private int get_exp;
		private long[] mate_id;
		private SuccessType success = SuccessType.normal;

		public UsrRebirthResult() { }

		public UsrRebirthResult(UsrRebirthRequest request)
		{
			if (request == null) { return; }
			beforeUnit_data = new UsrUnitData(UsrData.GetUnit(request.BaseUnitID));
			afterUnit_data = new UsrUnitData(beforeUnit_data);
			afterUnit_data.LimitBreak += 1;
			afterUnit_data.MaxLevel += 10;
			get_exp = afterUnit_data.TotalExp - beforeUnit_data.TotalExp;
			mate_id = request.MateUnitID;
		}

		public static UsrRebirthResult createResult(UsrRebirthRequest request)
		{
			return new UsrRebirthResult(request);
		}

		public UsrUnitData BeforeUnitData { get { return beforeUnit_data; } set { beforeUnit_data = value; } }
		public UsrUnitData AfterUnitData { get { return afterUnit_data; } set { afterUnit_data = value; } }
		public int GetExp { get { return get_exp; } set { get_exp = value; } }
		public long[] MateUnitID { get { return mate_id; } set { mate_id = value; } }
		public SuccessType Success { get { return success; } set { success = value; } }
	}
}
