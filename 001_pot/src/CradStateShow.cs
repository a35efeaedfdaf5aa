/*
 * Pushes a card's doll type, level, cost and orb count into its child display widgets, and tints
 * or fades them all together. The four setters each skip a widget that is not assigned. The two
 * tint methods change every widget plus each sprite in the label list, one keeping its alpha and
 * the other changing only its alpha.
 */
using UnityEngine;
using System.Collections.Generic;


public class CradStateShow : MonoBehaviour {

		[SerializeField]
		private DollTypeLabel attackTypeValue = null;
		[SerializeField]
		private headerNum levelValue = null;
	    [SerializeField]
		private headerNum costValue = null;
		[SerializeField]
		private DpOrbManager dp_orb_manager = null;

		[SerializeField]
		private List<SpriteRenderer> label_list = new List<SpriteRenderer>();

	/// <summary>
	/// Only the icon variation and attack type reach the label; the attack type becomes a sprite
	/// index in DollTypeLabel.setValue.
	/// </summary>
	public void SetDollTypeValue(pot.CharaAttributeKind attribute, pot.DollAttackType type, DollTypeLabel.IconVariation icon_kind) {
		if(attackTypeValue == null) {
				return;
		}
			attackTypeValue.setValue(icon_kind, type);
	}
	public void SetLevelValue(int num) {
			if(levelValue == null) {
				return;
			}
			levelValue.setValue(num);
	}
	public void SetCostValue(int num) {
			if(costValue == null) {
				return;
			}
			costValue.setValue(num);
	}
	public void SetOrbValue(pot.CharaAttributeKind attribute, int num) {
			if(dp_orb_manager == null) {
				return;
			}
			// Passing the count to Init rebuilds the row of orbs from scratch rather than adding
			// to the current ones.
			dp_orb_manager.Init(attribute, num);
	}

	/// <summary>
	/// Calls every widget without a null check, so all four must be assigned before this is used.
	/// </summary>
	public void showTransparency(float a) {
		attackTypeValue.textTransparency(a);
		levelValue.numbersTransparency(a);
		costValue.numbersTransparency(a);
		dp_orb_manager.OrbTransparency(a);
		foreach(var text in label_list) {
			// Rebuilds the color from the current RGB so only the alpha changes.
			text.color = new Color(text.color.r, text.color.g, text.color.b, a);
		}
	}
	public void showColor(Color color) {
		attackTypeValue.textColor(color);
		levelValue.numbersColor(color);
		costValue.numbersColor(color);
		dp_orb_manager.OrbColor(color);
		foreach(var text in label_list) {
			// Keeps each sprite's own alpha, so a fade applied earlier survives a later tint.
			text.color = new Color(color.r, color.g, color.b, text.color.a);
		}
	}
}
