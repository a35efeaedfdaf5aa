/*
 * Parses one unit's stats from a server dictionary in which every value is a string. Each field
 * goes through `as string` and then Parse, so a boxed number becomes null and makes Parse throw,
 * and a missing key throws KeyNotFoundException.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MultiUnitData
{
	public MultiUnitData ()
	{
	}
	
	public MultiUnitData(Dictionary<string, object> data)
	{
		// Int64.Parse throws OverflowException on values outside the long range, and Int32.Parse
		// does the same for the int fields.
		this.ID = Int64.Parse( data["id"] as string );
		this.PuppetID = Int64.Parse( data["puppet_id"] as string );
		this.Level = Int32.Parse( data["level"] as string );
		this.Experience = Int32.Parse( data["exp"] as string );
		this.SoulChip = Int32.Parse( data["soul_chip"] as string );
		this.Evolution = Int32.Parse( data["evolution"] as string );
		this.LimitOver = Int32.Parse( data["limitover"] as string );
		this.ClassChangeCount = Int32.Parse (data["cc"] as string);
		this.InheritAttack = Int32.Parse( data["inherit_atk"] as string );
		this.InheritDefence = Int32.Parse( data["inherit_def"] as string );
		this.InheritMagicDefence = Int32.Parse( data["inherit_magic_def"] as string );
		// DateTime.Parse uses the current culture's formats, so the date layouts it accepts depend
		// on the device's culture settings.
		this.InsertDate = DateTime.Parse( data["date_insert"] as string );
	}
	
	/** ユニットデータのID */
	public long ID
	{
		get; set;
	}
	
	/** パペットのID */
	public long PuppetID
	{
		get;
		set;
	}
	
	/** レベル */
	public int Level
	{
		get;
		set;
	}
	
	/** 経験値 */
	public int Experience
	{
		get;
		set;
	}
	
	/** ソウルチップの数 */
	public int SoulChip
	{
		get;
		set;
	}
	
	/** 進化できる回数の現在値 */
	public int Evolution
	{
		get;
		set;
	}
	
	/** 限界突破の回数 */
	public int LimitOver
	{
		get;
		set;
	}
	
	/** クラスチェンジカウント */
	public int ClassChangeCount
	{
		get;
		set;
	}
	
	/** 継承攻撃力 */
	public int InheritAttack
	{
		get;
		set;
	}
	
	/** 継承防御力 */
	public int InheritDefence
	{
		get;
		set;
	}
	
	/** 継承魔法防御力 */
	public int InheritMagicDefence
	{
		get;
		set;
	}
	
	/** ユニットが入手した日時 */
	public DateTime InsertDate
	{
		get;
		set;
	}
}
