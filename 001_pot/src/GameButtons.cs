/*
 * Collects the battle screen's child buttons, except testHandCard, so they can be shown, hidden or
 * made untouchable as a group. Pass and comment have their own gray-out toggles. Init must run
 * before ButtonShow or ButtonCollision, since it builds the list those two walk.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameButtons : MonoBehaviour {

	public TextButton fastForwarding;
	public TextButton pause;
	public TextButton pass;
	public TextButton comment;
	public TextButton testHandCard;
	private List<TextButton> all_button = null;

			public delegate void TestFunction();

	private TestFunction onTestFunctionEvent = null;

	public void Init(TestFunction testFunction = null) {
			onTestFunctionEvent = testFunction;
			all_button = new List<TextButton>();
			// Only buttons in this object's children are found, and inactive children are skipped
			// by this GetComponentsInChildren call.
			TextButton[] buttons = this.GetComponentsInChildren<TextButton>();
			foreach(TextButton c in buttons) {
					if(testHandCard == c) {
							continue;
					}
					all_button.Add(c);
					Logger.battle.log(c.name);
			}
	}
	public void ButtonShow(bool flag) {
		foreach(TextButton but in all_button) {
				// Buttons with no handler of any kind are left as they are, neither shown nor
				// hidden.
				if (but.controlOnTaped == null && but.onTapedEvent == null &&
					 but.controlOnPressed == null) {
						continue;
				}
				but.gameObject.SetActive(flag);
		}
	}
	public void ButtonCollision(bool flag) {
		foreach(TextButton but in  all_button) {
			// Every collected button must carry a BoxCollider2D.
			but.gameObject.GetComponent<BoxCollider2D>().enabled = flag;
		}
	}

	public void PassShow() {
		if(pass == null) {
			return;
		}
		// Pass and comment stay visible and are only grayed or ungrayed.
		pass.Grayed = false;
	}

	public void PassHide() {
		if(pass == null) {
			return;
		}
		pass.Grayed = true;
	}
	public void CommentShow() {
		if(comment == null) {
			return;
		}
		comment.Grayed = false;
	}

	public void CommentHide() {
		if(comment == null) {
			return;
		}
		comment.Grayed = true;
	}
}
