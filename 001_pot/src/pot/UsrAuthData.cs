/*
 * Read-only record of a player's authentication data, filled from a JSON object and written back
 * with the same seven keys.
 */
using System;
using System.Collections.Generic;
namespace pot {
public class UsrAuthData
{
	private Int64 player_id;
	private string player_name;
	private string client_key;
	private string opensocial_viewer_id;
	private string opensocial_owner_id;
	private DateTime creation_date;
	private DateTime access_date;
	
	public UsrAuthData(Dictionary<string,object> json)
	{
		loadJson (json);
	}

	public Int64 PlayerID
	{get{return player_id;}}
	
	public string PlayerName
	{get{return player_name;}}
	
	public string ClientKey
	{get{return client_key;}}

	public string OpensocialViewerID
	{get{return opensocial_viewer_id;}}

	public string OpensocialOwnerID
	{get{return opensocial_owner_id;}}

	public DateTime CreationDate
	{get{return creation_date;}}
	
	public DateTime AccessDate
	{get{return access_date;}}

	/// <summary>
	/// Every key must be present and hold the expected boxed type: player_id an Int64, the others
	/// strings, with both dates parsed by DateTime.Parse. A missing key makes the dictionary
	/// indexer throw KeyNotFoundException.
	/// </summary>
	public void loadJson (Dictionary<string,object> json)
	{
		player_id = (int)((Int64)json["player_id"]);
		player_name = (string)json["player_name"];
		client_key = (string)json["client_key"];
		opensocial_viewer_id = (string)json["opensocial_viewer_id"];
		opensocial_owner_id = (string)json["opensocial_owner_id"];
		creation_date = DateTime.Parse((string)json["creation_date"]);
		access_date = DateTime.Parse((string)json["access_date"]);
	}
	/// <summary>
	/// Builds the object by hand: player_id as a bare number, the strings escaped with
	/// TextUtil.JsonText, and the dates in yyyy-MM-dd HH:mm:ss form, with a comma after every pair
	/// but the last.
	/// </summary>
	public string toJson ()
	{
		System.Text.StringBuilder builder = new System.Text.StringBuilder ();
		builder.Append("{");
		builder.AppendFormat("\"player_id\":{0},",player_id);
		builder.AppendFormat("\"player_name\":\"{0}\",",TextUtil.JsonText(player_name));
		builder.AppendFormat("\"client_key\":\"{0}\",",TextUtil.JsonText(client_key));
		builder.AppendFormat("\"opensocial_viewer_id\":\"{0}\",",TextUtil.JsonText(opensocial_viewer_id));
		builder.AppendFormat("\"opensocial_owner_id\":\"{0}\",",TextUtil.JsonText(opensocial_owner_id));
		builder.AppendFormat("\"creation_date\":\"{0}\",",TextUtil.JsonText(creation_date.ToString("yyyy-MM-dd HH:mm:ss")));
		builder.AppendFormat("\"access_date\":\"{0}\"",TextUtil.JsonText(access_date.ToString("yyyy-MM-dd HH:mm:ss")));
		builder.Append("}");
		
		return builder.ToString ();
	}
	public string Json
	{get{return toJson();}}
}

}
