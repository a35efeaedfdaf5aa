/*
 * Keeps class change links and follows them in chains, either forward from a before id through
 * each after id or backward through before ids. The recursive helpers share the cc_ids and
 * cc_after_ids fields, which each public call resets before walking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using UnityEngine;

namespace pot
{

public class MstLibraryClassChangeAfterData
{
	private List<MstClassChangeAfterData> data = new List<MstClassChangeAfterData>();
	private List<int> cc_ids = new List<int>();
	private List<int> cc_after_ids = new List<int>();
	
	public MstLibraryClassChangeAfterData(Dictionary<string, object> json)
	{
		loadJson(json);
	}
	
	public List<MstClassChangeAfterData> Data
	{
		get {
			return data;
		}
	}
	
	public void loadJson(Dictionary<string, object> json)
	{
		List<object> items = (List<object>)json["data"];
		foreach(Dictionary<string, object> item in items) {
			data.Add(new MstClassChangeAfterData(item));
		}
	}

	public string toJson()
	{
		StringBuilder json = new StringBuilder ();
		json.Append ("{");
			json.Append("\"data\":[");
		bool first = true; 
		foreach(MstClassChangeAfterData d in data) {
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

	public MstClassChangeAfterData Get(int id)
	{
		return data.Find(delegate (MstClassChangeAfterData obj) {
			return obj.BeforeId == id;
		});	
	}

	public MstClassChangeAfterData AfterGet(int id)
	{
		return data.Find(delegate (MstClassChangeAfterData obj) {
			return obj.AfterId == id;
		});	
	}

	/// <summary>
	/// With links 1 to 2 and 2 to 3, starting at 1 collects 1, 2 and 3, drops 3 because it has no
	/// link of its own, and returns 2. An id with no link gives 0.
	/// </summary>
	public int GetClassChangeNum(int id)
	{
		cc_ids = new List<int>();
		canClassChange(id);
		return cc_ids.Count;
	}

	private void canClassChange(int id)
	{
        // Ends the walk when an id is seen again, so a loop such as 1 to 2 and 2 to 1 stops after
        // two steps.
        if (cc_ids.Contains(id)) {
        	return;
        }
        cc_ids.Add(id);
        if (Get(id) == null) {
        	cc_ids.Remove(id);
	        return;
        }
        canClassChange(Get(id).AfterId);	
	}

	/// <summary>
	/// With links 1 to 2 and 2 to 3, starting at 3 collects 3, 2, 1, removes 3, and reverses to
	/// return 1, 2, earliest first.
	/// </summary>
	public List<int> GetClassChangeBeforeList(int id)
	{
		cc_after_ids = new List<int>();
		canClassChangeBefore(id);
		cc_after_ids.Remove(id);
		return cc_after_ids.AsEnumerable().Reverse().ToList();
	}

	private void canClassChangeBefore(int id)
	{
        if (cc_after_ids.Contains(id)) {
        	return;
        }
        cc_after_ids.Add(id);
        if (AfterGet(id) == null) {
	        return;
        }
        canClassChangeBefore(AfterGet(id).BeforeId);	
	}
}
}
