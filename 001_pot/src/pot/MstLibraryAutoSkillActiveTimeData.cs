/*
 * Keeps active time rows read from an "items" array and returns the first one whose rarity
 * matches.
 */
using System.Collections.Generic;

using UnityEngine;


namespace pot
{
public class MstLibraryAutoSkillActiveTimeData
{
	private List<MstAutoSkillActiveTimeData> data = new List<MstAutoSkillActiveTimeData>();
	
	public MstLibraryAutoSkillActiveTimeData(Dictionary<string, object> json)
	{
		loadJson(json);
	}
	
	public List<MstAutoSkillActiveTimeData> Data
	{
		get {
			return data;
		}
	}
	
	/// <summary>
	/// When no row has that rarity it logs, pauses the editor with Debug.Break, and returns null.
	/// </summary>
	public MstAutoSkillActiveTimeData Get(RarityKind rarity)
	{	
		var result = data.Find(a => a.Rarity == rarity);
		
		if(result == null){
            Debug.LogError(string.Format("MstEnhanceExpData.Get()"));
            UnityEngine.Debug.Break();
		}
		
		return result;
	}
	
	public void loadJson(Dictionary<string, object> json)
	{

		var items = json["items"] as List<object>;
		foreach (var item in items) {
			data.Add(new MstAutoSkillActiveTimeData(item as Dictionary<string, object>));
		}

	}
}
}
