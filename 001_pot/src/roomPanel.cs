/*
 * One room entry that displays a player name through its TextMesh and carries a RoomInfo value.
 */
using UnityEngine;
/// <summary>
/// room panel.
/// </summary>

public class roomPanel : Control
{
	[SerializeField]
	private TextMesh playerName;
	
	private RoomInfo roonInfo;
	
	public RoomInfo RoomInfo
	{
		get { return roonInfo; }
		set { roonInfo = value; }
	}
	
	public string PlayerName {
		get { return playerName.text; }
		set { playerName.text = value; }
	}
}
