/*
 * One stack of class-change material: its CC_Material id, held count and insert date.
 */
using System;
using System.Collections.Generic;
namespace pot {
public class UsrCcMaterialData
{
    private CC_Material id;
    private int num;
    private DateTime date_insert;

    public UsrCcMaterialData() { }

	public UsrCcMaterialData(Dictionary<string,object> json)
	{
		loadJson (json);
    }

    /// <summary>
    /// Leaves date_insert at its default, DateTime.MinValue.
    /// </summary>
    public UsrCcMaterialData(CC_Material id, int num)
    {
        this.id = id;
        this.num = num;
    }

    public CC_Material Id
    {
        get { return id; }
    }

    public int Num
    {
        get {return num; }
        set {num = value;}
    }

    public DateTime DateInsert
    {
        get { return date_insert;}
    }

	/// <summary>
	/// material_id goes through get&lt;T&gt;'s enum branch, so either a number or a member name
	/// works. Each load writes the values to the Unity log.
	/// </summary>
	public void loadJson (Dictionary<string,object> json)
	{
         id = JsonValue.get<CC_Material>(json, "material_id", id);
         num = JsonValue.get<int>(json, "num", num);
         date_insert = JsonValue.get<DateTime>(json, "date_insert", date_insert);
        UnityEngine.Debug.Log(""+id+":"+num+date_insert);
	}
}

}
