/*
 * Holds one interval row, a type number and a wait time, loaded from a JSON dictionary and written
 * back by toJson under the same two keys.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;


namespace pot
{

public class MstAttackIntervalData
{
	/// <summary>
	/// With this set to 1, getDecimal only converts to float and getInteger only truncates toward
	/// zero, e.g. 2.7 gives 2.
	/// </summary>
	private const int decimalMultiplyValue = 1;
	
	private int type;
	private float wait_time_ms;
	
	public MstAttackIntervalData(Dictionary<string, object> json)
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
	public int Type
	{
		get {
			return type;
		}
	}

	
	public float WaitTimeMs
	{
		get {
			return wait_time_ms;
		}
	}

	/// <summary>
	/// These three values are constants returned regardless of the loaded row, and toJson does not
	/// write them.
	/// </summary>
	public float SearchTimeMs
    {
        get { return 1000f; }
    }
    public float WaitAtkMs
    {
        get { return 3000; }
    }
    public float AtkIntervalMs
    {
        get { return 1000f; }
    }
	//----------------------------------------
	
	public void loadJson(Dictionary<string, object> json)
	{
		type = JsonValue.get<int>(json, "type", type);
		wait_time_ms = JsonValue.get<float>(json, "wait_time_ms", wait_time_ms);
	}
	
	public string toJson()
	{
		StringBuilder json = new StringBuilder ();
		json.Append ("{");
		json.Append(JsonValue.encode("type", type));
		json.Append(",");
		json.Append(JsonValue.encode("wait_time_ms", wait_time_ms));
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
