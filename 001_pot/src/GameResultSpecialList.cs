/*
 * Shows one result-screen entry for a unit with a bonus multiplier: init builds a card from the
 * prefab, places it at the origin of the card parent, then writes the multiplier label and
 * activates the object.
 */
using UnityEngine;

public class GameResultSpecialList : MonoBehaviour
{

	[SerializeField]
	private GameObject card_prefab_object;
	[SerializeField]
	private Transform card_parent;
	[SerializeField]
	private TextMesh special_magni;

	private CardPrefab card_prefab;

	public CardPrefab cardPrefab {
		get { return this.card_prefab; }
		set { this.card_prefab = value; }
	}

	public void init (pot.UsrUnitData unit, float magni)
	{
		card_prefab = CardPrefab.show (card_prefab_object, unit, false);
		card_prefab.transform.parent = this.card_parent;
		card_prefab.transform.localPosition = Vector3.zero;
		// Layer unification runs after reparenting so every child of the card takes this entry's
		// layer.
		GameObjectCommon.ChildLayerUnifyAll(card_prefab.gameObject, this.gameObject.layer);
		card_prefab.Init (unit, true);
		card_prefab.ColliderHit = false;
		card_prefab.gameObject.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);

		special_magni.text = string.Format ("特効{0}倍！", magni);
		this.gameObject.SetActive(true);
	}
}
