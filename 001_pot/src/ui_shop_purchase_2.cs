/*
 * Wrapper scene that loads the ui_shop_purchase scene additively with its menu turned off, fades
 * in and starts BGM. dispose destroys that shop instance and clears its static reference before
 * the base disposal.
 */
using UnityEngine;
using pot;
using pot.util;

public class ui_shop_purchase_2 : SceneBase {
	
	public override void dispose() {
		ui_shop_purchase.instance.SelfDestroy();
		ui_shop_purchase.instance = null;
		base.dispose();
	}

	// Use this for initialization
	protected override bool onInit() {
		// The flag is set before the additive load is requested.
		ui_shop_purchase.b_NoMenu = true;
		Application.LoadLevelAdditive( "ui_shop_purchase" );
		fader.fadeIn();
		BGM( "09_Select" );

		return base.onInit();
	}

	public override void onBackTaped() {
		base.onBackTaped();
	}
}
