/*
 * Shows six party pages as a sliding carousel and, once a confirm button is tapped, runs a
 * multiplayer setup sequence as a phase machine that onUpdate advances once per frame. Server
 * callbacks and Photon events only write m_phase, and UpdatePhase acts on it. On the host path a
 * gameMulti request is followed by a Photon connect and lobby join, then a server room creation
 * that yields a room id, then a Photon room named by that id; the JoinedRoom event leads to
 * ui_multi_room. The client's button jumps straight to exitToRoom and ui_multi_host_select, while
 * every failure shows an error dialog and returns to stay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ui_multi_party_select : ui_template
{
	/// <summary>
	/// Most _wait states have no case in UpdatePhase and are left only when a callback or Photon
	/// event writes m_phase; initPhotonPlayer_wait instead polls the two connection flags.
	/// </summary>
	private enum PHASE
	{
		init,
		stay,
		initHostSetting,
		initHostSetting_wait,
		initPhotonPlayer,
		initPhotonPlayer_wait,
		initHostCreateRoom,
		initHostCreateRoom_wait,
		initPhotonCreateRoom,
		initPhotonCreateRoom_wait,
		exitToRoom
	}

	/// <summary>
	/// Number of party pages; both the page index and each panel's slot wrap modulo this value.
	/// </summary>
	private const int PageIndexMax = 6;

	/// <summary>
	/// Width used only to turn a released drag into panel units; the on-screen spacing comes from
	/// _partyPanelMargin.
	/// </summary>
	private const float PartyPanelWidth = 80f;

	/// <summary>
	/// Fraction of a panel a drag must exceed to turn the page, so 0.2 × 80 = 16 units.
	/// </summary>
	private const float NewPageDragRange = 0.2f;

	[SerializeField]
	private List<TextButton> button;

	[SerializeField]
	private GameObject _partyPanelPrefab;

	[SerializeField]
	private GameObject _partyParentObject;

	[SerializeField]
	private float _partyPanelMargin;

	[SerializeField]
	private TextButton _leftArrow;

	[SerializeField]
	private TextButton _rightArrow;

	[SerializeField]
	private GameObject _multiOkDialog;

	[SerializeField]
	private GameObject _touchGuard;

	private PHASE m_phase;

	/// <summary>
	/// Set by the one-shot Photon handlers; initPhotonPlayer_wait advances only once both this and
	/// b_connectToLobby are true.
	/// </summary>
	private bool b_connectToPhoton;

	private bool b_connectToLobby;

	/// <summary>
	/// Room id returned by the server's CreateMultiRoom, reused as the Photon room name.
	/// </summary>
	private long m_roomID;

	private List<GameObject> _partyPanelList;

	/// <summary>
	/// Page shown in the centre, 0 to 5; onTaped derives the deck id from it.
	/// </summary>
	private int _pageIndex;

	/// <summary>
	/// Slide progress from 0 to 1; at 1 the panels rest on their targets and the arrows accept taps
	/// again.
	/// </summary>
	private float _pageLerpTime;

	/// <summary>
	/// Direction of the last page change, -1, 0 or 1, used plus one as an index into the
	/// start-offset table in UpdatePartyPanels.
	/// </summary>
	private int _pageMoveType;

	private CommonDialog _dialog;

	private Vector3 _dragPosition = Vector3.zero;

	/// <summary>
	/// Live horizontal drag distance, subtracted from every panel so the panels follow the finger;
	/// cleared on release.
	/// </summary>
	private Vector3 _dragOffset = Vector3.zero;

	/// <summary>
	/// Drag remainder at release, subtracted from the slide's start so the animation continues from
	/// where the panels were let go.
	/// </summary>
	private Vector3 _pageBeginSlideOffset = Vector3.zero;

	private bool IsScrollActive
	{
		get
		{
			return _pageLerpTime < 1f;
		}
	}

	public override bool onFocus(bool value)
	{
		if (value)
		{
			// Restores the shared bottom buttons to the same state onInit sets whenever this
			// screen regains focus.
			commonButtons.show(commonButtons.eState.puppet_party_confirmation);
		}
		return base.onFocus(value);
	}

	private void ButtonShow()
	{
		foreach (TextButton item in button)
		{
			if (!(item == null))
			{
				item.gameObject.SetActive(true);
			}
		}
	}

	private void ButtonHide()
	{
		foreach (TextButton item in button)
		{
			if (!(item == null))
			{
				item.gameObject.SetActive(false);
			}
		}
	}

	public override void dispose()
	{
		// Removes the Photon handlers added in onInit so a disposed screen gets no further events.
		RemovePhotonEvents();
		base.dispose();
	}

	protected override bool onLoad()
	{
		// Both bundles are queued and then loaded by one coroutine; onLoading holds the screen
		// until RuntimeData stops loading.
		RuntimeData.requestLoadBundle("card");
		RuntimeData.requestLoadBundle("card_01");
		StartCoroutine(RuntimeData.loadResource());
		return base.onLoad();
	}

	protected override bool onLoading()
	{
		return !RuntimeData.isLoading;
	}

	protected override bool onInit()
	{
		commonButtons.show(commonButtons.eState.puppet_party_confirmation);
		base.root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.Doll).Sentence;
		foreach (TextButton item in button)
		{
			if (!(item == null))
			{
				// A host hides button 2 and a client hides button 1; continue skips the
				// subscription, so a hidden button gets no tap handler.
				switch (RuntimeData._multi_kind)
				{
				case RuntimeData.MultiKind.host:
					if (item.Id == 2)
					{
						item.gameObject.SetActive(false);
						continue;
					}
					break;
				case RuntimeData.MultiKind.client:
					if (item.Id == 1)
					{
						item.gameObject.SetActive(false);
						continue;
					}
					break;
				}
				item.onTapedEvent += onTaped;
			}
		}
		InitializePartyPanels();
		AddPhotonEvents();
		// The guard starts off; onTaped raises it to block input during setup and ShowErrorDialog
		// lowers it again.
		_touchGuard.SetActive(false);
		SceneBase.BGM("08_Doll");
		m_phase = PHASE.stay;
		return base.onInit();
	}

	private void InitializePartyPanels()
	{
		_partyPanelList = new List<GameObject>();
		for (int i = 0; i < PageIndexMax; i++)
		{
			// Panel i starts at slot (i+1) % 6 with x = margin × (slot − 1), so panel 0 is at x =
			// 0, panel 1 one margin right and panel 5 one margin left, matching UpdatePartyPanels
			// with page index 0.
			int slot = (i + 1) % PageIndexMax;
			Vector3 position = new Vector3((0f - _partyPanelMargin) + _partyPanelMargin * (float)slot, 0f, 0f);
			GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(_partyPanelPrefab, position, Quaternion.identity);
			gameObject.transform.parent = _partyParentObject.transform;
			GameObject gameObject2 = gameObject.transform.FindChild("base/pageText").gameObject;
			TextMesh component = gameObject2.GetComponent<TextMesh>();
			component.text = $"{i + 1}/6";
			doll_party_0 component2 = gameObject.GetComponent<doll_party_0>();
			component2.controlOnPressed = PartyPanelPressed;
			component2.controlOnReleased = PartyPanelReleased;
			component2.controlOnMoved = PartyPanelMoved;
			component2.init(6 + i);
			// Only the host has a chosen stage, so its panels show that stage's map and stage
			// names; client panels hide those labels and, when present, the leader skill and skill
			// label.
			if (RuntimeData._multi_kind == RuntimeData.MultiKind.host)
			{
				int referenceMapID = pot.UsrData.GameRequest.ReferenceMapID;
				pot.MstStageManagementData mstStageManagementData = pot.MstData.LibraryStageManagementData.Get(referenceMapID);
				component2.SetMapNameSprite(mstStageManagementData.ResMapName);
				component2.SetStageNameSprite(mstStageManagementData.ResStageName);
			}
			else
			{
				gameObject.transform.FindChild("base/map_name").gameObject.SetActive(false);
				gameObject.transform.FindChild("base/stage_name").gameObject.SetActive(false);
				if (gameObject.transform.FindChild("base/doll_party_leader_skill") != null)
				{
					gameObject.transform.FindChild("base/doll_party_leader_skill").gameObject.SetActive(false);
				}
				if (gameObject.transform.FindChild("base/parameters/labelSkil") != null)
				{
					gameObject.transform.FindChild("base/parameters/labelSkil").gameObject.SetActive(false);
				}
			}
			_partyPanelList.Add(gameObject);
		}
		if (_leftArrow != null)
		{
			_leftArrow.onTapedEvent = leftArrow_onTaped;
		}
		if (_rightArrow != null)
		{
			_rightArrow.onTapedEvent = rightArrow_onTaped;
		}
		// Starting at 1 means no slide runs at first and the arrows work immediately.
		_pageLerpTime = 1f;
	}

	private void AddPhotonEvents()
	{
		Debug.Log("イベントの設定:AddPhotonEvents");
		PhotonService.Instance.ConnectionFail += PhotonConnectionFailed;
		PhotonService.Instance.FailedToConnectToPhoton += FailedToConnectToPhoton;
		PhotonService.Instance.PhotonCreateRoomFailed += PhotonCreateRoomFailed;
		PhotonService.Instance.JoinedRoom += PhotonJoinedRoom;
	}

	private void RemovePhotonEvents()
	{
		Debug.Log("イベントの破棄:RemovePhotonEvents");
		PhotonService.Instance.ConnectionFail -= PhotonConnectionFailed;
		PhotonService.Instance.FailedToConnectToPhoton -= FailedToConnectToPhoton;
		PhotonService.Instance.PhotonCreateRoomFailed -= PhotonCreateRoomFailed;
		PhotonService.Instance.JoinedRoom -= PhotonJoinedRoom;
	}

	private void PhotonConnectionFailed(DisconnectCause cause)
	{
		ShowErrorDialog();
		m_phase = PHASE.stay;
	}

	private void FailedToConnectToPhoton(DisconnectCause cause)
	{
		ShowErrorDialog();
		m_phase = PHASE.stay;
	}

	private void PhotonCreateRoomFailed()
	{
		ShowErrorDialog();
		m_phase = PHASE.stay;
	}

	/// <summary>
	/// Destroys any earlier dialog so at most one is open, parents the new one to this screen and
	/// lowers the touch guard so the player can try again.
	/// </summary>
	private void ShowErrorDialog()
	{
		if (_dialog != null)
		{
			_dialog.destroy();
			_dialog = null;
		}
		_dialog = CommonDialog.show(_multiOkDialog, "通信エラーが発生しました。\n" + "通信環境の良いところで\n" + "再度お試しください。");
		_dialog.transform.parent = base.transform;
		_touchGuard.SetActive(false);
	}

	private void PhotonJoinedRoom()
	{
		// Raised by Photon once the room is joined; this is what ends initPhotonCreateRoom_wait.
		m_phase = PHASE.exitToRoom;
	}

	public override void onBackTaped()
	{
		base.onBackTaped();
	}

	private void onTaped(Control sender, int id, int status)
	{
		// The deck id is 7 plus the page index, so page 1/6 (index 0) gives 7 and page 6/6 gives
		// 12; either button writes it.
		pot.UsrData.GameRequest.DeckID = 6 + (_pageIndex + 1);
		switch (id)
		{
		case 1:
			m_phase = PHASE.initHostSetting;
			break;
		case 2:
			m_phase = PHASE.exitToRoom;
			break;
		}
		_touchGuard.SetActive(true);
	}

	protected override bool onUpdate()
	{
		if (base.root.telopBar.LoopChange)
		{
			base.root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.Doll).Sentence;
		}
		UpdatePhase();
		UpdatePartyPanels();
		return base.onUpdate();
	}

	/// <summary>
	/// Runs at most one step per frame. Steps that start async work first move m_phase to a wait
	/// state, so the next frame does not send the request again.
	/// </summary>
	private void UpdatePhase()
	{
		switch (m_phase)
		{
		case PHASE.initHostSetting:
			initGameMultiResult();
			break;
		case PHASE.initPhotonPlayer:
			PhotonPlayerInitialize();
			break;
		case PHASE.initPhotonPlayer_wait:
			if (b_connectToPhoton && b_connectToLobby)
			{
				// Reached by both kinds after the connection: the host goes on to create a room,
				// while the client leaves directly.
				switch (RuntimeData._multi_kind)
				{
				case RuntimeData.MultiKind.host:
					m_phase = PHASE.initHostCreateRoom;
					break;
				case RuntimeData.MultiKind.client:
					m_phase = PHASE.exitToRoom;
					break;
				}
			}
			break;
		case PHASE.initHostCreateRoom:
			CreateMultiBattleRoom(pot.UsrData.GameRequest, pot.UsrData.GameSettings);
			break;
		case PHASE.initPhotonCreateRoom:
			CreateRoom(pot.UsrData.GameRequest, pot.UsrData.GameSettings);
			m_phase = PHASE.initPhotonCreateRoom_wait;
			break;
		case PHASE.exitToRoom:
			switch (RuntimeData._multi_kind)
			{
			case RuntimeData.MultiKind.host:
				fadeToEnd("ui_multi_room");
				break;
			case RuntimeData.MultiKind.client:
				fadeToEnd("ui_multi_host_select");
				break;
			}
			break;
		}
	}

	private void UpdatePartyPanels()
	{
		for (int i = 0; i < _partyPanelList.Count; i++)
		{
			GameObject gameObject = _partyPanelList[i];
			// Shifts every slot by the page index, so panel p lands at slot 1 (x = 0) when p
			// equals _pageIndex. With index 2, panel 2 gives (2+1+4) % 6 = 1, panel 1 gives 0
			// (left) and panel 3 gives 2 (right).
			int slot = (i + 1 + (PageIndexMax - _pageIndex)) % PageIndexMax;
			float[] array = new float[3]
			{
				0f - _partyPanelMargin,
				0f,
				_partyPanelMargin
			};
			// Move types -1, 0 and 1 pick start offsets of -margin, 0 and +margin. After a right
			// move each panel starts one margin right of its new target, where it stood before the
			// index changed, and slides left.
			float startOffset = array[_pageMoveType + 1];
			Vector3 to = new Vector3((0f - _partyPanelMargin) + _partyPanelMargin * (float)slot, 0f, 0f);
			Vector3 vector = to + new Vector3(startOffset, 0f, 0f) - _pageBeginSlideOffset;
			// SmoothStep eases each axis from start to target; at t = 1 it returns the target,
			// leaving only the live drag offset.
			Vector3 vector2 = new Vector3(Mathf.SmoothStep(vector.x, to.x, _pageLerpTime), Mathf.SmoothStep(vector.y, to.y, _pageLerpTime), Mathf.SmoothStep(vector.z, to.z, _pageLerpTime)) - _dragOffset;
			gameObject.transform.localPosition = vector2;
		}
		// Adding 0.075 per frame reaches 1 after 14 frames, which ends IsScrollActive.
		_pageLerpTime = Mathf.Clamp(_pageLerpTime + 0.075f, 0f, 1f);
	}

	private void leftArrow_onTaped(Control sender, int id, int status)
	{
		// Taps during a slide are ignored; adding PageIndexMax before the modulo makes index 0
		// wrap to 5 instead of -1.
		if (!IsScrollActive)
		{
			_pageIndex = (_pageIndex + -1 + PageIndexMax) % PageIndexMax;
			_pageLerpTime = 0f;
			_pageMoveType = -1;
			_pageBeginSlideOffset = Vector3.zero;
			Debug.Log("PageIndex : " + _pageIndex);
		}
	}

	private void rightArrow_onTaped(Control sender, int id, int status)
	{
		if (!IsScrollActive)
		{
			_pageIndex = (_pageIndex + 1) % PageIndexMax;
			_pageLerpTime = 0f;
			_pageMoveType = 1;
			_pageBeginSlideOffset = Vector3.zero;
			Debug.Log("PageIndex : " + _pageIndex);
		}
	}

	private void PartyPanelPressed(Control sender, Vector2 pos, Vector2 dif)
	{
		_dragPosition = new Vector3(pos.x, pos.y, 0f);
	}

	private void PartyPanelMoved(Control sender, Vector2 pos, Vector2 dif)
	{
		// The offset is start minus current, so dragging left gives a positive x that moves the
		// panels left; y is zeroed to keep the carousel horizontal.
		_dragOffset = _dragPosition - new Vector3(pos.x, pos.y, 0f);
		_dragOffset.y = 0f;
	}

	private void PartyPanelReleased(Control sender, Vector2 pos, Vector2 dif)
	{
		// A 30-unit leftward drag gives 0.375 > 0.2 and advances the page, while 10 units gives
		// 0.125 and the panels slide back. Releases are not blocked by IsScrollActive.
		float dragPanels = _dragOffset.x / PartyPanelWidth;
		int pageMoveType = 0;
		if (dragPanels > NewPageDragRange)
		{
			pageMoveType = 1;
		}
		else if (dragPanels < -NewPageDragRange)
		{
			pageMoveType = -1;
		}
		_pageBeginSlideOffset = _dragOffset;
		// Keeps the part within one panel width, with the sign kept by C# %, so -100 % 80 is -20.
		// After a 30-unit advance the start is new target + margin − 30, the position at release.
		_pageBeginSlideOffset.x = _pageBeginSlideOffset.x % PartyPanelWidth;
		if (pageMoveType < 0)
		{
			_pageIndex = (_pageIndex + -1 + PageIndexMax) % PageIndexMax;
			_pageMoveType = -1;
		}
		else if (pageMoveType > 0)
		{
			_pageIndex = (_pageIndex + 1) % PageIndexMax;
			_pageMoveType = 1;
		}
		else
		{
			_pageMoveType = 0;
		}
		_pageLerpTime = 0f;
		_dragPosition = Vector3.zero;
		_dragOffset = Vector3.zero;
	}

	private void initGameMultiResult()
	{
		// The phase moves to wait before the request so later frames do not send it again; the
		// callback alone sets the next phase.
		m_phase = PHASE.initHostSetting_wait;
		pot.UsrData.gameMulti(pot.UsrData.GameRequest, delegate(int sv_status, object result, object usr_data)
		{
			// On a status other than 1 an error dialog is shown and the phase returns to stay.
			if (sv_status == 1)
			{
				pot.UsrGameSettings usrGameSettings = result as pot.UsrGameSettings;
				Debug.Log(string.Format("{0}:{1}:{2}\n{3}:{4}:{5}\n{6}", pot.UsrData.GameRequest.RoomCondition, pot.UsrData.GameRequest.RoomPin, pot.UsrData.GameRequest.RoomRank, usrGameSettings.GameID, usrGameSettings.MapID, pot.Env.PlayerID, pot.Env.networkVersionString));
				m_phase = PHASE.initPhotonPlayer;
			}
			else
			{
				ShowErrorDialog();
				m_phase = PHASE.stay;
			}
		});
	}

	private void CreateMultiBattleRoom(pot.UsrGameRequest gameRequest, pot.UsrGameSettings gameSettings)
	{
		m_phase = PHASE.initHostCreateRoom_wait;
		pot.UsrData.CreateMultiRoom(gameSettings.GameID, gameRequest.RoomPin, gameRequest.RoomRank, gameRequest.RoomCondition, gameRequest.DeckID, delegate(int sv_status, object result, object usr_data)
		{
			Debug.Log("UsrData.CreateMultiRoom sv_status: " + sv_status);
			// On a status other than 1 an error dialog is shown and the phase returns to stay.
			if (sv_status == 1)
			{
				Dictionary<string, object> dictionary = result as Dictionary<string, object>;
				// The cast unboxes, so room_id must be stored as a long for this line to succeed.
				m_roomID = (long)dictionary["room_id"];
				Debug.Log("RoomID: " + m_roomID);
				m_phase = PHASE.initPhotonCreateRoom;
			}
			else
			{
				ShowErrorDialog();
				m_phase = PHASE.stay;
			}
		});
	}

	private void CreateRoom(pot.UsrGameRequest gameRequest, pot.UsrGameSettings gameSettings)
	{
		pot.UsrMultiPlayerInfo usrMultiPlayerInfo = new pot.UsrMultiPlayerInfo();
		Debug.Log(usrMultiPlayerInfo.toJson());
		// Room properties copy the request's room condition, pin and rank, the game and map ids,
		// this player's id and name, the session id and the serialized player info.
		Hashtable initProperties = new Hashtable
		{
			{
				"RoomCondition",
				gameRequest.RoomCondition
			},
			{
				"RoomPin",
				gameRequest.RoomPin
			},
			{
				"RoomRank",
				gameRequest.RoomRank
			},
			{
				"GameID",
				gameSettings.GameID
			},
			{
				"MapID",
				gameSettings.MapID
			},
			{
				"PlayerID",
				pot.UsrData.Status.PlayerID
			},
			{
				"PlayerName",
				pot.UsrData.Status.PlayerName
			},
			{
				"CheckID",
				pot.Env.SessionID
			},
			{
				"PlayerInfo",
				usrMultiPlayerInfo.Json
			}
		};
		PhotonService.CreateRoom(initProperties, m_roomID.ToString(), 4);
	}

	private void PhotonPlayerInitialize()
	{
		pot.UsrMultiPlayerInfo usrMultiPlayerInfo = new pot.UsrMultiPlayerInfo();
		Debug.Log(usrMultiPlayerInfo.toJson());
		Debug.Log(pot.Env.networkVersionString);
		string appVersion = pot.Env.networkVersionString;
		string userid = pot.UsrData.Status.PlayerID.ToString();
		Hashtable userProperties = new Hashtable
		{
			{
				"PlayerID",
				pot.UsrData.Status.PlayerID
			},
			{
				"PlayerName",
				pot.UsrData.Status.PlayerName
			},
			{
				"CheckID",
				pot.Env.SessionID
			},
			{
				"PlayerInfo",
				usrMultiPlayerInfo.Json
			}
		};
		// The flags are cleared before the handlers are subscribed and the connect starts, so the
		// wait phase reacts only to this attempt; each handler removes itself on its first call.
		b_connectToPhoton = false;
		b_connectToLobby = false;
		PhotonService.Instance.ConnectedToPhoton += connectToPhoton;
		PhotonService.Instance.JoinedLobby += joinedLobby;
		PhotonService.ConnectUsingSettings(appVersion, userid, userProperties);
		m_phase = PHASE.initPhotonPlayer_wait;
	}

	private void connectToPhoton()
	{
		PhotonService.Instance.ConnectedToPhoton -= connectToPhoton;
		b_connectToPhoton = true;
	}

	private void joinedLobby()
	{
		PhotonService.Instance.JoinedLobby -= joinedLobby;
		b_connectToLobby = true;
	}

	/// <summary>
	/// Unity calls this on suspend and resume; Photon is disconnected only on suspend.
	/// </summary>
	private void OnApplicationPause(bool suspend)
	{
		if (suspend)
		{
			PhotonService.Disconnect();
		}
	}
}
