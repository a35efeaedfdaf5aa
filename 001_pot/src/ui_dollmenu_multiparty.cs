using UnityEngine;
using pot;

/// <summary>
/// 協力プレイ用パーティ編成画面
/// The party editor (DebugSetParty) over the co-op parties 7-12, the decks ui_multi_party_select shows (from index 6,
/// the editor's offset 6). The page shown is the co-op party (Status.MultiParty, multi_party_id); leaving sends it with
/// party/select and the edited decks with party/registry (kickServerData). A card opens ui_party_set for its slot.
/// </summary>
public class ui_dollmenu_multiparty : DebugSetParty
{
	protected override bool onInit()
	{
		deck_mode = eEditDeck.defece;
		// As ui_multi_top does: a co-op party below 7 is raised to the first one.
		if (UsrData.Status.MultiParty < 7)
		{
			UsrData.Status.MultiParty = 7;
		}
		return base.onInit();
	}

	protected override int SelectedParty
	{
		get { return UsrData.Status.MultiParty - 6; }
		set { UsrData.Status.MultiParty = value + 6; }
	}
}
