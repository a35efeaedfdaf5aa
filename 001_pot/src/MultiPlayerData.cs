/*
 * Builds a player record (id, name, rank and party units) from a decoded server dictionary. The
 * GetLong and GetInt helpers accept either numeric strings or boxed numbers, so "12" and 12 both
 * give 12, while a non-numeric string throws FormatException.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// マルチプレイヤーデータクラス
/// </summary>
public class MultiPlayerData
{
	public MultiPlayerData()
	{
	}
	
	public MultiPlayerData(Dictionary<string, object> data)
	{
		this.PlayerID = GetLong(data["player_id"]);
		this.Name = data["name"] as string;
		this.Rank = GetInt(data["rank"]);
		
		var party = data["party"] as List<object>;
		
		this.Party = new pot.UsrUnitData[party.Count];
		
		var i = 0;
		
		// The foreach casts each party element to a dictionary, so every element must be one; the
		// array is sized to the list count.
		foreach (Dictionary<string, object> d in party){
			this.Party[i++] = new pot.UsrUnitData(d);
		}
	}
	
	public long PlayerID{ get; set; }
	public string Name{ get; set; }
	public int Rank{ get; set; }
	public pot.UsrUnitData[] Party{ get; set; }
	
	/**
	 * Dictionaryから整数を安全に取得する.
	 * 
	 * server上ではstringで処理されているため、上手く行かない事がある
	 * 
	 * @param obj 対象の値.
	 */
	private long GetLong(object obj)
	{
		long num = 0L;
		
		if( obj is string)
			num = long.Parse( obj as string );
		else
			num = System.Convert.ToInt64(obj);
		
		return num;
	}

	/**
	 * Dictionaryから整数を安全に取得する.
	 * 
	 * server上ではstringで処理されているため、上手く行かない事がある
	 * 
	 * @param obj 対象の値.
	 */
	private int GetInt(object obj)
	{
		int num = 0;
		
		if( obj is string)
			num = int.Parse( obj as string );
		else
			num = System.Convert.ToInt32(obj);
		
		return num;
	}
}
