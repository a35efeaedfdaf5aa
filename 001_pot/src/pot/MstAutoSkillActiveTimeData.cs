/*
 * Holds one row keyed by rarity, with a base time and a maximum level, read from a JSON dictionary
 * by loadJson and written back by toJson under the same three keys.
 */
using System.Collections.Generic;
using System.Text;
using System.Linq;


namespace pot
{
public class MstAutoSkillActiveTimeData
{
	/// <summary>
	/// Set to 1, so getDecimal and getInteger change only the type, with getInteger dropping any
	/// fraction, e.g. 3.9 gives 3.
	/// </summary>
	private const int decimalMultiplyValue = 1;
	
	private RarityKind rarity;
	private float base_time_s;
	private int max_level;
	
	public MstAutoSkillActiveTimeData(Dictionary<string, object> json)
	{
		loadJson(json);
	}

	public float getDecimal(int num)
	{
		float data = num / (float)decimalMultiplyValue; 
		return data;
	}

	public int getInteger(float num)
	{
		float data = num * decimalMultiplyValue; 
		return (int)data;
	}
	
	//----------------------------------------
	public RarityKind Rarity
	{
		get {
			return rarity;
		}
	}

	
	public float BaseTimeS
	{
		get {
			return base_time_s;
		}
	}
	
	public int MaxLevel
	{
		get {
			return max_level;
		}
	}
	
	
	
	//----------------------------------------
	
	public void loadJson(Dictionary<string, object> json)
	{
		// The current field values are passed as the third argument, so on first load these are
		// the type defaults.
		rarity = JsonValue.get<RarityKind>(json, "rarity", rarity);
		base_time_s = JsonValue.get<float>(json, "base_time_s", base_time_s);
		max_level = JsonValue.get<int>(json, "max_level", max_level);		
	}
	
	public string toJson()
	{
		StringBuilder json = new StringBuilder ();
		json.Append ("{");
		json.Append(JsonValue.encode("rarity", rarity));
		json.Append(",");
		json.Append(JsonValue.encode("base_time_s", base_time_s));
		json.Append(",");
		json.Append(JsonValue.encode("max_level", max_level));
		json.Append ("}");
		return json.ToString ();
	}
	
	internal string Json
	{
		get {
			return toJson();
		}
	}
}
}
