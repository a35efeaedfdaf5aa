/*
 * Drives the multiplayer room screen: a host creates and manages a Photon room that is backed by a
 * server-side room record, and a client waits inside a room it has already joined. Screen state
 * lives in an ePhase value that onUpdate polls every frame, and ChangePhase runs the side effects
 * of entering a phase. Photon callbacks and RPCs never fetch room data directly. They add entries
 * to a queue that onUpdate drains one at a time, and they defer error dialogs through
 * _dialogShowAction until the API is idle. Each dialog's result handler sits in _dialogAction and
 * runs once, when UpdateDialog sees the dialog end.
 */
using System.Linq;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using pot;

public class ui_multi_room : SceneBase
{   
	/// <summary>
	/// Keys looked up in MstData.LibraryTextData to get the dialog body and title strings.
	/// </summary>
	const string DeleteRoomConfirmTextLabel = "dt5701";
	const string ConnectErrorTitleLabel     = "dt5501t";
	const string MatchingErrorTitleLabel    = "dt5601t";
	const string LeaveRoomConfirmTextLabel  = "dt5801";

	const string HostErrorTextLabel         = "dt5603";
	const string ResetRoomTextLabel         = "dt5604";
	
	const string ConnectErrorLabel          = "dt5501";

	/// <summary>
	/// Photon player custom property names. RoomReady is set true once game settings load and false
	/// on dispose, and GetAllReadyStatus reads it to gate the battle start.
	/// </summary>
	const string PropertyNameRoomReady   = "IsRoomReady";
	const string PropertyNameBattleReady = "IsBattleReady";

	[SerializeField] List<TextButton>     button;
	[SerializeField] GameObject           textDialogObject;
	[SerializeField] GameObject           multiOkDialog;
	[SerializeField] GameObject           multiConnectErrorDialog;
	[SerializeField] memberPlate[]        memberPlate;

	/// <summary>
	/// Decides what dispose does with the Photon connection: -1 disconnects, 1 leaves the room, 0
	/// keeps both and skips removing the events because the fadeToEnd RPC has already removed them.
	/// </summary>
	int                                   _photonDisposeType = -1;
	/// <summary>
	/// Comes from local settings for a host or from the room's "GameID" property for a client. A
	/// value of 0 makes the init phase skip the settings request.
	/// </summary>
	long                                  _gameID;
	ePhase                                _phase;
	CommonDialog            		      _commonDialog;
	/// <summary>
	/// Handler for the result of the current dialog. UpdateDialog clears it before invoking it, so
	/// the handler may register a new one for a follow-up dialog.
	/// </summary>
	event System.Action<CommonDialog.eResult> _dialogAction;
	/// <summary>
	/// Deferred dialog opener. onUpdate runs it only outside dialog_stay and exit and while the API
	/// is neither busy nor in error, then sets it to null.
	/// </summary>
	event System.Action                       _dialogShowAction;
	/// <summary>
	/// True while the dialog is closed because of an API error; UpdateDialog shows it again once
	/// the error clears.
	/// </summary>
	bool                                      _isHideDialog;

	/// <summary>
	/// True from the moment a GetMultiRoomData request is sent until its callback returns, whatever
	/// the status. This keeps room data requests serial.
	/// </summary>
	bool                                      _isConnectRoomData;
	long 									  _roomID;
	Dictionary<string, UsrMultiPlayerInfo>    _playerCache = new Dictionary<string, UsrMultiPlayerInfo>();
	List<UsrMultiPlayerInfo> 	              _playerList = new List<UsrMultiPlayerInfo>();
	/// <summary>
	/// Pending room-data refreshes. onUpdate runs at most one per frame, and only when no request
	/// is in flight.
	/// </summary>
	List<System.Action>						  _connectRoomDataQueue = new List<System.Action>();
	
	/// <summary>
	/// Screen states. Only init, main, dialog_stay, exit and exitToMultiTop have per-frame work in
	/// onUpdate; the init*, breakup and leave phases do their work in ChangePhase and then wait for
	/// callbacks.
	/// </summary>
	public enum ePhase
	{
		none = 0,
		init,
		initGameSettings,
		main,
		breakup,
		leave,
		dialog_stay,
		initHostSettings,
		initPhotonConnect,
		initCreateRoom,
		initPhotonCreateRoom,
		exit,
		exitToMultiTop,
	}

	#region Override
	protected override bool onRequest()
	{
		return base.onRequest();
	}
		
	/// <summary>
	/// Holds the scene in its request step until no API call is in progress.
	/// </summary>
	protected override bool onRequesting()
	{
		return !ApiService.isBusy;
	}

	/// <summary>
	/// Queues two asset bundles and starts loading them; onLoading then holds the scene until
	/// RuntimeData finishes.
	/// </summary>
	protected override bool onLoad()
	{
		RuntimeData.requestLoadBundle( "card", null);
		RuntimeData.requestLoadBundle( "card_01", null);
		
		StartCoroutine( RuntimeData.loadResource());
		return base.onLoad();
	}
	
	protected override bool onLoading()
	{
		return !RuntimeData.isLoading;
	}
	
	protected override bool onInit()
	{
		commonButtons.show( global::commonButtons.eState.participation_recruit);
		root.headerBar.show();
		root.commonButtons.show(global::commonButtons.eState.user);
		root.telopBar.hide();
		root.shortcutBar.hide();
		
		Debug.Log(Env.networkVersionString);
		switch( RuntimeData._multi_kind )
		{
			case RuntimeData.MultiKind.host:
				InitializeHost();
				break;
			case RuntimeData.MultiKind.client:
				InitializeClient();
				break;
		}
		// Subscribes before the first refresh is queued, so joins, leaves and RPCs that arrive
		// from now on also queue refreshes. dispose or the fadeToEnd RPC removes these handlers.
		AddPhotonEvents();

		// The first member-plate refresh. If the player is not yet in a room it does nothing, and
		// the host gets another one in PhotonJoinedRoom.
		_connectRoomDataQueue.Add(() => {ConnectRoomData();});

		BGM("08_Doll");
		ChangePhase(ePhase.init);
		return base.onInit();
	}
	#endregion

	#region 初期化処理
	/// <summary>
	/// Host-only setup: starts the periodic room watchdog and wires the reset (id 1) and battle
	/// start (id 2) buttons to onTaped.
	/// </summary>
	void InitializeHost()
	{
		_gameID = UsrData.GameSettings.GameID;
		Debug.Log("ホストのGameID : " + _gameID);

		// Started by name, so the recursive restarts inside the coroutine's callback also use the
		// name.
		StartCoroutine("Watchdog");

		foreach( TextButton b in button.Where(a => a != null))
		{
			b.onTapedEvent += onTaped;
		}
	}

	/// <summary>
	/// A client reads the game ID from the room it is already in. If it has no room, _gameID stays
	/// 0 and init goes straight to main.
	/// </summary>
	void InitializeClient()
	{
		if (PhotonNetwork.room != null)
		{
			_gameID = (long)PhotonNetwork.room.customProperties["GameID"];
			Debug.Log("ゲストのGameID : " + _gameID);
		}

		// The room buttons act only for the host, so a client hides all of them.
		foreach( TextButton b in button.Where(a => a != null))
		{
			b.gameObject.SetActive( false);
		}
	}

	/// <summary>
	/// Every 15 seconds while in a room, reports the room, whose Photon name is the numeric server
	/// room ID, to the server. It restarts itself only when the server replies with status 1 and
	/// result true, so a single failed or false reply ends the cycle.
	/// </summary>
	IEnumerator  Watchdog()
	{
		yield return new WaitForSeconds(15f);

		if (PhotonNetwork.room != null)
		{
			UsrData.MultiRoomWatchdog(long.Parse(PhotonNetwork.room.name), delegate(int sv_status, object result, object usr_data)
			{
				if (sv_status != 1)
				{
					return;
				}

				var data = result as Dictionary<string, object>;
				var isSuccess = (bool)data["result"];
				if (isSuccess)
				{
					StartCoroutine("Watchdog");
				}
			} );
		}
	}

	/// <summary>
	/// id 1 and 2 match the ids of the host's TextButtons; any other id is ignored.
	/// </summary>
	void onTaped( Control sender, int id, int status)
	{
		switch(id)
		{
			case 1:
				OnTappedRoomResetButton();
				break;
			case 2:
				OnTappedBattleStartButton();
				break;
		}
	}

	/// <summary>
	/// Asks the server to clear the room's members. On success it broadcasts "resetRoom", which
	/// makes each client leave and return to the previous screen.
	/// </summary>
	void OnTappedRoomResetButton()
	{
		UsrData.ResetMultiRoomMember(long.Parse(PhotonNetwork.room.name), delegate(int sv_status, object result, object usr_data) 
		{
			if (sv_status != 1)
			{
				return;
			}

			var data = result as Dictionary<string, object>;
			var isSuccess = (bool)data["result"];
			if (isSuccess)
			{
				_playerCache.Clear();
				SendResetRoom();
			}
		} );
	}

	void SendResetRoom()
	{
		var service = PhotonService.Instance;
		service.SendRPC("resetRoom", string.Empty);
	}

	/// <summary>
	/// Start is refused while a room refresh is in flight or queued, because _playerList could then
	/// be stale, and also when there is no room or any player is not yet RoomReady.
	/// </summary>
	void OnTappedBattleStartButton()
	{
		var room = PhotonNetwork.room;
		if (_isConnectRoomData || _connectRoomDataQueue.Count > 0 ||
			room == null || !GetAllReadyStatus())
		{
			return;
		}

		// The server member list and the Photon player list must match exactly before the battle
		// starts.
		if (CheckHavePlayerAll())
		{
			// Closing the room stops new joins during the hand-off. The published player list is
			// what the battle scene reads.
			PhotonNetwork.room.open = false;
			UsrData.GameMultiPlayerInfo = _playerList;

			UsrData.StartMultiBattle(long.Parse(room.name), delegate(int sv_status, object result, object usr_data) 
			{
				if (sv_status == 1)
				{
					SendBattleStart();
				}
			} );
		}
		else
		{
			// On a mismatch, "yes" resets the whole room. Any other answer removes, on the server,
			// each listed player whose ID no Photon player name matches.
			_dialogShowAction += () =>
			{
				_dialogAction += delegate(CommonDialog.eResult dialogResult)
				{   
					if (dialogResult == CommonDialog.eResult.yes)
					{
						OnTappedRoomResetButton();
					}
					else
					{
						var photonPlayerList = PhotonNetwork.playerList.Where(a => a != null);
						foreach (var player in _playerList.Where(a => a != null))
						{
							var findPlayer = photonPlayerList.FirstOrDefault(a => a.name == player.PlayerID.ToString());
							if (findPlayer == null)
							{
								LeaveRoomInvalidPlayer(player.PlayerID);
							}
						}
					}
				};

				ShowConnectErrorDialog(MultiConnectErrorDialog.DialogType.HostMatchingError);
			};
		}
	}

	/// <summary>
	/// Compares counts first, then checks that each Photon player name, parsed as a long, appears
	/// in _playerList. Example: 3 Photon players against slots [A, B, null, null] gives 3 ≠ 2, so
	/// the result is false.
	/// </summary>
	bool CheckHavePlayerAll()
	{
		if (PhotonNetwork.playerList.Length != _playerList.Where(a => a != null).Count())
		{
			return false;
		}

		var playerList = _playerList.Where(a => a != null);
		foreach (var player in PhotonNetwork.playerList)
		{
			var playerID = long.Parse(player.name);
			var findPlayer = playerList.FirstOrDefault(a => a.PlayerID == playerID);
			if (findPlayer == null)
			{
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Clears this player's RoomReady flag, then handles the connection according to
	/// _photonDisposeType.
	/// </summary>
	public override void dispose()
	{
		PhotonService.ChangePlayerCustomProperties<bool>(PropertyNameRoomReady, false);

		// Type 0 comes from the fadeToEnd RPC, which has already unsubscribed.
		if (_photonDisposeType != 0)
		{
			RemovePhotonEvents();
		}
		
		Debug.Log("Dispose \n photonDisposeType:" + _photonDisposeType);
		//自動接続を解除する
		if (_photonDisposeType <= -1)
		{
			PhotonService.Disconnect();
		}
		else if (_photonDisposeType == 1)
		{
			PhotonService.LeaveRoom();
		}

		base.dispose();
	}
	#endregion

	#region Photon
	/// <summary>
	/// Each handler added here has a matching removal in RemovePhotonEvents; the two lists must
	/// stay in step, or a handler would outlive the scene.
	/// </summary>
	void AddPhotonEvents()
	{
		Debug.Log("イベントの設定:AddPhotonEvents");
		PhotonService.Instance.RPC += RPC;
		PhotonService.Instance.PhotonPlayerConnected       += PhotonPlayerConnected;
		PhotonService.Instance.PhotonPlayerDisconnected    += PhotonPlayerDisconnected;
		PhotonService.Instance.MasterClientSwitched        += PhotonMasterClientSwitched;
		PhotonService.Instance.ConnectionFail              += PhotonConnectionFailed;
		PhotonService.Instance.FailedToConnectToPhoton     += FailedToConnectToPhoton;

		PhotonService.Instance.JoinedLobby                 += PhotonJoinedLobby;
		PhotonService.Instance.JoinedRoom                  += PhotonJoinedRoom;
		PhotonService.Instance.PhotonCreateRoomFailed      += PhotonCreateRoomFailed;
	}

	void RemovePhotonEvents()
	{
		Debug.Log("イベントの破棄:RemovePhotonEvents");
		PhotonService.Instance.RPC -= RPC;
		PhotonService.Instance.PhotonPlayerConnected       -= PhotonPlayerConnected;
		PhotonService.Instance.PhotonPlayerDisconnected    -= PhotonPlayerDisconnected;
		PhotonService.Instance.MasterClientSwitched        -= PhotonMasterClientSwitched;
		PhotonService.Instance.ConnectionFail              -= PhotonConnectionFailed;
		PhotonService.Instance.FailedToConnectToPhoton     -= FailedToConnectToPhoton;

		PhotonService.Instance.JoinedLobby                 -= PhotonJoinedLobby;
		PhotonService.Instance.JoinedRoom                  -= PhotonJoinedRoom;
		PhotonService.Instance.PhotonCreateRoomFailed      -= PhotonCreateRoomFailed;
	}

	/// <summary>
	/// Tells the players to move to the battle scene. The value is the scene name that the RPC
	/// handler passes to fadeToEnd.
	/// </summary>
	void SendBattleStart()
	{
		var service = PhotonService.Instance;
		service.SendRPC("fadeToEnd", "ui_multi_battle_main");
	}

	/// <summary>
	/// Handles an RPC command received from another player.
	/// </summary>
	/// <param name="sender">Sender's ID</param>
	/// <param name="command">Command received from the sender</param>
	/// <param name="value">Additional data</param>
	void RPC(int sender, string command, string value)
	{
		Debug.Log(string.Format("RPC : sender={0}, command={1}, value={2}", sender, command, value));

		// Going to battle keeps the Photon room (dispose type 0). Events are removed right away,
		// so no late callback can act on this scene during the fade.
		if (command == "fadeToEnd")
		{
			PhotonService.ChangePlayerCustomProperties<bool>(PropertyNameBattleReady, false);
			_photonDisposeType = 0;
			RemovePhotonEvents();
			fadeToEnd(value);
		}
		else if (command == "dissolutionRoom")
		{
			// When the room is dissolved, the host leaves at once, while a client first sees the
			// host error dialog and then leaves.
			if (RuntimeData._multi_kind == RuntimeData.MultiKind.host)
			{
				ChangePhase(ePhase.exit);
			}
			else
			{
				_dialogAction += (CommonDialog.eResult dialogResult) => 
				{
					ChangePhase(ePhase.exit);
				};

				ShowTextDialog(HostErrorTextLabel, MatchingErrorTitleLabel);
			}
		}
		else if (command == "resetRoom")
		{
			// Only clients react to a reset: they leave the Photon room at once and exit after the
			// dialog.
			if (RuntimeData._multi_kind == RuntimeData.MultiKind.client)
			{
				PhotonService.LeaveRoom();

				_dialogAction += (CommonDialog.eResult dialogResult) => 
				{
					ChangePhase(ePhase.exit);
				};

				ShowTextDialog(ResetRoomTextLabel, MatchingErrorTitleLabel);
			}
		}
		else if (command == "updateRoomData")
		{
			// Sent after the host removes a player on the server, so every receiver reloads the
			// member plates.
			_connectRoomDataQueue.Add(() => {ConnectRoomData();});
		}
	}

	void PhotonPlayerConnected( PhotonPlayer player)
	{
		_connectRoomDataQueue.Add(() => {ConnectRoomData();});
	}

	/// <summary>
	/// The player is passed along so that, after the refresh, the host can remove them on the
	/// server if the room data still lists them.
	/// </summary>
	void PhotonPlayerDisconnected( PhotonPlayer player)
	{
		_connectRoomDataQueue.Add(() => {ConnectRoomData(player);});
	}

	/// <summary>
	/// A change of master client, for host or client alike, leads to leaving the room, showing the
	/// host error dialog and exiting.
	/// </summary>
	void PhotonMasterClientSwitched( PhotonPlayer player)
	{
		PhotonService.LeaveRoom();

		_dialogAction += (CommonDialog.eResult result) => 
		{   
			ChangePhase(ePhase.exit);
		};

		ShowTextDialog(HostErrorTextLabel, MatchingErrorTitleLabel);
	}

	/// <summary>
	/// Host choices are "yes" for the multi top screen and otherwise a rebuild from
	/// initHostSettings. Client choices are "yes" for the multi top screen and otherwise the
	/// previous screen. FailedToConnectToPhoton and the main-phase disconnect check use the same
	/// choices.
	/// </summary>
	void PhotonConnectionFailed( DisconnectCause cause)
	{
		if (RuntimeData._multi_kind == RuntimeData.MultiKind.host)
		{
			_dialogShowAction += () =>
			{
				_dialogAction += (CommonDialog.eResult dialogResult) =>
				{
					if (dialogResult == CommonDialog.eResult.yes)
					{
						ChangePhase(ePhase.exitToMultiTop);
					}
					else
					{
						ChangePhase(ePhase.initHostSettings);
					}
				};

				ShowConnectErrorDialog(MultiConnectErrorDialog.DialogType.HostConnectError);
			};
		}
		else
		{
			_dialogShowAction += () =>
			{
				_dialogAction += (CommonDialog.eResult dialogResult) =>
				{
					if (dialogResult == CommonDialog.eResult.yes)
					{
						ChangePhase(ePhase.exitToMultiTop);
					}
					else
					{
						ChangePhase(ePhase.exit);
					}
				};

				ShowConnectErrorDialog(MultiConnectErrorDialog.DialogType.ClientConnectError);
			};
		}
	}

	void FailedToConnectToPhoton( DisconnectCause cause)
	{
		if (RuntimeData._multi_kind == RuntimeData.MultiKind.host)
		{
			_dialogShowAction += () =>
			{
				_dialogAction += (CommonDialog.eResult dialogResult) =>
				{
					if (dialogResult == CommonDialog.eResult.yes)
					{
						ChangePhase(ePhase.exitToMultiTop);
					}
					else
					{
						ChangePhase(ePhase.initHostSettings);
					}
				};

				ShowConnectErrorDialog(MultiConnectErrorDialog.DialogType.HostConnectError);
			};
		}
		else
		{
			_dialogShowAction += () =>
			{
				_dialogAction += (CommonDialog.eResult dialogResult) =>
				{
					if (dialogResult == CommonDialog.eResult.yes)
					{
						ChangePhase(ePhase.exitToMultiTop);
					}
					else
					{
						ChangePhase(ePhase.exit);
					}
				};

				ShowConnectErrorDialog(MultiConnectErrorDialog.DialogType.ClientConnectError);
			};
		}
	}

	/// <summary>
	/// The phase check ties the lobby join to the host's setup chain. Joining the lobby in any
	/// other phase does nothing here.
	/// </summary>
	void PhotonJoinedLobby()
	{
		if (RuntimeData._multi_kind == RuntimeData.MultiKind.host && _phase == ePhase.initPhotonConnect)
		{
			ChangePhase(ePhase.initCreateRoom);
		}
	}

	/// <summary>
	/// The last step of the host setup chain: the room now exists, so the host goes to main and
	/// loads the member plates.
	/// </summary>
	void PhotonJoinedRoom()
	{
		if (RuntimeData._multi_kind == RuntimeData.MultiKind.host && _phase == ePhase.initPhotonCreateRoom)
		{
			ChangePhase(ePhase.main);

			_connectRoomDataQueue.Add(() => {ConnectRoomData();});
		}
	}

	/// <summary>
	/// A failed Photon room creation offers the same choices as the host's other connection errors.
	/// </summary>
	void PhotonCreateRoomFailed()
	{
		_dialogShowAction += () =>
		{
			_dialogAction += (CommonDialog.eResult dialogResult) =>
			{
				if (dialogResult == CommonDialog.eResult.yes)
				{
					ChangePhase(ePhase.exitToMultiTop);
				}
				else
				{
					ChangePhase(ePhase.initHostSettings);
				}
			};

			ShowConnectErrorDialog(MultiConnectErrorDialog.DialogType.HostConnectError);
		};
	}

    /// <summary>
    /// The host's back button dissolves the room, and a client's back button leaves it. Both ask
    /// for confirmation first.
    /// </summary>
    public override void onBackTaped()
	{
		switch (RuntimeData._multi_kind)
		{
			case RuntimeData.MultiKind.host:
					ChangePhase(ePhase.breakup);
				break;
			case RuntimeData.MultiKind.client:
				ChangePhase(ePhase.leave);
				break;
		}
	}
	#endregion

	#region ui_multi_room.ePhase changes
	/// <summary>
	/// Stores the phase first and then runs any entry work. Host setup runs initHostSettings →
	/// initPhotonConnect → (lobby joined) initCreateRoom → initPhotonCreateRoom → (room joined)
	/// main, and each step moves on only from a success callback.
	/// </summary>
	void ChangePhase(ePhase phase)
	{
		_phase = phase;

		switch(_phase)
		{
			case ePhase.init:
				break;
			case ePhase.breakup:
				// Only queues the confirmation. Because breakup is neither dialog_stay nor exit,
				// onUpdate opens the dialog once the API is idle.
				_dialogShowAction += () =>
				{
					_dialogAction += delegate(CommonDialog.eResult dialogResult) 
					{
						if (dialogResult != CommonDialog.eResult.yes)
						{
							return;
						}

						// The scene exits when the delete call returns, whatever its status.
						UsrData.DeleteMultiRoom(long.Parse(PhotonNetwork.room.name), delegate(int sv_status, object result, object usr_data) 
						{
							ChangePhase(ePhase.exit);
						} );
					};

					ShowTextDialog(DeleteRoomConfirmTextLabel);
				};
				break;
			case ePhase.leave:
				_dialogShowAction += () =>
				{
					_dialogAction += delegate(CommonDialog.eResult dialogResult) 
					{
						if (dialogResult != CommonDialog.eResult.yes)
						{
							return;
						}

						UsrData.LeaveMultiRoom(long.Parse(PhotonNetwork.room.name), delegate(int sv_status, object result, object usr_data) 
						{
							ChangePhase(ePhase.exit);
						}, null );
					};

					ShowTextDialog(LeaveRoomConfirmTextLabel);
				};
				break;
			// Re-entered when a host error dialog is answered with anything but "yes". It fetches
			// fresh host game settings, then reconnects to Photon; on failure it offers the same
			// retry dialog again.
			case ePhase.initHostSettings:
				UsrData.gameMulti(UsrData.GameRequest, delegate(int sv_status, object result, object usr_data) 
				{
					if (sv_status == 1)
					{
						UsrGameSettings responceGameSettings = result as UsrGameSettings;
						Debug.Log(string.Format("{0}:{1}:{2}\n{3}:{4}:{5}\n{6}", 
							UsrData.GameRequest.RoomCondition, UsrData.GameRequest.RoomPin,UsrData.GameRequest.RoomRank,
							responceGameSettings.GameID, responceGameSettings.MapID, Env.PlayerID,
							Env.networkVersionString));

						ChangePhase(ePhase.initPhotonConnect);
					}
					else
					{
						_dialogShowAction += () =>
						{
							_dialogAction += (CommonDialog.eResult dialogResult) =>
							{
								if (dialogResult == CommonDialog.eResult.yes)
								{
									ChangePhase(ePhase.exitToMultiTop);
								}
								else
								{
									ChangePhase(ePhase.initHostSettings);
								}
							};

							ShowConnectErrorDialog(MultiConnectErrorDialog.DialogType.HostConnectError);
						};
					}
				} );
				break;
			// Connection only starts here; PhotonJoinedLobby moves the host on.
			case ePhase.initPhotonConnect:
				PhotonPlayerInitialize();
				break;
			case ePhase.initCreateRoom:
				CreateMultiBattleRoom(UsrData.GameRequest, UsrData.GameSettings);
                break;
			case ePhase.initPhotonCreateRoom:
				CreateRoom(UsrData.GameRequest, UsrData.GameSettings);
                break;
		}
	}

	/// <summary>
	/// Connects with the network version string and the player ID as the player name. Other code
	/// parses that name back with long.Parse, so it must stay the numeric ID.
	/// </summary>
	void PhotonPlayerInitialize()
	{
		var singlePlayerInfo = new UsrMultiPlayerInfo();
		Debug.Log(singlePlayerInfo.toJson());

		Debug.Log(Env.networkVersionString);

		string     networkVersionStr = Env.networkVersionString;
		string     playerIdStr = UsrData.Status.PlayerID.ToString();
		Hashtable     roomProps = new Hashtable()
					{
						{"PlayerID", UsrData.Status.PlayerID},
						{"PlayerName", UsrData.Status.PlayerName},
						{"CheckID", Env.SessionID},
						{"PlayerInfo", singlePlayerInfo.Json}
					};

		PhotonService.ConnectUsingSettings(networkVersionStr, playerIdStr, roomProps);
	}

	/// <summary>
	/// Creates the server-side room first. The returned room_id becomes the Photon room name in
	/// CreateRoom.
	/// </summary>
	void CreateMultiBattleRoom(UsrGameRequest gameRequest, UsrGameSettings gameSettings)
	{
		UsrData.CreateMultiRoom(gameSettings.GameID, gameRequest.RoomPin,
			gameRequest.RoomRank, gameRequest.RoomCondition, gameRequest.DeckID, delegate(int sv_status, object result, object usr_data) 
		{
			Debug.Log("UsrData.CreateMultiRoom sv_status: " + sv_status);
			if (sv_status == 1)
			{
				var data = result as Dictionary<string, object>;
				var roomID = (long)data["room_id"];
				_roomID = roomID;
				Debug.Log("RoomID: " + roomID);
				ChangePhase(ePhase.initPhotonCreateRoom);
			}
			else
			{
				_dialogShowAction += () =>
				{
					_dialogAction += (CommonDialog.eResult dialogResult) =>
					{
						if (dialogResult == CommonDialog.eResult.yes)
						{
							ChangePhase(ePhase.exitToMultiTop);
						}
						else
						{
							ChangePhase(ePhase.initHostSettings);
						}
					};

					ShowConnectErrorDialog(MultiConnectErrorDialog.DialogType.HostConnectError);
				};
			}
		} );
	}

	/// <summary>
	/// Room properties carry the host's conditions and game ID; clients read "GameID" from them in
	/// InitializeClient.
	/// </summary>
	void CreateRoom(UsrGameRequest gameRequest, UsrGameSettings gameSettings)
	{
		var singlePlayerInfo = new UsrMultiPlayerInfo();
		Debug.Log(singlePlayerInfo.toJson());
		Hashtable roomProps = new Hashtable()
							{
								{"RoomCondition", gameRequest.RoomCondition},
								{"RoomPin", gameRequest.RoomPin},
								{"RoomRank", gameRequest.RoomRank},
								{"GameID", gameSettings.GameID},
								{"MapID",  gameSettings.MapID},
								{"PlayerID", UsrData.Status.PlayerID},
								{"PlayerName", UsrData.Status.PlayerName},
								{"CheckID", Env.SessionID},
								{"PlayerInfo", singlePlayerInfo.Json}
							};

		// The name is the server room ID as text, which every long.Parse(room.name) in this class
		// relies on. The room holds at most 4 players.
		PhotonService.CreateRoom(roomProps, _roomID.ToString(), (byte)4);
	}

	/// <summary>
	/// Only one dialog exists at a time: any current one is destroyed before the new one is
	/// parented under this scene.
	/// </summary>
	void ShowConnectErrorDialog(MultiConnectErrorDialog.DialogType type)
	{
		DestroyDialog();
		_commonDialog = MultiConnectErrorDialog.Show(multiConnectErrorDialog, type);
		_commonDialog.transform.parent = this.transform;

		ChangePhase(ePhase.dialog_stay);
	}
	
	/// <summary>
	/// This overload uses the OK-style prefab and sets a title; the one-argument overload uses
	/// textDialogObject and has no title.
	/// </summary>
	void ShowTextDialog(string textLabel, string titleLabel)
	{
		DestroyDialog();
		var text = MstData.LibraryTextData[textLabel];
		_commonDialog = CommonDialog.show(multiOkDialog, text);

		text = MstData.LibraryTextData[titleLabel];
		_commonDialog.title_label.text = text;
		_commonDialog.transform.parent = this.transform;

		ChangePhase(ePhase.dialog_stay);
	}

	void ShowTextDialog(string textLabel)
	{
		DestroyDialog();
		var text = MstData.LibraryTextData[textLabel];
		_commonDialog = CommonDialog.show(textDialogObject, text);
		_commonDialog.transform.parent = this.transform;

		ChangePhase(ePhase.dialog_stay);
	}
	
	/// <summary>
	/// Safe to call when no dialog is open.
	/// </summary>
	void DestroyDialog()
	{
		if( _commonDialog == null)
		{
			return;
		}
		
		_commonDialog.destroy();
		_commonDialog = null;
	}
	#endregion
	
	#region Update処理
	/// <summary>
	/// Per-frame driver. After the phase-specific work, it drains one queued room refresh and opens
	/// any deferred dialog, but not during dialog_stay or exit.
	/// </summary>
	protected override bool onUpdate()
	{
		switch(_phase)
		{
			case ePhase.init:
				// Moves to initGameSettings right after sending the request, so the request is
				// made once. If the request succeeds, the callback marks this player RoomReady and
				// enters main.
				if (_gameID != 0)
				{
					UsrData.gameMultiSettings(_gameID, delegate(int sv_status, object result, object usr_data) 
					{
						if (sv_status == 1)
						{
							PhotonService.ChangePlayerCustomProperties<bool>(PropertyNameRoomReady, true);
							ChangePhase(ePhase.main);
						}
					} );
					ChangePhase(ePhase.initGameSettings);
				}
				else
				{
					ChangePhase(ePhase.main);
				}
				break;
			case ePhase.initGameSettings:

				break;
			case ePhase.main:
				// Checking that _dialogShowAction is null stops a new disconnect dialog from being
				// queued on every frame while one is still pending.
				if (_dialogShowAction == null &&
				    (PhotonNetwork.connectionState == ConnectionState.Disconnecting ||
				    PhotonNetwork.connectionState == ConnectionState.Disconnected))
				{
					if (RuntimeData._multi_kind == RuntimeData.MultiKind.host)
					{
						_dialogShowAction += () =>
						{
							_dialogAction += (CommonDialog.eResult dialogResult) =>
							{
								if (dialogResult == CommonDialog.eResult.yes)
								{
									ChangePhase(ePhase.exitToMultiTop);
								}
								else
								{
									ChangePhase(ePhase.initHostSettings);
								}
							};

							ShowConnectErrorDialog(MultiConnectErrorDialog.DialogType.HostConnectError);
						};
					}
					else
					{
						_dialogShowAction += () =>
						{
							_dialogAction += (CommonDialog.eResult dialogResult) =>
							{
								if (dialogResult == CommonDialog.eResult.yes)
								{
									ChangePhase(ePhase.exitToMultiTop);
								}
								else
								{
									ChangePhase(ePhase.exit);
								}
							};

							ShowConnectErrorDialog(MultiConnectErrorDialog.DialogType.ClientConnectError);
						};
					}
				}
				break;
			case ePhase.dialog_stay:
				UpdateDialog();
				break;
			case ePhase.exit:
				fadeToBack();
				break;
			case ePhase.exitToMultiTop:
                fadeToEnd("ui_multi_top");
                break;
		}
			
		if (root.telopBar.LoopChange)
		{
			root.telopBar.Text = MstData.LibraryTelopData.GetTelopData(MstLibraryTelopData.SecenKind.Doll).Sentence;
		}

		if (_phase != ePhase.dialog_stay && _phase != ePhase.exit)
		{
			// Removing the entry before invoking it lets the action queue new entries without
			// running them twice.
			if (!_isConnectRoomData && _connectRoomDataQueue.Count > 0)
			{
				var action = _connectRoomDataQueue[0];
				_connectRoomDataQueue.RemoveAt(0);
				action.Invoke();
			}
			
			if (_dialogShowAction != null && !ApiService.isBusy && !ApiService.isError)
			{
				_dialogShowAction();
				_dialogShowAction = null;
			}
		}

		return base.onUpdate();
	}

	/// <summary>
	/// Brings the dialog back after an API error clears, and runs its result handler once the
	/// dialog has ended.
	/// </summary>
	void UpdateDialog()
	{
		if( _commonDialog == null)
		{
			return;
		}

		if( _isHideDialog)
		{
			if (!ApiService.isError && !ApiService.isBusy)
			{
				_isHideDialog = false;
				_commonDialog.Show();
			}
			return;
		}

		// Enters main before running the handler, so a handler that does nothing (for example a
		// "no" on a confirmation) leaves the screen in main, while any phase the handler sets
		// wins.
		if( _commonDialog.isEnd)
		{
			ChangePhase(ePhase.main);

			// 終了アニメーションイベント
			if( _dialogAction != null)
			{
				System.Action<CommonDialog.eResult> result = _dialogAction;
				_dialogAction = null;
				result(_commonDialog.result);
			}
			_commonDialog.destroy();
			_commonDialog = null;
		}
		else if( ApiService.isError)
		{
			// The dialog closes while an API error is being shown and comes back through the
			// _isHideDialog branch.
			_isHideDialog = true;
			_commonDialog.Close();
		}
	}

	/// <summary>
	/// Reloads the room from the server and redraws the member plates. If there is no room, the
	/// call does nothing and the busy flag stays clear.
	/// </summary>
	void ConnectRoomData(PhotonPlayer disconnectPlayer = null)
	{
		var room = PhotonNetwork.room;
		if (room != null)
		{
			_isConnectRoomData = true;
			
			UsrData.GetMultiRoomData(long.Parse(PhotonNetwork.room.name), delegate(int sv_status, object result, object usr_data)
			{
				if (sv_status == 1)
				{
					var roomData = result as MultiRoomData;
					UpdateMemberPlate(roomData);

					if (RuntimeData._multi_kind == RuntimeData.MultiKind.host)
					{
						CheckRoomPlayers(roomData, disconnectPlayer);
					}
				}

				_isConnectRoomData = false;
			} );
		}
	}

	/// <summary>
	/// Rebuilds _playerList with one entry per server slot, keeping null slots, so index i always
	/// matches memberPlate[i]. Slot 0 gets the host background. If not in a room, the list is left
	/// as it was.
	/// </summary>
	void UpdateMemberPlate(MultiRoomData roomData)
	{
		if (!PhotonNetwork.inRoom)
		{
			return;
		}

		_playerList.Clear();
		UsrMultiPlayerInfo player = null;
		for (int i = 0; i < roomData.Players.Length; ++i)
		{
			var playerData = roomData.Players[i];
			if (playerData == null)
			{
				player = null;
				memberPlate[i].InitBlank();
			}
			else
			{
				player = new UsrMultiPlayerInfo(playerData);
				Debug.Log("+++Player" + i + ": " + player.Json);
				memberPlate[i].InitJoin(player);
				if (i == 0)
				{
					memberPlate[i].SetBackgroundPanel(global::memberPlate.PanelType.RoomHost);
				}
				else
				{
					memberPlate[i].SetBackgroundPanel(global::memberPlate.PanelType.RoomGuest);
				}
			}

			_playerList.Add(player);
		}

		// 部屋のプレイヤー情報をグローバルに保存する
		UsrData.GameMultiPlayerInfo = _playerList;
	}

	/// <summary>
	/// Only for a Photon disconnect: if the server still lists the departed player, the host
	/// removes them.
	/// </summary>
	void CheckRoomPlayers(MultiRoomData roomData, PhotonPlayer disconnectPlayer)
	{
		if (disconnectPlayer == null)
		{
			return;
		}

		var disconnectPlayerID = long.Parse(disconnectPlayer.name);
		var dataForDisconnectPlayer = roomData.Players.Where(a => a != null).FirstOrDefault(a => a.PlayerID == disconnectPlayerID);
		if (dataForDisconnectPlayer != null)
		{
			LeaveRoomInvalidPlayer(disconnectPlayerID);
		}
	}

	/// <summary>
	/// Removes a player on the server. On success it broadcasts updateRoomData so every player
	/// refreshes.
	/// </summary>
	void LeaveRoomInvalidPlayer(long playerID)
	{
		var room = PhotonNetwork.room;
		if (room == null)
		{
			return;
		}

		var roomID = long.Parse(room.name);
		UsrData.LeaveMultiRoom(playerID, roomID, delegate(int sv_status, object result, object usr_data) 
		{
			if (sv_status == 1)
			{
				var data = result as Dictionary<string, object>;
				var isSuccess = (bool)data["result"];
				if (isSuccess)
				{
					SendUpdateRoomData();
				}
			}
		}, null);
	}

	void SendUpdateRoomData()
	{
		PhotonService.Instance.SendRPC("updateRoomData", string.Empty);
	}

	/// <summary>
	/// A non-null player with no RoomReady property counts as not ready. An empty player list
	/// returns true.
	/// </summary>
	bool GetAllReadyStatus()
	{
		{
			foreach (var player in PhotonService.Instance.PhotonPlayers)
			{
				if (player == null)
				{
					continue;
				}

				ExitGames.Client.Photon.Hashtable props = player.customProperties;
				if (!props.ContainsKey(PropertyNameRoomReady) || !(bool)props[PropertyNameRoomReady])
				{
					return false;
				}
			}
		}

		return true;
	}
	#endregion

	#region ホームボタンなどで落ちた時に切断する
	/// <summary>
	/// Disconnects when the app is suspended. On resume, the main phase sees the Disconnected state
	/// and shows the connection error dialog.
	/// </summary>
	void OnApplicationPause(bool suspend)
	{
		if (suspend)
		{
			PhotonService.Disconnect();
		}
	}
	#endregion
}
