/*
 * Holds the UsrAuthData records read from a JSON object's data array and writes them back under
 * the same key.
 */
using System;
using System.Collections.Generic;
namespace pot {
public class UsrLibraryAuthData
{
	private List<UsrAuthData> data = new List<UsrAuthData>();
	
	public UsrLibraryAuthData(Dictionary<string,object> json)
	{
		loadJson (json);
	}
	
	public List<UsrAuthData> Data
	{get{return data;}}

	/// <summary>
	/// Private lookup that returns the first record with the given player id, or null.
	/// </summary>
	UsrAuthData this[Int64 player_id]
	{
		get {
			return data.Find(obj=>{
				return obj.PlayerID==player_id;
			});
		}
	}

	public void loadJson (Dictionary<string,object> json)
	{
		List<object> list = (List<object>)json["data"];
		foreach(Dictionary<string,object> i in list) {
			data.Add(new UsrAuthData(i));
		}
	}
	/// <summary>
	/// AppendLine leaves a newline after each record inside the array.
	/// </summary>
	public string toJson ()
	{
		System.Text.StringBuilder builder = new System.Text.StringBuilder ();
		builder.Append("{");
		builder.Append("\"data\":[");
		bool flag = true;
		foreach(UsrAuthData item in data) {
			if(!flag) {
				builder.Append(",");
			}
			builder.AppendLine(item.toJson());
			flag = false;
		}
		builder.Append("]");
		builder.Append("}");
		
		return builder.ToString ();
	}
	/// <summary>
	/// Serializes just the matching record, without the data wrapper.
	/// </summary>
	public string toJson (Int64 player_id)
	{
		return this[player_id].toJson();
	}
	public string Json
	{get{return toJson();}}
}

}
