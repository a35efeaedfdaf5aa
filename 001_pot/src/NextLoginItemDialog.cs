using UnityEngine;
using pot;

/// <summary>
/// Shows tomorrow's login bonus as one LoginBonusCard. isAnimeEnd is true once the opening has
/// finished.
/// </summary>
public class NextLoginItemDialog : CommonDialog {

	[SerializeField] private GameObject cardPrefab;
	[SerializeField] private Transform card_parent;

	public bool isAnimeEnd {
		get { return isStay; }
	}

	public static NextLoginItemDialog show( GameObject prefab, UsrLoginBonusItem item ) {
		GameObject obj = Instantiate( prefab ) as GameObject;
		NextLoginItemDialog dlg = obj.GetComponent<NextLoginItemDialog>();

		LoginBonusCard card = LoginBonusCard.show( dlg.cardPrefab, item, item.Day );
		card.transform.parent = dlg.card_parent;
		card.transform.localPosition = Vector3.zero;

		return dlg;
	}
}
