/*
 * Carries a unit evolve or limit-break operation. UsrEvolveRequest names the base unit ID, the
 * material unit IDs and the kind of compose, and UsrEvolveResult builds the outcome from such a
 * request. The result looks up the base unit through UsrData.GetUnit and keeps a UsrUnitData built
 * from it as the before state. Then, depending on the compose kind, it changes or replaces the
 * base unit.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace pot {

public class UsrEvolveRequest {

	//構造体
	private Int64 baseUnit_id;
	private List<Int64> mateUnit_id;
	private ComposeResultType compose_result = ComposeResultType.evolve;//result

	/// <summary>
	/// Usr Copose Data
	/// </summary>
	public UsrEvolveRequest(){
	}
	public UsrEvolveRequest(Int64 base_id, List<Int64> mate_id, ComposeResultType result){
		baseUnit_id = base_id;
		mateUnit_id = mate_id;
		compose_result = result;
	}

	public UsrEvolveRequest(Dictionary<string, object> json){
		loadJson(json);
	}

	//property
	public Int64	BaseUnitID{
		get { return baseUnit_id; }
		set { baseUnit_id = value; }
	}
	public List<Int64> MateUnitID{
		get { return mateUnit_id; }
		set { mateUnit_id = value; }
	}

	//拡張
	public ComposeResultType ComposeReulst{
		get { return compose_result; }
		set { compose_result = value; }
	}

	public static UsrEvolveRequest createRequest(Int64 base_data, List<Int64> mate_id, ComposeResultType result){
		UsrEvolveRequest request = new UsrEvolveRequest(base_data, mate_id, result);
		return request;
	} 

	//--------json
	public void loadJson(Dictionary<string, object> json) {
	}
	public string toJson(){
		StringBuilder builder = new StringBuilder();
		builder.Append("{");
		builder.Append("}");
		return builder.ToString();
	}

	public string Json{ get { return toJson(); } }
}

public class UsrEvolveResult {

	//構造体
	private UsrUnitData beforeUnit_data;
	private UsrUnitData baseUnit_data;
	private List<Int64> mateUnit_id;
	private ComposeResultType compose_result = ComposeResultType.evolve;//result

	/// <summary>
	/// Usr Copose Data
	/// </summary>
	public UsrEvolveResult(){}
	public UsrEvolveResult(UsrEvolveRequest request){
		// A null request leaves every field at its default, with compose_result still evolve.
		if (request == null) {
			return;
		}

		beforeUnit_data = new UsrUnitData( UsrData.GetUnit( request.BaseUnitID ) );
		baseUnit_data = UsrData.GetUnit( request.BaseUnitID );

		int wClearNum = 0;
		switch ( request.ComposeReulst ){
		// Evolve swaps in a standalone unit for the EvolveId listed for the old unit's master ID.
		// It gives that unit one less than the old Revolusion, so Revolusion 3 on the old unit
		// becomes 2 on the new one.
		case ComposeResultType.evolve:
			wClearNum = baseUnit_data.Revolusion;
			baseUnit_data = UsrUnitData.createStandalone(MstData.LibraryEvolveData.Get(baseUnit_data.MstID).EvolveId, 0);
			baseUnit_data.Revolusion = --wClearNum;
			break;
		// Limit break keeps the looked-up unit and lowers its LimitBreak by one, so 5 becomes 4.
		// Any other kind leaves the unit unchanged.
		case ComposeResultType.limit_break:
			wClearNum = baseUnit_data.LimitBreak;
			baseUnit_data.LimitBreak = --wClearNum;
			break;
		default:
			wClearNum = 0;
			break;
		}
		// The material ID list is taken from the request by reference, so both objects share the
		// same list.
		mateUnit_id = request.MateUnitID;
		compose_result = request.ComposeReulst;
	}

	public UsrEvolveResult(Dictionary<string, object> json){
		loadJson(json);
	}

	public static UsrEvolveResult createResult(UsrEvolveRequest request){
		return new UsrEvolveResult(request);
	}

	//property
	public UsrUnitData	BeforeUnitData{
		get { return beforeUnit_data; }
		set { beforeUnit_data = value; }
	}
	public UsrUnitData	BaseUnitData{
		get { return baseUnit_data; }
		set { baseUnit_data = value; }
	}
	public List<Int64> MateUnitID{
		get { return mateUnit_id; }
		set { mateUnit_id = value; }
	}

	//拡張
	public ComposeResultType ComposeResult{
		get { return compose_result; }
		set { compose_result = value; }
	}

	//--------json
	public void loadJson(Dictionary<string, object> json) {
	}
	public string toJson(){
		StringBuilder builder = new StringBuilder();
		return builder.ToString();
	}

	public string Json{ get { return toJson(); } }
}
}
