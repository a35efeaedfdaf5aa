/*
 * Displays one recruiting room in the room list. InitRoom fills in the owner's name and rank, the
 * friend-only or open label, the minimum rank, the stage-map number and the open seat count. It
 * also shows the owner's first unit and keeps the room data in RoomListData.
 */
using UnityEngine;
using pot;

/// <summary>
/// 部屋のプレート.
/// 自分で部屋を作る場合も、既存の部屋に参加する場合も、これを使う.
/// </summary>
public class roomListPlate : Control
{
	[SerializeField]
	private GameObject blankPlate;
	[SerializeField]
	private GameObject joinedPlate;
	[SerializeField]
	private CardPrefab card;
	[SerializeField]
	private TextMesh playerName;
	[SerializeField]
	private TextMesh playerRank;
	[SerializeField]
	private TextMesh recruitType;
	[SerializeField]
	private TextMesh joinLevelNum;
	[SerializeField]
	private TextMesh mapNumber;
	[SerializeField]
	private TextMesh remainMember;
	[SerializeField]
	private TextButton okButton;
	
	private RoomInfo roomInfo;
	
	public RoomInfo RoomInfo
	{
		get { return roomInfo; }
		set { roomInfo = value; }
	}
	
	public string PlayerName{
		get { return playerName.text; }
		set { playerName.text = value; }
	}
	public string PlayerRank{
		get { return playerRank.text; }
		set { playerRank.text = value; }
	}
	public string RecruitType{
		get { return recruitType.text; }
		set { recruitType.text = value; }
	}
	public string JoinLevelNum{
		get { return joinLevelNum.text; }
		set { joinLevelNum.text = value; }
	}
	public string MapNumber{
		get { return mapNumber.text; }
		set { mapNumber.text = value; }
	}
	public string RemainMember{
		get { return remainMember.text; }
		set { remainMember.text = value; }
	}
	public TextButton OkButton{
		get { return okButton; }
	}
	
	public MultiRoomListData RoomListData { get; set; }
	
	public void InitRoom( MultiRoomListData roomData )
	{
		joinedPlate.SetActive(true);
		blankPlate.SetActive(false);
		
		PlayerName = roomData.OwnerPlayerData.Name;
		PlayerRank = string.Format("Rank {0}", roomData.OwnerPlayerData.Rank);
		RecruitType = roomData.IsFriend ? "フレンドのみ" : "制限無し" ;
		JoinLevelNum = roomData.Rank +"以上" ;
		// MstData splits the reference map id into stage and map numbers, giving a label such as
		// MAP 3-2 for stage 3, map 2.
		var stageNumber = MstData.ReferenceMapIdConvertStageNumber(roomData.ReferenceMapID);
		var mapNumber   = MstData.ReferenceMapIdConvertMapNumber(roomData.ReferenceMapID);
		MapNumber = "MAP "+ stageNumber +"-"+ mapNumber;
		// There are three guest seats, so a JoinParty of 1 leaves 2; JoinParty counts only
		// join_id1 to join_id3.
		RemainMember = "あと"+ (3 - roomData.JoinParty) +"人";
		
		var unit = roomData.OwnerPlayerData.Party;
		// Only the first party unit is shown; an empty party or a null first slot gives a blank
		// card.
		if( 0 < unit.Length && unit[0] != null ){
			card.Init( unit[0], false );
		}
		else{
			card.Blank();
		}

		RoomListData = roomData;
	}
}
