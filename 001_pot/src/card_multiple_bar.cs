/*
 * Bar of five deck slots that keeps a unit list padded with nulls to five entries and pushes it
 * into the MultipleCard views after each change. Picking a card replaces the unit both in the
 * stored deck and in the local list, and the two buttons forward OK and reset taps to listeners.
 */
using UnityEngine;
using System.Collections.Generic;

public class card_multiple_bar : Control
{
	[SerializeField]
	MultipleCard[]	card;
	[SerializeField]
	Control[]	buttons;
	
	public cardSelectDialog.MultipleTapedEvent onMultipleTapedEvent;
	public cardSelectDialog.ResetTapedEvent	onResetTapedEvent;
	pot.UsrDeckData deck;
	
	public Control[] Buttons{
		get { return buttons; }
		set { buttons = value; }
	}
	
	List<pot.UsrUnitData> deck_unit_data = new List<pot.UsrUnitData> ();
	
	public List<pot.UsrUnitData> DeckUnitData {
		get {
			return deck_unit_data;
		}
		set {
			deck_unit_data = value;
			
			// Padding keeps update from indexing past the end; a list of 3 gains 2 nulls.
			for (int i=deck_unit_data.Count; i<5; i++) {
				deck_unit_data.Add (null);
			}
			update ();
		}
	}
	
	public void init (int deckNum)
	{
		// Units are appended to whatever the list already holds, and update only shows the first
		// five entries.
		deck = pot.UsrData.Deck.Data [deckNum];
		if(deck != null){
			foreach (pot.UsrUnitData u in pot.UsrData.Deck.Data[deckNum].Units) {
				deck_unit_data.Add (u);
			}
		}
		
		for (int i=deck_unit_data.Count; i<5; i++) {
			deck_unit_data.Add (null);
		}
		
		update ();
	}
	
	void update ()
	{
		for (int i=0; i<5; i++) {
			card [i].init (deck_unit_data [i]);
		}
	}

	#region CALLBACK

	void card_onTaped(Control sender, int id, int status)
	{
		
	}





	void card_onChange (Control sender, int deck_id, int index, long card_id)
	{





	}

	public void cardSelectDialog_CardEvent(long idCard, unitBoxCard objCard, int index)
	{
		deck.setUnit(index, pot.UsrData.GetUnit(idCard));
		deck_unit_data [index] = pot.UsrData.GetUnit(idCard);
		
		update ();
		
	}
	
	void card_onOkButton (Control sender, int id, int status)
	{
		if (onMultipleTapedEvent != null) {
			
			onMultipleTapedEvent.Invoke ();
		}
	}
	
	
	void card_onResetButton (Control sender, int id, int status)
	{
		if (onResetTapedEvent != null) {
			onResetTapedEvent.Invoke ();
		}
	}
	
	#endregion

	void Start ()
	{
		
		// Requires at least two buttons: index 0 is OK, index 1 is reset.
		buttons [0].onTapedEvent = card_onOkButton;
		buttons [1].onTapedEvent = card_onResetButton;
	}

}
