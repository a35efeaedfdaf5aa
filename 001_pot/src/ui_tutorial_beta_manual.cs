/*
 * Manual page with all bars and buttons hidden; a tap fades back to ui_tutorial_beta and drags
 * scroll the pane.
 */
using UnityEngine;
using pbrTest;

public class ui_tutorial_beta_manual : ui_template{

	[SerializeField]
	Control tap_control;

    [SerializeField]
    ScrollPane scroll_pane;

    protected override bool onInit() {
		this.telopBar.hide ();
		this.shortcutBar.hide ();
		this.headerBar.hide();
		this.tap_control.onTapedEvent = delegate(Control c, int a, int b) {
			fadeToEnd ("ui_tutorial_beta");
		};
        // Drags on the tap control are forwarded to the scroll pane.
        this.tap_control.controlOnMoved = this.scroll_pane.onMoved;
        this.commonButtons.hide(); // ヘルプボタン非表示
		return true;
	}

	protected override bool onStart() {
		this.commonButtons.hide();
		return true;
	}

}
