using System.Collections.Generic;

namespace pot
{
	/// <summary>
	/// 強化リクエスト: base unit and material units (serial ids).
	/// </summary>
	public class UsrEnhanceRequest
	{
		private long base_id;
		private long[] mate_id;

		public UsrEnhanceRequest(long base_id, long[] mate_id)
		{
			this.base_id = base_id;
			this.mate_id = mate_id;
		}

		public long BaseUnitID { get { return base_id; } }
		public long[] MateUnitID { get { return mate_id; } }

		public static UsrEnhanceRequest createRequest(long base_id, long[] mate_id)
		{
			return new UsrEnhanceRequest(base_id, mate_id);
		}
	}

	/// <summary>
	/// 強化結果. From the server, UsrData.unitEnhance fills it; createResult works it out on the
	/// client from the request: the materials' enhance exp added to a copy of the base unit.
	/// </summary>
	public class UsrEnhanceResult
	{
		private UsrUnitData beforeUnit_data;
		private UsrUnitData afterUnit_data;
		private int get_exp;
		private long[] mate_id;
		private SuccessType success = SuccessType.normal;

		public UsrEnhanceResult() { }

		public UsrEnhanceResult(UsrEnhanceRequest request)
		{
			if (request == null) { return; }
			beforeUnit_data = new UsrUnitData(UsrData.GetUnit(request.BaseUnitID));
			afterUnit_data = new UsrUnitData(beforeUnit_data);
			int exp = 0;
			foreach (long id in request.MateUnitID)
			{
				exp += StatusCalculate.EnhaceFoodExp(beforeUnit_data, UsrData.GetUnit(id));
			}
			afterUnit_data.AddExp(exp);
			get_exp = afterUnit_data.TotalExp - beforeUnit_data.TotalExp;
			mate_id = request.MateUnitID;
		}

		public static UsrEnhanceResult createResult(UsrEnhanceRequest request)
		{
			return new UsrEnhanceResult(request);
		}

		public UsrUnitData BeforeUnitData { get { return beforeUnit_data; } set { beforeUnit_data = value; } }
		public UsrUnitData AfterUnitData { get { return afterUnit_data; } set { afterUnit_data = value; } }
		public int GetExp { get { return get_exp; } set { get_exp = value; } }
		public long[] MateUnitID { get { return mate_id; } set { mate_id = value; } }
		public SuccessType Success { get { return success; } set { success = value; } }
	}
}
