/*
 * Shows a rarity badge by picking a sprite from an array indexed by the rarity value.
 */
using UnityEngine;


public class DollRarityLabel : MonoBehaviour {

		[SerializeField]
		private Sprite[] spriteSets = null;
		[SerializeField]
		private Transform left = null;
		[SerializeField]
		private SpriteRenderer text = null;

		[SerializeField]
		private pot.RarityKind rarity_value = pot.RarityKind.N;

		public void setValue(pot.RarityKind rarity) {
				rarity_value = rarity;
				// Rarity N shows no badge at all.
				if(rarity == pot.RarityKind.N) {
					text.sprite = null;
					return;
				}
				// The array has no slot for value 0, so a rarity whose value is 1 uses element 0.
				// Any value that would give a negative index also clears the sprite.
				int res_num = (int)rarity - 1;
				if(res_num < 0) {
					text.sprite = null;
					return;
				}
				text.sprite = spriteSets[res_num];
		}

}
