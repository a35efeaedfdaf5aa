/*
 * Shows one party member slot. InitJoin switches to the joined look and fills the name, the rank
 * and four unit cards from a player's info, while InitBlank switches to the empty look with four
 * blank cards.
 */
using UnityEngine;
using pot;

/// <summary>
/// 部屋のプレート.
/// 自分で部屋を作る場合も、既存の部屋に参加する場合も、これを使う.
/// </summary>
public class memberPlate : Control
{
	[SerializeField]
	private GameObject blankPlate;
	[SerializeField]
	private GameObject joinedPlate;
	[SerializeField]
	private CardPrefab[] card;
	[SerializeField]
	private TextMesh playerName;
	[SerializeField]
	private TextMesh playerRank;
	[SerializeField]
	private BackgroundPanels backgroundPanels;
	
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
	
	public MultiRoomListData RoomListData { get; set; }
	
	private void Awake()
	{
	}
	
	public void InitJoin(UsrMultiPlayerInfo playerInfo)
	{
		joinedPlate.SetActive(true);
		blankPlate.SetActive(false);
		
		PlayerName = playerInfo.PlayerName;
		// The rank is prefixed with the word Rank, so rank 12 shows "Rank 12".
		playerRank.text = "Rank " + playerInfo.Rank.ToString();
		
		// Reads exactly four party slots, so Party.Units must hold at least four entries; a null
		// entry shows a blank card instead of a unit.
		for( int i=0; i < 4; i++)
		{
			var unit = playerInfo.Party.Units[i];
			
			if(unit != null){
				card[i].Init( unit, false );
			}
			else{
				card[i].Blank();
			}
		}
	}
	
	public void InitBlank()
	{
		joinedPlate.SetActive(false);
		blankPlate.SetActive(true);
		
		for( int i=0; i < 4; i++)
		{
			card[i].Blank();
		}
	}
	
	public void SetBackgroundPanel(PanelType type)
	{
	}
	
	[System.Serializable]
	private class BackgroundPanels
	{
		public void HideAllPanel()
		{
		}
	}
	
	public enum PanelType
	{
		HostSelectNormal ,
		HostSelectSelected ,
		RoomHost ,
		RoomGuest ,
	}
}
