/*
 * Builds a room snapshot from a decoded server dictionary: the room, game and status numbers plus
 * a fixed four-slot player array. The first player is always parsed. The second, third and fourth
 * slots stay null unless their value is a dictionary containing player_id.
 */
using UnityEngine;
using System.Collections.Generic;

/*
{
	room_id
	game_id
	status 
	room_id
	first {
		player_id 
		name 
		rank 
		party {
			0 {
				id
				puppet_id
				level
				exp
				soul_chip
				evolution
				limitover
				cc
				inherit_atk
				inherit_def
				inherit_magic
				date_insert
			}
		}
	}
}*/

/// <summary>
/// マルチデータクラス.
/// </summary>
public class MultiRoomData
{
	public MultiRoomData()
	{
	}
	
	public MultiRoomData(Dictionary<string, object> data)
	{
		this.RoomID = GetLong(data["room_id"]);
		this.GameID = GetLong(data["game_id"]);
		this.Status = GetInt(data["status"]);
		
		// The array has four slots regardless of how many players are present, so readers must
		// null-check slots 1 to 3.
		this.Players = new MultiPlayerData[4];
		Players[0] = new MultiPlayerData(data["first"] as Dictionary<string, object>);
		
		Dictionary<string, object> obj = null;
		// Each of these keys must still exist in data, because indexing a missing key throws
		// KeyNotFoundException. An empty or non-dictionary value just leaves the slot null.
		obj = data["second"] as Dictionary<string, object>;
		if(obj != null && obj.ContainsKey("player_id")) Players[1] = new MultiPlayerData( obj );
		obj = data["third"] as Dictionary<string, object>;
		if(obj != null && obj.ContainsKey("player_id")) Players[2] = new MultiPlayerData( obj );
		obj = data["fourth"] as Dictionary<string, object>;
		if(obj != null && obj.ContainsKey("player_id")) Players[3] = new MultiPlayerData( obj );
	}
	
	public long RoomID{ get; set; }
	public long GameID{ get; set; }
	public int Status{ get; set; }
	public MultiPlayerData[] Players{ get; set; }
	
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
