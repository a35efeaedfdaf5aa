/*
 * Pages through tap_pictureObject: a tap on a non-last picture fades out, and once the screen is
 * covered the next picture is shown behind the fade-in. A tap on the last picture ends the scene
 * toward ui_dollmenu_enhance and ui_home.
 */
using UnityEngine;

public class tutorial_6_1 : SceneBase {
	[SerializeField]private Control[] tap_pictureObject;
	private int pictureNum = 0;

	protected override bool onLoad() {
		return base.onLoad();
	}

	protected override bool onLoading() {
		return base.onLoading();
	}

	protected override bool onInit() {
		root.disableAll();
		fader.fadeIn();
		return base.onInit();
	}

	protected override bool onUpdate() {
		if (fader.isStay) {
			if(pictureNum < tap_pictureObject.Length - 1) {
				tap_pictureObject[pictureNum].onTapedEvent = delegate(Control c, int a, int b) {
					fader.fadeOut();
				};
			} else {
				tap_pictureObject[pictureNum].onTapedEvent = delegate(Control c, int a, int b) {
					ui_root.instance.fadeToEnd("ui_dollmenu_enhance", "ui_home");
				};
			}
		}
		// pictureNum increments only here, after the fade-out a tap started, so each tap moves one
		// picture.
		if (fader.isCoverd) {
			fader.fadeIn();
			tap_pictureObject[pictureNum].gameObject.SetActive(false);
			pictureNum++;
			tap_pictureObject[pictureNum].gameObject.SetActive(true);
		}
		return true;
	}
}
