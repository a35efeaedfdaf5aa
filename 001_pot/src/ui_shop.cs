/*
 * Entry screen of the shop. onInit sets the shop telop text and BGM, then wires the age-info and
 * top-menu button arrays to this screen's handlers. A tap on any age-info button hides that panel
 * and shows the top menu. The top menu's button ids then pick the next screen.
 */
using UnityEngine;

public class ui_shop : ui_template
{
	[SerializeField]
	ui_shopAgeInfo ageInfo; // 年齢情報
	[SerializeField]
	ui_shopTopMenu topMenu; // トップメニュー

	override protected bool onInit()
	{
		root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.Shop).Sentence;
		SceneBase.BGM("09_Select");	// 　BGM09
		ageInfo.setTapedEvent(ageInfo_taped);	// ボタンが押された
		topMenu.setTapedEvent(topMenu_taped);	// ボタンが押された

		return base.onInit();
	}

	void ageInfo_taped( Control sender, int id, int status )
	{
		ageInfo.gameObject.SetActive(false);
		topMenu.gameObject.SetActive(true);
	}

	void topMenu_taped( Control sender, int id, int status )
	{
		// Id 1 opens the purchase screen as a menu over this one, 2 and 3 fade out to other
		// scenes, and any other id is ignored.
		switch ( id )
		{
		case 1:
			root.showMenu( "ui_shop_purchase" );
			break;
		case 2:
			fadeToEnd("ui_box_extension");
			break;
		case 3:
			fadeToEnd("ui_stamina_recovery");
			break;
		}
	}

	override protected bool onUpdate()
	{
		// Re-reads the shop telop sentence each time the bar reports a loop change.
		if (root.telopBar.LoopChange)
		{
	    	root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.Shop).Sentence;
		}
		return base.onUpdate();
	}

}
