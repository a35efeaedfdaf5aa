/*
 * Wraps the PUN network API in one scene component whose PUN callbacks log and then re-raise as
 * plain C# events that other code subscribes to. The static helpers start connections, set player
 * properties and create, join or leave rooms, and Photon answers through the On... callbacks
 * below. Two caches are kept: PhotonPlayers is rebuilt, sorted by ID, whenever the room's
 * membership changes, and RoomList is refilled on each lobby room-list update. SendRPC and
 * ExecuteRPC carry a custom command string to every client, tagging it with the sender's index in
 * PhotonPlayers. Static helpers that touch Instance need Awake to have run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Simple Photon singleton class to wrap existing and self created PUN API.
/// </summary>
[RequireComponent(typeof(PhotonView))]
public class PhotonService : Photon.MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so the last instance to wake wins. ConnectUsingSettings and OutputPhotonRooms
	/// read it and fail if no instance has woken yet.
	/// </summary>
	public static PhotonService Instance { get; private set; }
	public PhotonView PhotonView { get; private set; }
	/// <summary>
	/// Reads and writes PhotonNetwork.playerName directly; no copy is kept here.
	/// </summary>
	public string MyName
	{
		get { return PhotonNetwork.playerName; }
		set { PhotonNetwork.playerName = value; }
	}
	/// <summary>
	/// Rebuilt as a new list on room join and on each player connect or disconnect, so a list
	/// reference taken earlier is not updated. List positions are what SendRPC sends as the sender
	/// number.
	/// </summary>
	public List<PhotonPlayer> PhotonPlayers { get; private set; }
	/// <summary>
	/// Kept as the same list instance and refilled in place on each room-list update, so references
	/// to it stay current.
	/// </summary>
	public List<RoomInfo> RoomList { get; private set; }


	/* PUN API Event Handle*/
	public event Action ConnectedToMaster;
	public event Action ConnectedToPhoton;
	public event Action<DisconnectCause> ConnectionFail;
	public event Action CreatedRoom;
	public event Action CustomAuthenticationFailed;
	public event Action DisconnectedFromPhoton;
	public event Action<DisconnectCause> FailedToConnectToPhoton;
	public event Action JoinedLobby;
	public event Action JoinedRoom;
	public event Action LeftLobby;
	public event Action LeftRoom;
	public event Action<PhotonPlayer> MasterClientSwitched;
	public event Action<object[]> OwnershipRequest;
	public event Action PhotonCreateRoomFailed;
	public event Action<ExitGames.Client.Photon.Hashtable> PhotonCustomRoomPropertiesChanged;
	public event Action<PhotonMessageInfo> PhotonInstantiate;
	public event Action PhotonJoinRoomFailed;
	public event Action PhotonMaxCccuReached;
	public event Action<PhotonPlayer> PhotonPlayerConnected;
	public event Action<PhotonPlayer> PhotonPlayerDisconnected;
	public event Action<object[]> PhotonPlayerPropertiesChanged;
	public event Action PhotonRandomJoinFailed;
	public event Action<PhotonStream, PhotonMessageInfo> PhotonSerializeView;
	public event Action ReceivedRoomListUpdate;
	public event Action UpdatedFriendList;


	/* Custom Event Handle*/
	public event Action<int, string, string> RPC;


	/// <summary>
	/// Initialize must run here so the lists exist before any PUN callback uses them.
	/// </summary>
	void Awake()
	{
		Instance = this;
		this.PhotonView = GetComponent<PhotonView>();
		Initialize();
	}

	/// <summary>
	/// Calling this again mid-session drops every subscriber and leaves both lists empty until the
	/// next join, player-change or room-list callback refills them.
	/// </summary>
	public void Initialize()
	{
		Debug.Log("PhotonService::Initialize");
		PhotonPlayers = new List<PhotonPlayer>();
		RoomList = new List<RoomInfo>();
		ResetEvents();
	}

	/// <summary>
	/// Sets each event to null, custom RPC included, so any subscriber must register again after
	/// this runs.
	/// </summary>
	public void ResetEvents()
	{
		Debug.Log("PhotonService::ResetEvents");
		ConnectedToMaster = default(Action);
		ConnectedToPhoton = default(Action);
		ConnectionFail = default(Action<DisconnectCause>);
		CreatedRoom = default(Action);
		CustomAuthenticationFailed = default(Action);
		DisconnectedFromPhoton = default(Action);
		FailedToConnectToPhoton = default(Action<DisconnectCause>);
		JoinedLobby = default(Action);
		JoinedRoom = default(Action);
		LeftLobby = default(Action);
		LeftRoom = default(Action);
		MasterClientSwitched = default(Action<PhotonPlayer>);
		OwnershipRequest = default(Action<object[]>);
		PhotonCreateRoomFailed = default(Action);
		PhotonCustomRoomPropertiesChanged = default(Action<ExitGames.Client.Photon.Hashtable>);
		PhotonInstantiate = default(Action<PhotonMessageInfo>);
		PhotonJoinRoomFailed = default(Action);
		PhotonMaxCccuReached = default(Action);
		PhotonPlayerConnected = default(Action<PhotonPlayer>);
		PhotonPlayerDisconnected = default(Action<PhotonPlayer>);
		PhotonPlayerPropertiesChanged = default(Action<object[]>);
		PhotonRandomJoinFailed = default(Action);
		PhotonSerializeView = default(Action<PhotonStream, PhotonMessageInfo>);
		ReceivedRoomListUpdate = default(Action);
		UpdatedFriendList = default(Action);

		RPC = default(Action<int, string, string>);
	}

	void Update()
	{
	}

	/// <summary>
	/// Sorts by ID so list positions match on every client. For example, IDs 4, 1 and 3 give the
	/// order 1, 3, 4, and the player with ID 3 is at index 1.
	/// </summary>
	void UpdatePhotonPlayers()
	{
		this.PhotonPlayers = PhotonNetwork.playerList.OrderBy(x => x.ID).ToList();
	}

	/// <summary>
	/// Any connection that is open or in progress is dropped before a new one starts. The name is
	/// set after the connect call, and the optional properties are applied right after it.
	/// </summary>
	public static void ConnectUsingSettings(string version, string playerName, System.Collections.Hashtable hashtable = null)
	{
		if (PhotonNetwork.connectionState == ConnectionState.Connecting || PhotonNetwork.connectionState == ConnectionState.Connected)
		{
			Disconnect();
		}
		Debug.Log("PhotonService::ConnectUsingSettings\nVersion = " + version);
		PhotonNetwork.ConnectUsingSettings(version);
		Instance.MyName = playerName;

		// Copies each entry into the ExitGames Hashtable type, which SetPlayerCustomProperties
		// takes.
		if (hashtable != null)
		{
			ExitGames.Client.Photon.Hashtable properties = new ExitGames.Client.Photon.Hashtable();
			foreach (var key in hashtable.Keys)
			{
				object value = hashtable[key];
				properties.Add(key, value);
			}
			PhotonNetwork.SetPlayerCustomProperties(properties);
		}
	}

	/// <summary>
	/// Does nothing when there is no local player. Otherwise it writes the key into the player's
	/// current property table and submits that whole table.
	/// </summary>
	public static void ChangePlayerCustomProperties<T>(object key, T value)
	{
		var player = PhotonNetwork.player;
		if (player == null)
		{
			return;
		}

		var properties = player.customProperties;
		properties[key] = value;

		PhotonNetwork.SetPlayerCustomProperties(properties);
	}

	public static void CreateRoom()
	{
		Debug.Log("PhotonService::CreateRoom");
		PhotonNetwork.CreateRoom(null);
	}

	/// <summary>
	/// The hashtable must not be null, because the loop over its keys would throw. Each key becomes
	/// a room property and is also listed for the lobby under its ToString name. For example, a key
	/// "mode" is both stored and exposed to room listings as "mode".
	/// </summary>
	public static void CreateRoom(System.Collections.Hashtable hashtable, string roomName = null, byte maxPlayers = 4)
	{
		Debug.Log("PhotonService::CreateRoom");
		var options = new RoomOptions();
		options.isVisible = true;
		options.isOpen = true;
		options.maxPlayers = maxPlayers;

		options.customRoomProperties = new ExitGames.Client.Photon.Hashtable();
		foreach (var key in hashtable.Keys)
		{
			object value = hashtable[key];
			options.customRoomProperties.Add(key, value);
		}

		var propNames = new List<string>();
		foreach (var key in hashtable.Keys)
		{
			propNames.Add(key.ToString());
		}
		options.customRoomPropertiesForLobby = propNames.ToArray();

		PhotonNetwork.CreateRoom(roomName, options, TypedLobby.Default);
	}

	public static void JoinRandomRoom()
	{
		Debug.Log("PhotonService::JoinRandomRoom");
		PhotonNetwork.JoinRandomRoom();
	}

	public static void JoinRoom(string roomName)
	{
		Debug.Log("PhotonService::JoinRoom " + roomName);
		PhotonNetwork.JoinRoom(roomName);
	}

	/// <summary>
	/// Does nothing when not in a room.
	/// </summary>
	public static void LeaveRoom()
	{
		Debug.Log("PhotonService::LeaveRoom");
		if (PhotonNetwork.room != null)
		{
			PhotonNetwork.LeaveRoom();
		}
	}

	public static void Disconnect()
	{
		Debug.Log("PhotonService::Disconnect");
		PhotonNetwork.Disconnect();
	}


	#region PUN API Event Handle

	/// <summary>
	/// PUN calls these callbacks by name. Each one logs and raises its event only when the event
	/// has subscribers.
	/// </summary>
	void OnConnectedToMaster()
	{
		Debug.Log("PhotonService::OnConnectedToMaster()");
		if (ConnectedToMaster != null)
			ConnectedToMaster();
	}

	void OnConnectedToPhoton()
	{
		Debug.Log("PhotonService::OnConnectedToPhoton()");
		if (ConnectedToPhoton != null)
			ConnectedToPhoton();
	}

	void OnConnectionFail(DisconnectCause cause)
	{
		Debug.Log("PhotonService::OnConnectionFail(DisconnectCause) : " + cause);
		if (ConnectionFail != null)
			ConnectionFail(cause);
	}

	void OnCreatedRoom()
	{
		Debug.Log("PhotonService::OnCreatedRoom()");
		if (CreatedRoom != null)
			CreatedRoom();
	}

	/// <summary>
	/// The message is only logged; the event carries no arguments.
	/// </summary>
	void OnCustomAuthenticationFailed(string message)
	{
		Debug.Log("PhotonService::OnCustomAuthenticationFailed(string) : " + message);
		if (CustomAuthenticationFailed != null)
			CustomAuthenticationFailed();
	}

	void OnDisconnectedFromPhoton()
	{
		Debug.Log("PhotonService::OnDisconnectedFromPhoton()");
		if (DisconnectedFromPhoton != null)
			DisconnectedFromPhoton();
	}

	void OnFailedToConnectToPhoton(DisconnectCause cause)
	{
		Debug.Log("PhotonService::OnFailedToConnectToPhoton(DisconnectCause) : " + cause);
		if (FailedToConnectToPhoton != null)
			FailedToConnectToPhoton(cause);
	}

	void OnJoinedLobby()
	{
		Debug.Log("PhotonService::OnJoinedLobby()");
		if (JoinedLobby != null)
			JoinedLobby();
	}

	/// <summary>
	/// The player list is refreshed before JoinedRoom so handlers see the current members. The
	/// status dump runs after them.
	/// </summary>
	void OnJoinedRoom()
	{
		Debug.Log("PhotonService::OnJoinedRoom().");
		UpdatePhotonPlayers();

		if (JoinedRoom != null)
			JoinedRoom();

		OutputPhotonStatus();
	}

	void OnLeftLobby()
	{
		Debug.Log("PhotonService::OnLeftLobby()");
		if (LeftLobby != null)
			LeftLobby();
	}

	void OnLeftRoom()
	{
		Debug.Log("PhotonService::OnLeftRoom()");
		if (LeftRoom != null)
			LeftRoom();
	}

	void OnMasterClientSwitched(PhotonPlayer masterClient)
	{
		Debug.Log("PhotonService::OnMasterClientSwitched(" + masterClient + ")");
		if (MasterClientSwitched != null)
			MasterClientSwitched(masterClient);
	}

	/// <summary>
	/// Each element is logged before forwarding, so data must not be null.
	/// </summary>
	void OnOwnershipRequest(object[] data)
	{
		Debug.Log("PhotonService::OnOwnershipRequest(object[])");
		foreach (var value in data)
		{
			Debug.Log(value);
		}
		if (OwnershipRequest != null)
			OwnershipRequest(data);
	}

	void OnPhotonCreateRoomFailed()
	{
		Debug.Log("PhotonService::OnPhotonCreateRoomFailed()");
		if (PhotonCreateRoomFailed != null)
			PhotonCreateRoomFailed();
	}

	void OnPhotonCustomRoomPropertiesChanged(ExitGames.Client.Photon.Hashtable propertiesThatChanged)
	{
		Debug.Log("PhotonService::OnPhotonCustomRoomPropertiesChanged(Hashtable)");
		if (PhotonCustomRoomPropertiesChanged != null)
			PhotonCustomRoomPropertiesChanged(propertiesThatChanged);
	}

	void OnPhotonInstantiate(PhotonMessageInfo info)
	{
		Debug.Log("PhotonService::OnPhotonInstantiate(PhotonMessageInfo)");
		if (PhotonInstantiate != null)
			PhotonInstantiate(info);
	}

	void OnPhotonJoinRoomFailed()
	{
		Debug.Log("PhotonService::OnPhotonJoinRoomFailed().");
		if (PhotonJoinRoomFailed != null)
			PhotonJoinRoomFailed();
	}
	/// <summary>
	/// This overload only logs each entry and raises no event.
	/// </summary>
	void OnPhotonJoinRoomFailed(object[] log)
	{
		Debug.Log("PhotonService::OnPhotonJoinRoomFailed(object[])");
		foreach (var it in log)
		{
			Debug.Log(it);
		}
	}

	void OnPhotonMaxCccuReached()
	{
		Debug.Log("PhotonService::OnPhotonMaxCccuReached()");
		if (PhotonMaxCccuReached != null)
			PhotonMaxCccuReached();
	}

	/// <summary>
	/// Uses the same order as OnJoinedRoom: refresh the list, notify, then log the status.
	/// </summary>
	void OnPhotonPlayerConnected(PhotonPlayer player)
	{
		Debug.Log("PhotonService::OnPhotonPlayerConnected(" + player + ")");
		UpdatePhotonPlayers();

		if (PhotonPlayerConnected != null)
			PhotonPlayerConnected(player);

		OutputPhotonStatus();
	}

	void OnPhotonPlayerDisconnected(PhotonPlayer player)
	{
		Debug.Log("PhotonService::OnPhotonPlayerDisconnected(" + player + ")");
		UpdatePhotonPlayers();

		if (PhotonPlayerDisconnected != null)
			PhotonPlayerDisconnected(player);

		OutputPhotonStatus();
	}

	void OnPhotonPlayerPropertiesChanged(object[] data)
	{
		Debug.Log("PhotonService::OnPhotonPlayerPropertiesChanged(object[])");
		if (PhotonPlayerPropertiesChanged != null)
			PhotonPlayerPropertiesChanged(data);
	}

	/// <summary>
	/// Raises both events, so code that only listens to PhotonJoinRoomFailed also hears about
	/// random-join failures.
	/// </summary>
	void OnPhotonRandomJoinFailed()
	{
		Debug.Log("PhotonService::OnPhotonRandomJoinFailed()");
		if (PhotonRandomJoinFailed != null)
			PhotonRandomJoinFailed();
		if (PhotonJoinRoomFailed != null)
			PhotonJoinRoomFailed();
	}
	void OnPhotonRandomJoinFailed(object[] log)
	{
		Debug.Log("PhotonService::OnPhotonRandomJoinFailed(object[])");
	}

	void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
		if (PhotonSerializeView != null)
			PhotonSerializeView(stream, info);
	}

	/// <summary>
	/// The list is cleared first, so a null result from GetRoomList leaves it empty rather than
	/// stale.
	/// </summary>
	void OnReceivedRoomListUpdate()
	{
		Debug.Log("PhotonService::OnReceivedRoomListUpdate()");

		RoomList.Clear();
		RoomInfo[] list = PhotonNetwork.GetRoomList();
		if (list != null)
			RoomList.AddRange(list);

		if (ReceivedRoomListUpdate != null)
			ReceivedRoomListUpdate();
	}

	void OnUpdatedFriendList()
	{
		Debug.Log("PhotonService::OnUpdatedFriendList()");
		if (UpdatedFriendList != null)
			UpdatedFriendList();
	}
	#endregion


	#region Custom Event Handle
	/// <summary>
	/// Finds the local player in PhotonPlayers and sends that index, not the player ID, as the
	/// sender. For example, with IDs 1, 3 and 4 and a local ID of 4, the sender is 2. Nothing is
	/// sent if the local player is not in the list, which is the case until a join or player-change
	/// callback has filled it.
	/// </summary>
	public void SendRPC(string command, string value)
	{
		for (int i = 0; i < PhotonPlayers.Count; i++)
		{
			if (PhotonPlayers[i].ID == PhotonNetwork.player.ID)
			{
				// Common::ネットワーク接続していないときにルームへの参加やPhotonRPCを呼び出すと例外が起こるので、最終確認。
				if (PhotonNetwork.connected)
				{
					this.PhotonView.RPC("ExecuteRPC", PhotonTargets.All, i, command, value);
				}
				return;
			}
		}
	}

	/// <summary>
	/// Because SendRPC targets All, this also runs on the sending client. Handlers therefore also
	/// see their own commands.
	/// </summary>
	[PunRPC]
	private void ExecuteRPC(int sender, string command, string value)
	{
		if (RPC != null)
			RPC(sender, command, value);
	}
	#endregion

	/// <summary>
	/// Photon情報をログに出力します。
	/// </summary>
	public void OutputPhotonStatus()
	{
		var sb = new System.Text.StringBuilder();
		sb.AppendLine("PhotonService::OutputPhotonStatus");
		sb.AppendFormat("MyName = {0}\n", this.MyName);
		if (PhotonNetwork.isMasterClient)
		{
			sb.AppendLine("IsHost = TRUE");
		}
		else
		{
			sb.AppendLine("IsHost = FALSE");
		}
		sb.AppendFormat("Status = {0}\n", PhotonNetwork.connectionStateDetailed);
		// The return inside try still runs the finally block, so the status gathered so far is
		// logged even when not in a room.
		try
		{
			if (!PhotonNetwork.inRoom)
			{
				sb.AppendLine("Not in room.");
				return;
			}

			// 現在Roomの情報
			var room = PhotonNetwork.room;
			sb.AppendFormat("CurrentRoom = {0}\n", room.name);
			sb.AppendLine();

			// Roomの部屋情報
			sb.AppendLine("* Room Properties *");
			foreach (var key in room.customProperties.Keys)
			{
				var value = room.customProperties[key];
				sb.AppendFormat("{0} = {1}\n", key, value);
			}
			sb.AppendLine();

			// Room引数の人数分ループし、それぞれのプレイヤー情報を取得
			sb.AppendLine("* Room Players *");
			// Null entries are skipped, but the printed index still counts them, so numbering
			// follows playerList positions.
			for (int i = 0; i < PhotonNetwork.playerList.Length; i++)
			{
				var player = PhotonNetwork.playerList[i];
				if (player == null)
				{
					continue;
				}
				sb.AppendFormat("[{0}]ID={1} Name={2}\n", i, player.ID, player.name);

				// 各プレイヤーのCustomProperties の全項目を表示
				foreach (var key in player.customProperties.Keys)
				{
					var value = player.customProperties[key];
					sb.AppendFormat("    [{0}] = {1}\n", key, value);
				}
			}
		}
		finally
		{
			Debug.Log(sb.ToString());
		}
	}

	public void OutputPhotonRooms()
	{
		// The printed count comes from a fresh GetRoomList call, while the entries listed come
		// from the cached RoomList. The two can differ if the list changed after the last update
		// callback.
		var sb = new System.Text.StringBuilder();
		sb.AppendLine("PhotonService::OutputPhotonRooms\n");
		try
		{
			RoomInfo[] rooms = PhotonNetwork.GetRoomList();
			sb.AppendFormat("RoomList = {0}\n", rooms == null ? "(null)" : rooms.Length.ToString());
			for (int i = 0; i < Instance.RoomList.Count; i++)
			{
				var roomInfo = Instance.RoomList[i];
				sb.AppendFormat("RoomInfo[{0}] : Name={1}\n", i, roomInfo.name);
				foreach (var key in roomInfo.customProperties.Keys)
				{
					var value = roomInfo.customProperties[key];
					sb.AppendFormat("{0} = {1}\n", key, value);
				}
			}
		}
		finally
		{
		}
		Debug.Log(sb.ToString());
	}

}
