/*
 * Shows a doll's attack-type icon, drawn from one of several sprite sets chosen by icon variation.
 * The attack type goes through a fixed table to an icon index, which is clamped into the chosen
 * set's range. The label can also be tinted or faded.
 */
using UnityEngine;


public class DollTypeLabel : MonoBehaviour {

		/// <summary>
		/// The icon variation picks the sprite set. Its value minus one is the index into
		/// spriteSets.
		/// </summary>
		public enum IconVariation
		{
			none = 0,
			bronze,
			siver,
			gold,
		}
		/// <summary>
		/// Values are sprite indices within one ResLevelSet, with none at 0.
		/// </summary>
		public enum IconKind
		{
			none = 0,
			recovery,
			magic,
			bow,
			shield,
			sword,
			dragon,
			enemy,
		}

		[SerializeField] private IconVariation disposition = IconVariation.bronze;

		[SerializeField] private ResLevelSet[] spriteSets = null;
		[SerializeField] private Transform left = null;
		[SerializeField] private SpriteRenderer text = null;
		[SerializeField] private int value = 0;

		private ResLevelSet res;


		public void textTransparency(float a) {
			if(text == null) {
				return;
			}
        	text.color = new Color(text.color.r, text.color.g, text.color.b, a);
    	}
    	public void textColor(Color color) {
			if(text == null) {
				return;
			}
        	text.color = new Color(color.r, color.g, color.b, text.color.a);
    	}
		public void setValue(IconVariation disposition, pot.DollAttackType attack_type) {
				this.disposition = disposition;
				value = DollAttackTypeSpriteNumber(attack_type);
				// bronze (1) uses set 0, siver set 1 and gold set 2.
				res = spriteSets[(int)disposition - 1];
				if(value < 0) {
					value = 0;
				}
				// Clamping keeps the index valid for short sets. Example: hunter maps to bow (3),
				// and in a set of three sprites it is clamped to 2.
				if(value >= res.spriteNumbers.Length) {
					value = res.spriteNumbers.Length - 1;
				}
				text.sprite = res.spriteNumbers[value];
		}

		/// <summary>
		/// Any attack type not listed falls to none (0), which the caller then draws as sprite 0.
		/// </summary>
		public static int DollAttackTypeSpriteNumber(pot.DollAttackType attack_type) {
			switch(attack_type) {
			case pot.DollAttackType.fighter:			/**< 格闘家	*/
				return (int)IconKind.sword;
			case pot.DollAttackType.rider:			/**< 騎兵	*/
				return (int)IconKind.dragon;
			case pot.DollAttackType.magic_knight:			/**< 魔法戦士	*/
				return (int)IconKind.shield;
			case pot.DollAttackType.wizard:			/**< 魔術師	*/
				return (int)IconKind.magic;
			case pot.DollAttackType.hunter:			/**< ハンター	*/
				return (int)IconKind.bow;
			case pot.DollAttackType.healer:			/**< 僧侶	*/
				return (int)IconKind.recovery;
			default:
				return (int)IconKind.none;
			}
		}

}
