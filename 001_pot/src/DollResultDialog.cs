/*
 * Built from a prefab in one static call: each button gets its eResult value as Id and passes taps
 * to the base dialog's onTapedEvent, and the ten text fields take the level and four ability
 * values of the two unit records. The caller then reads result, which casts the base _result into
 * this class's own enum.
 */
using UnityEngine;
using pot;

/// <summary>
/// Enhance / evolve result: each value before and after. OK repeats the enhance with this unit,
/// cancel does not.
/// </summary>
public class DollResultDialog : CommonDialog {

	/// <summary>
	/// Hides the base eResult. Values 1 and 2 are the Ids given to the buttons, the same numbers
	/// that result maps back from _result; 0 means neither.
	/// </summary>
	public new enum eResult {
		_none_ = 0,
		ok = 1,
		cansel = 2,
	}

	[SerializeField] private TextButton ok_button;
	[SerializeField] private TextButton cansel_button;

	[SerializeField] private TextMesh before_level;
	[SerializeField] private TextMesh after_level;
	[SerializeField] private TextMesh before_hp;
	[SerializeField] private TextMesh after_hp;
	[SerializeField] private TextMesh before_attack;
	[SerializeField] private TextMesh after_attack;
	[SerializeField] private TextMesh before_defence;
	[SerializeField] private TextMesh after_defence;
	[SerializeField] private TextMesh before_magic_defence;
	[SerializeField] private TextMesh after_magic_defence;

	public new eResult result {
		get { return (eResult)(int)_result; }
	}

	public static DollResultDialog show( GameObject prefab, UsrUnitData before, UsrUnitData after ) {
		GameObject obj = Instantiate( prefab ) as GameObject;
		DollResultDialog dlg = obj.GetComponent<DollResultDialog>();

		// Added with +=, so a handler the prefab's button already carries stays attached.
		dlg.ok_button.Id = (int)eResult.ok;
		dlg.ok_button.onTapedEvent += dlg.onTapedEvent;
		dlg.cansel_button.Id = (int)eResult.cansel;
		dlg.cansel_button.onTapedEvent += dlg.onTapedEvent;

		dlg.before_level.text = before.Level.ToString();
		dlg.after_level.text = after.Level.ToString();
		dlg.before_hp.text = before.Ability.Hp.ToString();
		dlg.after_hp.text = after.Ability.Hp.ToString();
		dlg.before_attack.text = before.Ability.Attack.ToString();
		dlg.after_attack.text = after.Ability.Attack.ToString();
		dlg.before_defence.text = before.Ability.Defence.ToString();
		dlg.after_defence.text = after.Ability.Defence.ToString();
		dlg.before_magic_defence.text = before.Ability.MagicDefence.ToString();
		dlg.after_magic_defence.text = after.Ability.MagicDefence.ToString();

		return dlg;
	}
}
