/*
 * Shows the other players' hands in a multi-player battle through a serialized list of ControlCard
 * slots, one per deck in order. Init fills the slots from the decks and deactivates unused ones.
 * After that, doll and update calls fan out to each visible slot, and only the turn player's hand
 * is moved into view.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class MainOtherHandCard : MonoBehaviour {
	
	[SerializeField] private List<ControlCard>			hand_cards = new List<ControlCard>();

	public void DollUsedActive(BaseCharaPrefab bcp)
	{
		foreach(ControlCard hand_card in hand_cards )
		{
			if (hand_card == null || hand_card.isHideMode)
			{
				continue;
			}
			hand_card.DollUsed_onActive(bcp);
		}
	}

	public void DollUsedDelete(BaseCharaPrefab bcp)
	{
		foreach(ControlCard hand_card in hand_cards )
		{
			if (hand_card == null || hand_card.isHideMode)
			{
				continue;
			}
			hand_card.DollUsed_onDelete(bcp);
		}
	}

	public void Init(List<MultiBattleDeck> decks)
	{
		// Slot i gets deck i and player number i. Once the decks run out, the loop stops and the
		// loop below disables the rest. For example, with 4 slots and 2 decks, slots 0 and 1 are
		// set up and slots 2 and 3 are deactivated.
		int count = 0;

		foreach (var hand in hand_cards)
		{
			if (decks.Count > count)
			{
				hand.Init( decks[count].Units, count );
				hand.SetOtherMode();
				hand.PlayerNumberActive();
			}
			else
			{
				break;
			}
			count++;
		}
		
		for (int i = count; i < hand_cards.Count; i++)
        {
			hand_cards[i].gameObject.SetActive(false);
        }
	}

	public void doUpdate()
	{
		foreach(ControlCard hand_card in hand_cards )
		{
			if (hand_card == null || hand_card.isHideMode)
			{
				continue;
			}
			hand_card.Card_doUpdate();
		}
	}

	/// <summary>
	/// ターンプレイヤーの手札を見せる
	/// </summary>
	/// <param name="number">対象Player(playerNumber)</param>
	public void TurnPlayerHandShow(int number)
	{
		// An index past the list leaves every hand where it is.
		if(hand_cards.Count <= number)
		{
			return;
		}

		AllHandHide();
		HandShow(hand_cards[number]);
	}

	public void AllHandHide()
	{
		foreach (ControlCard hand_card in hand_cards)
		{
			if(hand_card == null || hand_card.isHideMode)
			{
				continue;
			}

			HandHide(hand_card);
		}
	}

	private void HandShow(ControlCard hand)
	{
		if (hand == null)
		{
			return;
		}

		hand.ParentOrigin.localPosition = new Vector3(-32.5f, -19.8f, 0f);
	}

	private void HandHide(ControlCard hand)
	{
		if (hand == null)
		{
			return;
		}

		// Hiding moves the hand far down instead of deactivating it, so it still takes part in
		// updates.
		hand.ParentOrigin.localPosition = new Vector3(0f, -999f, 0f);
	}

}
