/*
 * Doll-menu tab of the top screen. It supplies the id-to-scene table, greys out the multi-party
 * control when multiplayer is not enabled, and during the tutorial passes only the tap the current
 * step expects.
 */
using UnityEngine;
using System.Collections.Generic;

public class TopMenuPuppet : TopMenuScene {

	[SerializeField] private Control multi_party = null;

	//MEMO. webViewの表示文字列で右側の#の後の文字が表示され、左はURLに跳ぶ
	private Dictionary<int, string> m_scenelist = new Dictionary<int, string>() {
		{1, "ui_dollmenu_party"},
		{2, "ui_dollmenu_enhance"},
		{3, "ui_dollmenu_rebirth"},
		{4, "ui_dollmenu_sale"},
		{5, "ui_dollbox"},
		{6, "ui_dollmenu_multiparty"}
	};

	protected override Dictionary<int, string> scenelist { get { return m_scenelist; } }

	protected override void onAwake() {
		if( !pot.UsrData.MultiEnable ) {
			multi_party.Grayed = true;
		}
		base.onAwake();
	}

	/// <summary>
	/// In tutorial mode, a tap reaches the base only for the party entry at sub-step 29 or the
	/// enhance entry at sub-step 105, and isTutorialTap is raised first. For example, id 1 at
	/// sub-step 29 goes through, while id 2 at sub-step 29 or an id missing from the table does
	/// nothing.
	/// </summary>
	protected override void onTaped( Control sender, int id, int status) {
		if( pot.UsrData.LocalSettings.isTutorial ) {
			if( scenelist.ContainsKey( id ) ) {
				string[] options;
				string scene = splitOption( scenelist[id], out options );
				if( scene == "ui_dollmenu_party" && pot.UsrData.LocalSettings.TutorialSubStep == 29 ) {
					ui_root.instance.isTutorialTap = true;
					base.onTaped( sender, id, status );
				} else if( scene == "ui_dollmenu_enhance" && pot.UsrData.LocalSettings.TutorialSubStep == 105 ) {
					ui_root.instance.isTutorialTap = true;
					base.onTaped( sender, id, status );
				}
			}
		} else {
			base.onTaped( sender, id, status );
		}
	}
}
