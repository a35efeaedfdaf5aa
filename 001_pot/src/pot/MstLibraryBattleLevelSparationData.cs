/*
 * Keeps level tables read from an "items" array in a dictionary keyed by each table's identifier,
 * and hands out one table by name.
 */
using System.Collections.Generic;

using UnityEngine;


namespace pot
{
public class MstLibraryBattleLevelSparationData
{
	private Dictionary<string, MstBattleLevelSparationData> dict = new Dictionary<string, MstBattleLevelSparationData>();
	
	public MstLibraryBattleLevelSparationData(Dictionary<string, object> json)
	{
		loadJson(json);
	}
	
	public Dictionary<string, MstBattleLevelSparationData> Data
	{
		get {
			return dict;
		}
	}
	
	/// <summary>
	/// Null or empty names and unknown names both fall back to the first table the dictionary
	/// enumerates, the unknown case after logging; a known name returns its own table.
	/// </summary>
	public MstBattleLevelSparationData Get(string ident)
	{
		if (string.IsNullOrEmpty(ident)) {
			foreach (var pair in dict) {
				return pair.Value;
			}
		}
		if (!dict.ContainsKey(ident)) {
			Debug.Log(string.Format("error:MstBattleLevelSparationData.Get({0})", ident));
			foreach (var pair in dict) {
				return pair.Value;
			}
		}
		var result = dict[ident];
		if(result == null){
            Debug.LogError(string.Format("MstBattleLevelSparationData.Get()"));
            UnityEngine.Debug.Break();
		}
		
		return result;
	}
	
	public void loadJson(Dictionary<string, object> json)
	{

		var items = json["items"] as List<object>;
		foreach (var item in items) {
			var attackIntervalData = new MstBattleLevelSparationData(item as Dictionary<string, object>);
			// A repeated identifier makes Add throw.
			dict.Add(attackIntervalData.Identifier,attackIntervalData);
		}

	}
}
}
