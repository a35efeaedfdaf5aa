/*
 * Keeps the per-rarity class change flags read from a "data" array, writes them back in the same
 * shape, and looks one up by rarity.
 */
using System.Collections.Generic;
using System.Text;

using UnityEngine;

namespace pot
{
public class MstLibraryClassChangeCanData
{
	private List<MstClassChangeCanData> data = new List<MstClassChangeCanData>();
	
	public MstLibraryClassChangeCanData(Dictionary<string, object> json)
	{
		loadJson(json);
	}
	
	public List<MstClassChangeCanData> Data
	{
		get {
			return data;
		}
	}
	
	public void loadJson(Dictionary<string, object> json)
	{
		List<object> items = (List<object>)json["data"];
		foreach(Dictionary<string, object> item in items) {
			data.Add(new MstClassChangeCanData(item));
		}
	}

	/// <summary>
	/// Rows are separated by commas, and each is followed by a line break.
	/// </summary>
	public string toJson()
	{
		StringBuilder json = new StringBuilder ();
		json.Append ("{");
			json.Append("\"data\":[");
		bool first = true; 
		foreach(MstClassChangeCanData d in data) {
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

	/// <summary>
	/// List.Find gives the first row with that rarity, or null when none matches; nothing is logged
	/// on a miss.
	/// </summary>
	public MstClassChangeCanData Get(RarityKind rarity)
	{
		return data.Find(delegate (MstClassChangeCanData obj) {
			return obj.Rarity == rarity;
		});	
	}
}
}
