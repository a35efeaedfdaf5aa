/*
 * Menu tab of the top screen. It gives the base TopMenuScene this tab's table from ids to scene or
 * webview strings, hides the serial code button in review mode before the base start runs, and
 * recomputes the scroll pane's bounds on every onStay after the base step.
 */
using UnityEngine;
using System.Collections.Generic;

public class TopMenuMenu : TopMenuScene {

	[SerializeField] private GameObject debug = null;
	[SerializeField] private ScrollPane scroll = null;
	[SerializeField] private GameObject serialCodeButton = null;
	//MEMO. webViewの表示文字列で右側の#の後の文字が表示され、左はURLに跳ぶ
	private Dictionary<int, string> m_scenelist = new Dictionary<int, string>() {
		{1, "ui_menu_dolllist"},
		{2, "ui_menu_option"},
		{3, "ui_menu_profile"},
		{4, "webview:/menu/help#ヘルプ"},
		{5, "ui_menu_modelchangecode"},
		{6, "ui_menu_item"},
		{7, "webview:/menu/others#利用規約"},
		{8, "ui_serialcode"},
		{9, "tutorial"},
		{10, "webview:/menu/tutorial#チュートリアル"}
	};

	protected override Dictionary<int, string> scenelist { get { return m_scenelist; } }

	protected override void onStart() {
		// The button is switched off before base.onStart, so it is already inactive when the base
		// setup runs.
		if( pot.Env.isReviewMode ) {
			serialCodeButton.SetActive( false );
		}

		base.onStart();
	}

	protected override void onAwake() {
		base.onAwake();
	}

	protected override void onStay() {
		base.onStay();
		scroll.updateBounds();
	}
}
