/*
 * Keeps interval rows read from an "items" array and returns the first one whose type matches.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


namespace pot
{
public class MstLibraryAttackIntervalData
{
	private List<MstAttackIntervalData> data = new List<MstAttackIntervalData>();
	
	public MstLibraryAttackIntervalData(Dictionary<string, object> json)
	{
		loadJson(json);
	}
	
	public List<MstAttackIntervalData> Data
	{
		get {
			return data;
		}
	}
	
	/// <summary>
	/// A miss logs an error, pauses the Unity editor with Debug.Break, and still returns null to
	/// the caller.
	/// </summary>
	public MstAttackIntervalData Get(int type)
	{	
		var result = data.Find(a => a.Type == type);
		
		if(result == null){
            Debug.LogError(string.Format("MstAttackIntervalData.Get({0})",type));
            UnityEngine.Debug.Break();
		}
		
		return result;
	}
	
	public void loadJson(Dictionary<string, object> json)
	{

		var items = json["items"] as List<object>;
		foreach (var item in items) {
			data.Add(new MstAttackIntervalData(item as Dictionary<string, object>));
		}

	}
}
}
