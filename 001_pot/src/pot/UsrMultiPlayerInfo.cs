using System.Collections.Generic;
using System.Text;

namespace pot
{
	/// <summary>
	/// マルチプレイヤー情報: a member of a co-op room with the party taken into battle. Made for
	/// oneself from the status and the multi party, or from a room member's server data. Goes
	/// between players as the Photon property "PlayerInfo" (Json).
	/// </summary>
	public class UsrMultiPlayerInfo
	{
		private long player_id = 0;
		private string player_name = string.Empty;
		private int rank = 0;
		private UsrDeckData party;

		/// <summary>自分の情報</summary>
		public UsrMultiPlayerInfo()
		{
			player_id = UsrData.Status.PlayerID;
			player_name = UsrData.Status.PlayerName;
			rank = UsrData.Status.Rank;
			party = UsrData.Deck[UsrData.Status.MultiParty];
			if (party == null) { party = new UsrDeckData(UsrData.Status.MultiParty); }
		}

		/// <summary>ルームメンバーの情報 (multi/roomdata)</summary>
		public UsrMultiPlayerInfo(MultiPlayerData data)
		{
			player_id = data.PlayerID;
			player_name = data.Name;
			rank = data.Rank;
			party = new UsrDeckData(0);
			for (int i = 0; i < data.Party.Length && i < UsrDeckData.UNIT_MAX; i++)
			{
				party.Units[i] = data.Party[i];
			}
		}

		public long PlayerID { get { return player_id; } }
		public string PlayerName { get { return player_name; } }
		public int Rank { get { return rank; } }
		public UsrDeckData Party { get { return party; } }
		public UsrUnitData[] Units { get { return party.Units; } }

		/// <summary>
		/// Keys as multi/list and multi/roomdata members: player_id, name, rank, party:[unit].
		/// </summary>
		public string toJson()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			sb.Append(JsonValue.encode("player_id", player_id)); sb.Append(",");
			sb.Append(JsonValue.encode("name", player_name)); sb.Append(",");
			sb.Append(JsonValue.encode("rank", rank)); sb.Append(",");
			sb.Append("\"party\":[");
			bool first = true;
			foreach (UsrUnitData unit in party.Units)
			{
				if (unit == null) { continue; }
				if (!first) { sb.Append(","); }
				sb.Append(unit.toJson());
				first = false;
			}
			sb.Append("]}");
			return sb.ToString();
		}

		public string Json { get { return toJson(); } }
	}
}
