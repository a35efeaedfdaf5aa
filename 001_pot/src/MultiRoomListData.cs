/*
 * Parses one entry of the recruiting room list from a server dictionary. It reads the ids, status,
 * entry rank, the friend-only and PIN flags, the reference map id, how many guests have joined,
 * and the owner's player data. Integer fields may arrive as strings or as numbers, since GetLong
 * and GetInt convert either.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 部屋リストのデータ.
///	プレイヤーが作ったマルチ募集ルームの情報.
/// </summary>
public class MultiRoomListData
{
	public MultiRoomListData()
	{
	}

	public MultiRoomListData(Dictionary<string, object> data)
	{
		this.RoomID = GetLong( data["room_id"] );
		this.OwnerPlayerID = GetLong( data["owner_id"] );
		this.GameID = GetLong( data["game_id"] );
		this.Status = GetInt( data["status"] );
		this.Rank = GetInt( data["rank"] );
		// Only an exact 1 sets these flags; 0, 2 or any other value reads as false.
		this.IsFriend = GetInt( data["friend"] ) == 1;
		this.IsPassword = GetInt( data["pin"] ) == 1;
		this.ReferenceMapID = GetInt( data["r_map_id"] );

		this.JoinParty = 0;
		// Counts the nonzero values among join_id1 to join_id3, so values 5, 0 and "12" give 2.
		// All three keys must be present.
		for (int i = 1; 3 >= i; ++i)
		{
			string key = "join_id" + i;
			if ( GetInt(data[key]) != 0 )
			{
				this.JoinParty++;
			}
		}

		this.OwnerPlayerData = new MultiPlayerData( data["owner"] as Dictionary<string, object> );
	}
	
	/** 部屋のID */
	public long RoomID{ get; set; }
	/** 募集の部屋を立てた.プレイヤーID */
	public long OwnerPlayerID{ get; set; }
	/** ゲームのID */
	public long GameID{ get; set; }
	/** ステータス. */
	public int Status{ get; set; }
	/** 入室ランク. */
	public int Rank{ get; set; }
	/** フレンドのみか. */
	public bool IsFriend{ get; set; }
	/** パスワード入力が必要か. */
	public bool IsPassword{ get; set; }
	/** マップID. */
	public int ReferenceMapID{ get; set; }
	/** 参戦数 */
	public int JoinParty{ get; set; }
	/** 一緒に送られてくるプレイヤーのデータ */
	public MultiPlayerData OwnerPlayerData{ get; set; }
	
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
