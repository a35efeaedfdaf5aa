/*
 * Keeps a row of status icons above a unit in step with its stat effects.
 * SetUpdate_BattleStatusEffect rebuilds the kind list from the effects. doUpdate creates an icon
 * for each kind that has none and lays the row out centred, and doCleanup destroys icons whose
 * kind has left the list. Both of those only read kinds, so they show whatever list was set last.
 */
using UnityEngine;
using System.Collections.Generic;
using pot;

/// <summary>
/// ユニットの頭上に、掛かっているステータス効果のアイコンを並べる。効果の一覧は
/// BattleStatusEffectManager から SetUpdate_BattleStatusEffect で届く。
/// </summary>
public class BattleStatusIconManager : MonoBehaviour {
	/// <summary>
	/// Matches the signature of SetUpdate_BattleStatusEffect, so that method can be passed wherever
	/// this delegate is expected.
	/// </summary>
	public delegate void SetBattleStatusEffectList(List<BattleStatusEffect> list);

	[SerializeField]
	private GameObject iconPrefab;

	private const float ICON_SPACE = 0.5f;

	/// <summary>
	/// Replaced, not edited, on every update, so a list taken from Kinds earlier stays as it was.
	/// </summary>
	private List<BattleStatusIconKind> kinds = new List<BattleStatusIconKind>();
	private List<BattleStatusIcon> icons = new List<BattleStatusIcon>();

	public void Init() {
		kinds.Clear();
		foreach (BattleStatusIcon icon in icons) {
			if (icon != null) { Destroy(icon.gameObject); }
		}
		icons.Clear();
	}

	/// <summary>
	/// 表示する効果から、上昇・下降のアイコン種別を集める(種別の順で重複なし)
	/// </summary>
	public void SetUpdate_BattleStatusEffect(List<BattleStatusEffect> list) {
		List<BattleStatusIconKind> next = new List<BattleStatusIconKind>();
		foreach (BattleStatusEffect bse in list) {
			if (bse == null || !bse.isShowIcon) {
				continue;
			}
			add(next, bse.Attack, BattleStatusIconKind.attack_up, BattleStatusIconKind.attack_down);
			add(next, bse.Defence, BattleStatusIconKind.defence_up, BattleStatusIconKind.defence_down);
			add(next, bse.MagicDefence, BattleStatusIconKind.magic_defence_up, BattleStatusIconKind.magic_defence_down);
			add(next, bse.FiringRange, BattleStatusIconKind.range_up, BattleStatusIconKind.range_down);
			add(next, bse.AttackSpeed, BattleStatusIconKind.attack_speed_up, BattleStatusIconKind.attack_speed_down);
		}
		// Sorting by enum value fixes the left-to-right order whatever order the effects arrived
		// in.
		next.Sort();
		kinds = next;
	}

	/// <summary>
	/// A positive stat gives the up kind, a negative one the down kind, and zero gives nothing; a
	/// kind already listed by another effect is not added twice.
	/// </summary>
	private static void add(List<BattleStatusIconKind> list, float value, BattleStatusIconKind up, BattleStatusIconKind down) {
		BattleStatusIconKind kind = BattleStatusIconKind._none_;
		if (value > 0.0f) { kind = up; }
		else if (value < 0.0f) { kind = down; }
		if (kind != BattleStatusIconKind._none_ && !list.Contains(kind)) {
			list.Add(kind);
		}
	}

	public List<BattleStatusIconKind> Kinds {
		get { return kinds; }
	}

	/// <summary>
	/// 足りないアイコンを作り、並べ直す
	/// </summary>
	public void doUpdate() {
		foreach (BattleStatusIconKind kind in kinds) {
			if (icons.Exists(i => i != null && i.Kind == kind) || iconPrefab == null) {
				continue;
			}
			BattleStatusIcon icon = BattleStatusIcon.show(iconPrefab, kind);
			icon.transform.parent = this.transform;
			icons.Add(icon);
		}
		int n = 0;
		foreach (BattleStatusIconKind kind in kinds) {
			BattleStatusIcon icon = icons.Find(i => i != null && i.Kind == kind);
			if (icon == null) { continue; }
			// Centres the row on the manager: with three kinds n runs from 0 to 2 and the x
			// offsets are -0.5, 0 and 0.5.
			icon.transform.localPosition = new Vector3((n - (kinds.Count - 1) * 0.5f) * ICON_SPACE, 0.0f, 0.0f);
			n++;
		}
	}

	/// <summary>
	/// もう掛かっていない効果のアイコンを消す
	/// </summary>
	public void doCleanup() {
		// Entries whose object was already destroyed compare equal to null in Unity, so they are
		// dropped from the list too.
		List<BattleStatusIcon> remove = icons.FindAll(i => i == null || !kinds.Contains(i.Kind));
		foreach (BattleStatusIcon icon in remove) {
			if (icon != null) { Destroy(icon.gameObject); }
			icons.Remove(icon);
		}
	}
}
