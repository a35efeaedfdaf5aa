/*
 * Sets one deck-slot sprite from a unit's card art, falling back to a placeholder sprite, or to no
 * sprite at all, when the slot is empty.
 */
using UnityEngine;

public class MultipleCard : MonoBehaviour
{
	[SerializeField]
	SpriteRenderer card;
	[SerializeField]
	Sprite notSelectedSprite;

	public void init (pot.UsrUnitData unit)
	{
		if (unit != null) {
			card.sprite = RuntimeData.GetCardSprite (unit.MstUnitData.Id).Sprite;
		} else if (notSelectedSprite != null) {
			card.gameObject.GetComponent<SpriteRenderer>().sprite = notSelectedSprite;
		} else {
			card.gameObject.GetComponent<SpriteRenderer>().sprite = null;
		}

	}

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
