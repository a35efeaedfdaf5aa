/*
 * Holds one named table of values sampled every ten levels and interpolates between them for any
 * level. loadJson parses the values from strings of hundredths into floats, getLevelSpanValue
 * reads them, and toJson writes them back in the same string form.
 */
using System.Collections.Generic;
using System.Text;
using System.Linq;


namespace pot
{
public class MstBattleLevelSparationData
{
	private const int LevelSpan = 10;
	private const int SetLevelMax = 250;		//!< レベル上限
	private const int decimalMultiplyValue = 100;

	/// <summary>
	/// One entry for each level from 0 to 250 in steps of 10: 250 / 10 + 1 = 26.
	/// </summary>
	public static int DataMaxCount { get { return (int)(SetLevelMax / LevelSpan) + 1; } }

	private string identifier;						//!< ユニーク識別子
	private List<float> value;						//!< 増加数値
	private List<int> level;						//!< 増加レベル
	
	public MstBattleLevelSparationData(Dictionary<string, object> json)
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
	

//ユニーク識別子のゲッターです。
	public string Identifier
	{
		get {
			return identifier;
		}
	}
	
	
//増加数値のゲッターです。
	public List<float> FloatValue
	{
		get {
			return value;
		}
	}
	
	/// <summary>
	/// Expects a non-empty value list. The index is lv / 10, and at or past the last entry the last
	/// value is returned; otherwise it interpolates linearly toward the next entry. The first band
	/// runs over nine steps, so level 1 gives value[0] and level 10 gives value[1]. With values 1,
	/// 2, 4: lv 15 gives 2 + (4 - 2) / 10 * 5 = 3, lv 9 gives 1 + 1 / 9 * 8 ≈ 1.89, and lv 30 gives
	/// 4.
	/// </summary>
	public float getLevelSpanValue(int lv)
	{
		int num = LevelSpan;
		//10レベルごとにとっているため
		int levelarea = lv / num;
		//何らかの事故
		if (levelarea < 0) { levelarea = 0; }

		//最大値以上のレベルが来たのでストップ対応
        if (levelarea == value.Count - 1)
        {
            return value[levelarea];
        }
		//配列外参照
        if (levelarea > (value.Count - 1))
        {
            return value[value.Count - 1];
        }
		//レベル１
        if (levelarea == 0) 
        {
        	num-=1;
        	lv -=1;
        }
		//とりたい区間の値の増分を算出する
        var span = value[levelarea +1] - value[levelarea];
		//それを分割して
        span /= num;
		//一個あたりの増分にレベルの細分化の数をかける
        span *= lv % num;
		//増加値にし
        return value[levelarea] + span;
	}

	

	
	//----------------------------------------
	
	public void loadJson(Dictionary<string, object> json)
	{
		identifier = JsonValue.get<string>(json, "identifier", identifier);
		value = new List<float>();

		// Values arrive as strings of hundredths, e.g. "150" gives 1.5; null entries are skipped.
		foreach(var item in (List<object>)json["value"]) {
	        if(item == null){continue;}
	        value.Add(getDecimal(int.Parse(item as string)));
		}

		level = new List<int>();
		foreach(var item in (List<object>)json["level"]) {
	        if(item == null){continue;}
			// Numbers arrive boxed as long, so they are unboxed as long before narrowing to int.
			level.Add((int)((long)item));
		}
	}
	
	public string toJson()
	{
		StringBuilder json = new StringBuilder ();
		json.Append ("{");
		json.Append(JsonValue.encode("identifier", identifier));
		json.Append(",");
		json.AppendFormat("\"value\":[");
		foreach (var item in value) {
			json.AppendFormat("\"{0}\",", getInteger(item));
		}
		if(value != null && value.Count>=1){
			json.Length--;
		}
		json.AppendFormat("]");
		json.AppendFormat(",");
		json.AppendFormat("\"level\":[");
		foreach (var item in level) {
			json.AppendFormat("{0},", item);
		}
		if(level != null && level.Count>=1){
			json.Length--;
		}
		json.AppendFormat("]");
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
