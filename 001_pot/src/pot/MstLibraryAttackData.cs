/*
 * Keeps the list of attack definitions read from the "data" array, finds one by attack id, and
 * writes the list back as JSON.
 */
using System.Collections.Generic;
using System.Text;

using UnityEngine;

namespace pot
{
public class MstLibraryAttackData
{
	private List<MstAttackData> data = new List<MstAttackData>();
	
	public MstLibraryAttackData(Dictionary<string, object> json)
	{
		loadJson(json);
	}
	
	public List<MstAttackData> Data
	{
		get {
			return data;
		}
	}
	
	/// <summary>
	/// Id 0 returns null without searching. Otherwise the first entry with that id is returned, and
	/// a miss is logged and also returns null.
	/// </summary>
	public MstAttackData this[int atk_id]
	{
		get {
		    if (atk_id == 0) {
		        return null;
		    }
		    
		    MstAttackData attack = data.Find (delegate (MstAttackData obj) {
        		 return obj.AttackID == atk_id;
		    }); 
		    

		    if (attack == null) {
		    	Debug.Log(string.Format("*** check MstLibraryAttackData[{0}]", atk_id));
		    }

		    return attack;
		}
	}
	
	public void loadJson(Dictionary<string, object> json)
	{

		List<object> items = (List<object>)json["data"];
		foreach (Dictionary<string, object> item in items) {
			data.Add(new MstAttackData(item));
		}
	}

	/// <summary>
	/// Entries are joined by commas, each followed by a line break, inside a "data" array, the same
	/// shape loadJson reads.
	/// </summary>
	public string toJson()
	{
		StringBuilder json = new StringBuilder ();
		json.Append ("{");
			json.Append("\"data\":[");
		bool first = true; 
		foreach(MstAttackData d in data) {
			if (! first) {
				json.Append (",");
			}
			json.AppendLine(d.toJson ());
			first = false;
		}
			json.Append ("]");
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
