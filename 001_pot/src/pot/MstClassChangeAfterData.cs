/*
 * Holds one class change link from a before id to an after id, read by loadJson and written back
 * by toJson with the same two keys. The library class chains these links by matching one row's
 * after id to another row's before id.
 */
using System.Collections.Generic;
using System.Text;

using UnityEngine;

namespace pot
{
public class MstClassChangeAfterData
{
	//DB
	private int before_id;
	private int after_id;


	public MstClassChangeAfterData(Dictionary<string, object> json)
	{
		loadJson(json);
	}

	public int BeforeId
	{
		get {
			return before_id;
		}
	}
	
	public int AfterId
	{
		get {
			return after_id;
		}
	}
	
	public void loadJson(Dictionary<string, object> json)
	{
		before_id      = JsonValue.get<int>(json,     "before_id",  before_id);
		after_id      = JsonValue.get<int>(json,     "after_id",  after_id);
	}

	public string toJson()
	{
		StringBuilder json = new StringBuilder ();
		json.Append ("{");
			json.Append(JsonValue.encode("before_id"                      , before_id));
			json.Append(",");
			json.Append(JsonValue.encode("after_id"                      , after_id));
		json.Append ("}");
		return json.ToString ();
	}

	public string Json
	{
		get {
			return toJson();
		}
	}
}
}
