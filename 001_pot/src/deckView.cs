/*
 * Builds a grid of card instances from the units of the first deck and tracks which card the
 * player tapped. setSelectCard then writes a unit into that card's slot in both the deck data and
 * the card. Nothing is selected until show has run and a card is tapped.
 */
using UnityEngine;
using System.Collections.Generic;


public class deckView : Control
{
	public GameObject	cardPrefab;
	public	Transform	itemBase;
	List<unitBoxCard>	items = new List<unitBoxCard>();
	unitBoxCard			selectedCard = null;

	public deckView()
	{}

	override public void	onStart()
	{
	}

	public void	show()
	{
		int		i = 0;
		Vector3	pos = new Vector3(-18f, -0, 0);

		foreach(pot.UsrUnitData d in pot.UsrData.Deck.Data[0].Units){
			GameObject	item = GameObject.Instantiate(cardPrefab) as GameObject;
			item.transform.parent = itemBase;
			item.transform.localPosition = pos;
			item.layer = 1;
			unitBoxCard	card = item.GetComponent<unitBoxCard>();
			// The card's index in items doubles as its slot index in the deck for setSelectCard.
			card.Id = items.Count;
			card.UnitData = d;
			card.onTapedEvent += card_onTaped;
			// Five cards per row sit at x -18, -9, 0, 9, 18; after the fifth, x resets and y drops
			// by 14.
			pos.x += 9;	i = (i + 1) % 5;
			if(i == 0){	pos.x = -18;	pos.y -= 14; }
			items.Add(card);
		}
	}

	public void setSelectCard(pot.UsrUnitData unit)
	{
		if(selectedCard != null){
			pot.UsrData.Deck.Data[0].setUnit(selectedCard.Id, unit);
			selectedCard.UnitData = unit;
		}
	}

	void	card_onTaped(Control sender, int id, int status)
	{
		selectedCard = null;
		foreach(unitBoxCard card in items){
			card.Selected = false;
		}
		sender.Selected = true;
		selectedCard = sender as unitBoxCard;
	}
}
