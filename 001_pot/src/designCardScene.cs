/*
 * Card design scene built on ui_template. It loads card resources for unit box 0 the same way as
 * the deck scene and reports ready once RuntimeData stops loading. It then runs the template init,
 * fades the body in and opens the card selection dialog.
 */
using UnityEngine;
using System.Collections.Generic;

public class designCardScene : ui_template {
	// UI
	public cardSelectDialog dialog;
	public TextMesh dollbox_plate03_text;
	#region SceneBase
	protected override bool onLoad() {
		// カードテクスチャ読み込み
		List<pot.UsrUnitData> lstCard = pot.UsrData.GetUnitBox(0);
		int len = lstCard.Count;
		for(int i = 0; i < len; i++) {
			RuntimeData.requestLoadCard(lstCard[i].MstUnitData);
		}
		StartCoroutine(RuntimeData.loadResource());

		return true;
	}

	protected override bool onLoading() {
		return !RuntimeData.isLoading;
	}

	protected override bool onInit() {
		base.onInit();
		this.root.bodyFader.fadeIn();

		this.dialog.show (0, null);
		return true;
	}
	#endregion

}
