// Stand-in for Photon PUN classic (Exit Games' Unity networking over the Photon cloud). The cloud is a
// game server and is not rebuilt: this is a plain in-process stand-in. The rooms live in this process and
// the local player is its only client: connect, lobby, create/join/leave a room, room and player custom
// properties, RPCs and serialized views all run here. Answers come as PUN's callbacks, called by name
// (OnJoinedLobby, OnJoinedRoom, ...) on the behaviours of the objects that hold a PhotonView, from the
// views' Update: the frame after the request, as from a server.
// The game declares PUN's enums itself (ExitGames/Client/GUI/PhotonEnums.cs); this assembly cannot name
// the game's types, so it does not use them (see PhotonConnectionState).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace ExitGames.Client.Photon
{
	public class Hashtable : Dictionary<object, object>
	{
	}
}

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
	}
}

/// <summary>Why a connection was lost or refused. The in-process stand-in never loses one.</summary>
public enum DisconnectCause
{
}

public enum PhotonTargets
{
	All,
}

/// <summary>Marks the methods that PhotonView.RPC may call.</summary>
[AttributeUsage(AttributeTargets.Method)]
public sealed class PunRPC : Attribute
{
}

public class PhotonMessageInfo
{
}

/// <summary>
/// The game declares PUN's ConnectionState enum itself, so the state is kept as that enum's number and
/// compares equal to an enum value with the same number (PhotonNetwork.connectionState == ConnectionState.Connected).
/// </summary>
public struct PhotonConnectionState
{
	internal const int Disconnected = 0, Connecting = 1, Connected = 2;
	readonly int value;

	internal PhotonConnectionState(int value) { this.value = value; }

	public static bool operator ==(PhotonConnectionState a, Enum b) { return (object)b != null && a.value == Convert.ToInt32(b); }
	public static bool operator !=(PhotonConnectionState a, Enum b) { return !(a == b); }
	public override bool Equals(object obj) { return obj is Enum e ? this == e : obj is PhotonConnectionState s && s.value == value; }
	public override int GetHashCode() { return value; }
	public override string ToString() { return value.ToString(); }
}

public class PhotonStream
{
	readonly List<object> data = new List<object>();
	int readPos;

	internal PhotonStream(bool writing) { isWriting = writing; }

	public bool isWriting { get; private set; }

	public void SendNext(object obj)
	{
		data.Add(obj);
	}

	public object ReceiveNext()
	{
		if (readPos >= data.Count)
		{
			Debug.LogError("PhotonStream.ReceiveNext: nothing more was sent");
			return null;
		}
		return data[readPos++];
	}
}

public class PhotonPlayer
{
	internal Room room;

	public int ID { get; internal set; } = -1;
	public string name { get; set; } = "";
	public ExitGames.Client.Photon.Hashtable customProperties { get; internal set; } = new ExitGames.Client.Photon.Hashtable();
	public bool isMasterClient { get { return room != null && room.master == this; } }

	public override string ToString() { return "#" + ID + " '" + name + "'"; }
}

public class RoomInfo
{
	public string name { get; internal set; }
	public ExitGames.Client.Photon.Hashtable customProperties { get; internal set; } = new ExitGames.Client.Photon.Hashtable();
}

public class Room : RoomInfo
{
	internal readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
	internal PhotonPlayer master;
	internal int lastActorId;
	internal bool visible;
	internal byte maxPlayers;
	internal string[] propertiesForLobby;

	public bool open { get; set; }
}

public class RoomOptions
{
	public bool isVisible = true;
	public bool isOpen = true;
	public byte maxPlayers;
	public ExitGames.Client.Photon.Hashtable customRoomProperties;
	public string[] customRoomPropertiesForLobby;
}

public class TypedLobby
{
	public static readonly TypedLobby Default = new TypedLobby();
}

public class PhotonView : UnityEngine.MonoBehaviour
{
	internal static readonly List<PhotonView> live = new List<PhotonView>();

	void Awake()
	{
		live.Add(this);
	}

	void OnDestroy()
	{
		live.Remove(this);
	}

	void Update()
	{
		PhotonNetwork.Pump();
	}

	/// <summary>PhotonTargets.All: the room's players run the method; here that is the local player, at once.</summary>
	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		if (!PhotonNetwork.inRoom)
		{
			Debug.LogError("PhotonView.RPC " + methodName + ": not in a room");
			return;
		}
		if (PhotonNetwork.Call(new[] { gameObject }, methodName, parameters ?? new object[] { null }, typeof(PunRPC), false) == 0)
		{
			Debug.LogError("PhotonView.RPC: no [PunRPC] method " + methodName + " takes these arguments");
		}
	}
}

public static class PhotonNetwork
{
	const float SerializeInterval = 0.1f;
	static readonly List<Room> rooms = new List<Room>();
	static readonly Queue<Action> answers = new Queue<Action>();
	static int state = PhotonConnectionState.Disconnected;
	static float nextSerialize;

	public static PhotonPlayer player { get; } = new PhotonPlayer();
	public static Room room { get; private set; }
	public static string playerName { get { return player.name; } set { player.name = value; } }
	public static PhotonPlayer[] playerList { get { return room != null ? room.players.ToArray() : new PhotonPlayer[0]; } }
	public static bool isMasterClient { get { return player.isMasterClient; } }
	public static bool inRoom { get { return room != null; } }
	public static bool connected { get { return state == PhotonConnectionState.Connected; } }
	public static PhotonConnectionState connectionState { get { return new PhotonConnectionState(state); } }

	public static string connectionStateDetailed
	{
		get
		{
			if (state == PhotonConnectionState.Connected)
			{
				return room != null ? "Joined" : "JoinedLobby";
			}
			return state == PhotonConnectionState.Connecting ? "Connecting" : "Disconnected";
		}
	}

	/// <summary>Connects, then joins the lobby by itself.</summary>
	public static bool ConnectUsingSettings(string gameVersion)
	{
		if (state != PhotonConnectionState.Disconnected)
		{
			Debug.LogError("PhotonNetwork.ConnectUsingSettings: already connected");
			return false;
		}
		state = PhotonConnectionState.Connecting;
		answers.Enqueue(() =>
		{
			state = PhotonConnectionState.Connected;
			Callback("OnConnectedToPhoton");
			JoinedLobby();
		});
		return true;
	}

	/// <summary>Leaves the room, drops the answers still to come and closes the connection at once.</summary>
	public static void Disconnect()
	{
		if (state == PhotonConnectionState.Disconnected)
		{
			return;
		}
		answers.Clear();
		bool wasInRoom = room != null;
		Leave();
		state = PhotonConnectionState.Disconnected;
		answers.Enqueue(() =>
		{
			if (wasInRoom)
			{
				Callback("OnLeftRoom");
			}
			Callback("OnDisconnectedFromPhoton");
		});
	}

	/// <summary>Properties with a null value are removed. In a room the change is announced.</summary>
	public static void SetPlayerCustomProperties(ExitGames.Client.Photon.Hashtable customProperties)
	{
		if (customProperties != player.customProperties)
		{
			foreach (var pair in customProperties)
			{
				if (pair.Value == null)
				{
					player.customProperties.Remove(pair.Key);
				}
				else
				{
					player.customProperties[pair.Key] = pair.Value;
				}
			}
		}
		if (room != null)
		{
			var changed = new ExitGames.Client.Photon.Hashtable();
			foreach (var pair in customProperties)
			{
				changed[pair.Key] = pair.Value;
			}
			answers.Enqueue(() => Callback("OnPhotonPlayerPropertiesChanged", new object[] { player, changed }));
		}
	}

	public static bool CreateRoom(string roomName)
	{
		return CreateRoom(roomName, null, null);
	}

	/// <summary>A null name gets a new unique one. A name in use fails with OnPhotonCreateRoomFailed.</summary>
	public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
	{
		if (!InLobby("CreateRoom"))
		{
			return false;
		}
		var options = roomOptions ?? new RoomOptions();
		answers.Enqueue(() =>
		{
			string name = roomName ?? Guid.NewGuid().ToString();
			if (rooms.Any(r => r.name == name))
			{
				Callback("OnPhotonCreateRoomFailed", (object)new object[] { "A room named " + name + " exists already" });
				return;
			}
			var created = new Room
			{
				name = name,
				open = options.isOpen,
				visible = options.isVisible,
				maxPlayers = options.maxPlayers,
				propertiesForLobby = options.customRoomPropertiesForLobby ?? new string[0],
			};
			if (options.customRoomProperties != null)
			{
				foreach (var pair in options.customRoomProperties)
				{
					created.customProperties[pair.Key] = pair.Value;
				}
			}
			rooms.Add(created);
			Enter(created);
			Callback("OnCreatedRoom");
			Callback("OnJoinedRoom");
		});
		return true;
	}

	/// <summary>A room that does not exist here, is closed or is full fails with OnPhotonJoinRoomFailed.</summary>
	public static bool JoinRoom(string roomName)
	{
		if (!InLobby("JoinRoom"))
		{
			return false;
		}
		answers.Enqueue(() =>
		{
			Room found = rooms.FirstOrDefault(r => r.name == roomName);
			if (found == null || !CanEnter(found))
			{
				// As PUN answers: the error code (GameDoesNotExist 32758, GameClosed 32764, GameFull 32765) and its message.
				// A room another process made is not held here: it is answered as a room that is gone.
				Callback("OnPhotonJoinRoomFailed", (object)(found == null ? new object[] { (short)32758, "Game does not exist" }
					: !found.open ? new object[] { (short)32764, "Game closed" } : new object[] { (short)32765, "Game full" }));
				return;
			}
			Enter(found);
			Callback("OnJoinedRoom");
		});
		return true;
	}

	/// <summary>Joins any visible room that can be entered, else fails with OnPhotonRandomJoinFailed.</summary>
	public static bool JoinRandomRoom()
	{
		if (!InLobby("JoinRandomRoom"))
		{
			return false;
		}
		answers.Enqueue(() =>
		{
			Room found = rooms.FirstOrDefault(r => r.visible && CanEnter(r));
			if (found == null)
			{
				Callback("OnPhotonRandomJoinFailed", (object)new object[] { "No open room" });
				return;
			}
			Enter(found);
			Callback("OnJoinedRoom");
		});
		return true;
	}

	/// <summary>Back in the lobby afterwards. The last player out closes the room.</summary>
	public static bool LeaveRoom()
	{
		if (room == null)
		{
			Debug.LogError("PhotonNetwork.LeaveRoom: not in a room");
			return false;
		}
		Leave();
		answers.Enqueue(() =>
		{
			Callback("OnLeftRoom");
			JoinedLobby();
		});
		return true;
	}

	/// <summary>The lobby's list: visible rooms, with the properties they list for the lobby.</summary>
	public static RoomInfo[] GetRoomList()
	{
		return rooms.Where(r => r.visible).Select(r =>
		{
			var info = new RoomInfo { name = r.name };
			foreach (string key in r.propertiesForLobby)
			{
				if (r.customProperties.ContainsKey(key))
				{
					info.customProperties[key] = r.customProperties[key];
				}
			}
			return info;
		}).ToArray();
	}

	static bool InLobby(string operation)
	{
		if (state != PhotonConnectionState.Connected || room != null)
		{
			Debug.LogError("PhotonNetwork." + operation + ": not connected to the lobby");
			return false;
		}
		return true;
	}

	static bool CanEnter(Room r)
	{
		return r.open && (r.maxPlayers == 0 || r.players.Count < r.maxPlayers);
	}

	static void JoinedLobby()
	{
		Callback("OnJoinedLobby");
		Callback("OnReceivedRoomListUpdate");
	}

	static void Enter(Room r)
	{
		player.ID = ++r.lastActorId;
		player.room = r;
		r.players.Add(player);
		if (r.master == null)
		{
			r.master = player;
		}
		room = r;
		nextSerialize = 0f;
	}

	static void Leave()
	{
		if (room == null)
		{
			return;
		}
		room.players.Remove(player);
		if (room.master == player)
		{
			room.master = room.players.FirstOrDefault();
		}
		if (room.players.Count == 0)
		{
			rooms.Remove(room);
		}
		player.room = null;
		player.ID = -1;
		room = null;
	}

	/// <summary>
	/// Runs once a frame from the views: delivers the answers that were waiting when the frame began, and in a
	/// room serializes the observed views (the components of a view's object with OnPhotonSerializeView) ten
	/// times a second. What they write goes to the other clients in the room; this process has none.
	/// </summary>
	internal static void Pump()
	{
		for (int n = answers.Count; n > 0 && answers.Count > 0; n--)
		{
			answers.Dequeue()();
		}
		if (room != null && Time.time >= nextSerialize)
		{
			nextSerialize = Time.time + SerializeInterval;
			foreach (var view in LiveViews())
			{
				Call(new[] { view.gameObject }, "OnPhotonSerializeView", new object[] { new PhotonStream(true), new PhotonMessageInfo() }, null, false);
			}
		}
	}

	static List<PhotonView> LiveViews()
	{
		PhotonView.live.RemoveAll(v => v == null);
		return PhotonView.live.Where(v => v.enabled && v.gameObject.activeInHierarchy).ToList();
	}

	/// <summary>Calls a PUN callback on every behaviour of the objects holding a live PhotonView.</summary>
	static void Callback(string name, params object[] args)
	{
		Call(LiveViews().Select(v => v.gameObject).Distinct().ToArray(), name, args, null, true);
	}

	/// <summary>
	/// Calls the methods of that name, private ones included, on the enabled behaviours of the objects:
	/// those that take these arguments and, when withoutArguments, those that take none (as Unity's
	/// messages). With a marker, only methods that carry it. Returns how many were called.
	/// </summary>
	internal static int Call(GameObject[] objects, string name, object[] args, Type marker, bool withoutArguments)
	{
		int called = 0;
		foreach (var obj in objects)
		{
			foreach (var behaviour in obj.GetComponentsInChildren<UnityEngine.MonoBehaviour>())
			{
				if (behaviour.gameObject != obj || !behaviour.enabled)
				{
					continue;
				}
				for (Type t = behaviour.GetType(); t != null && t != typeof(UnityEngine.MonoBehaviour); t = t.BaseType)
				{
					foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name != name || m.GetBaseDefinition().DeclaringType != t || (marker != null && !m.IsDefined(marker, true)))
						{
							continue;
						}
						var ps = m.GetParameters();
						bool none = ps.Length == 0 && withoutArguments;
						if (!none && !Takes(ps, args))
						{
							continue;
						}
						try
						{
							m.Invoke(behaviour, none ? null : args);
						}
						catch (TargetInvocationException ex)
						{
							Debug.LogError(ex.InnerException);
						}
						called++;
					}
				}
			}
		}
		return called;
	}

	static bool Takes(ParameterInfo[] ps, object[] args)
	{
		if (ps.Length != args.Length)
		{
			return false;
		}
		for (int i = 0; i < ps.Length; i++)
		{
			if (args[i] == null ? ps[i].ParameterType.IsValueType : !ps[i].ParameterType.IsInstanceOfType(args[i]))
			{
				return false;
			}
		}
		return true;
	}
}
