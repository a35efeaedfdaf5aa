/*
 * Declares value sets for network settings: regions, connection and server states, authentication,
 * join and matchmaking modes, lobbies, serialization and ownership options, log levels, receiver
 * groups and property targets. It also declares one interface with a single serialization callback
 * that takes a PhotonStream and a PhotonMessageInfo.
 */
using System;

/// <summary>
/// The numbers do not follow declaration order: au is 5 and none is 4, so a cast from int must use
/// these explicit values.
/// </summary>
public enum CloudRegionCode {
	eu = 0,
	us = 1,
	asia = 2,
	jp = 3,
	au = 5,
	none = 4,
}

/// <summary>
/// Each member is a separate bit, so regions combine with |; for example eu | jp is 1 | 8 = 9.
/// </summary>
[Flags]
public enum CloudRegionFlag {
	eu = 1,
	us = 2,
	asia = 4,
	jp = 8,
	au = 16,
}

public enum ConnectionState {
	Disconnected = 0,
	Connecting = 1,
	Connected = 2,
	Disconnecting = 3,
	InitializingApplication = 4,
}

public enum CustomAuthenticationType : byte {
	Custom = 0,
	Steam = 1,
	Facebook = 2,
	/// <summary>
	/// None takes 255, the top of the byte range, which keeps it apart from the low values.
	/// </summary>
	None = byte.MaxValue,
}

public interface IPunObservable {
	void OnPhotonSerializeView( PhotonStream stream, PhotonMessageInfo info );
}

internal enum JoinType {
	CreateGame = 0,
	JoinGame = 1,
	JoinRandomGame = 2,
	JoinOrCreateOnDemand = 3,
}

/// <summary>
/// No member has the value 1.
/// </summary>
public enum LobbyType : byte {
	Default = 0,
	SqlLobby = 2,
}

public enum MatchmakingMode : byte {
	FillRoom = 0,
	SerialMatching = 1,
	RandomMatching = 2,
}

public enum OnSerializeRigidBody {
	OnlyVelocity = 0,
	OnlyAngularVelocity = 1,
	All = 2,
}

public enum OnSerializeTransform {
	OnlyPosition = 0,
	OnlyRotation = 1,
	OnlyScale = 2,
	PositionAndRotation = 3,
	All = 4,
}

public enum OwnershipOption {
	Fixed = 0,
	Takeover = 1,
	Request = 2,
}

public enum PhotonLogLevel {
	ErrorsOnly = 0,
	Informational = 1,
	Full = 2,
}

public enum ServerConnection {
	MasterServer = 0,
	GameServer = 1,
	NameServer = 2,
}

public enum ViewSynchronization {
	Off = 0,
	ReliableDeltaCompressed = 1,
	Unreliable = 2,
	UnreliableOnChange = 3,
}

namespace ExitGames.Client.GUI {
	public enum GizmoType {
		WireSphere = 0,
		Sphere = 1,
		WireCube = 2,
		Cube = 3,
	}
}

namespace ExitGames.Client.Photon {
	/// <summary>
	/// GameAndActor equals Game | Actor (1 | 2 = 3), so a test for either bit succeeds on it.
	/// </summary>
	[Flags]
	public enum PropertyTypeFlag : byte {
		None = 0,
		Game = 1,
		Actor = 2,
		GameAndActor = 3,
	}

	public enum ReceiverGroup : byte {
		Others = 0,
		All = 1,
		MasterClient = 2,
	}
}
