/*
 * Holds one rarity row with an integer flag for whether class change is allowed, loaded by
 * loadJson and written back by toJson as the raw integer.
 */
using System.Collections.Generic;
using System.Text;

using UnityEngine;

namespace pot
{
public class MstClassChangeCanData
{
	private RarityKind rarity;
	private int can_class_change;

	public MstClassChangeCanData(Dictionary<string, object> json)
	{
		loadJson(json);
	}

	public RarityKind Rarity
	{
		get {
			return rarity;
		}
	}
	
	/// <summary>
	/// Any nonzero stored value counts as true, e.g. 2 gives true, and only 0 gives false.
	/// </summary>
	public bool CanClassChange
	{
		get {
			return can_class_change == 0 ? false : true;
		}
	}
	
	public void loadJson(Dictionary<string, object> json)
	{
        rarity = JsonValue.get<RarityKind>(json,          "rarity",                  rarity);
	   can_class_change = JsonValue.get<int>(json,          "can_class_change",                  can_class_change);
	    
	}

	public string toJson()
	{
		StringBuilder json = new StringBuilder ();
		json.Append ("{");
			json.Append(JsonValue.encode("rarity"              , rarity));
            json.Append(",");
			json.Append(JsonValue.encode("can_class_change"     , can_class_change));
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
