/*
 * Shop tab of the top screen that only supplies its id-to-scene table, where ids 4 and 5 map to
 * empty strings. onStart leaves all the work to the base.
 */
using UnityEngine;
using System.Collections.Generic;

public class TopMenuShop : TopMenuScene {

	private Dictionary<int, string> m_scenelist = new Dictionary<int, string>() {
		{1, "ui_shop_purchase_2"},
		{2, "ui_box_extension"},
		{3, "ui_stamina_recovery"},
		{4, ""},
		{5, ""},
	};

	protected override Dictionary<int, string> scenelist { get { return m_scenelist; } }

	protected override void onStart() {
		base.onStart();
	}
}
