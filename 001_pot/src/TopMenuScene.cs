/*
 * Base for top-menu scenes. Awake registers the scene with ui_root, routes item taps to onTaped
 * and then calls onAwake, while Start, Update and the stay call forward to their own hooks.
 * Subclasses supply scenelist, a map from tap id to a destination string. onTaped splits that
 * string at '#' and, by its prefix, opens a web view, opens a menu, starts the tutorial or fades
 * to a scene.
 */
using UnityEngine;
using System.Collections.Generic;
using Anchor = TweenAnchor.Anchor;
using System;

public class TopMenuScene : MonoBehaviour {

	[SerializeField] protected TopMenuItems items;
	[SerializeField] protected Animator bgAnim;
	protected ui_root root;

	//MEMO. webViewの表示文字列で右側の#の後の文字が表示され、左はURLに跳ぶ
	protected virtual Dictionary<int, string> scenelist { get { return null; } }

	private void Awake() {
		if( ui_root.instance != null ) {
			root = ui_root.instance;
			ui_root.instance.topMenu = this;
		}

		if( items != null  ) {
			items.onTapedEvent = onTaped;
		}
		onAwake();
	}

	private void Start() {
		onStart();
	}

	internal void __stay() {
		onStay();
	}

	private void Update() {
		onUpdate();
	}
	public void SelfDestroy() {
		GameObject.Destroy( gameObject );
	}

	protected virtual void onTaped( Control sender, int id, int status) {
		// scenelist must be overridden; the base getter returns null.
		if( scenelist.ContainsKey( id ) ) {
			string[] options;
			string scene = splitOption( scenelist[id], out options );
			items.hide();
			// Prefixes are found anywhere by IndexOf, but Substring(8) and Substring(5) assume
			// they start the string, stripping the 8 characters of "webview:" or the 5 of "menu:".
			if( scene.IndexOf( "webview:" ) >= 0 ) {
				if( options.Length > 1 ) {
					ui_root.instance.showUrl( pot.Env.wevBaseUrl + scene.Substring( 8 ), options[1] );
				} else {
					ui_root.instance.showUrl( pot.Env.wevBaseUrl + scene.Substring( 8 ), "お知らせ" );
				}
			} else if( scene.IndexOf( "menu:" ) >= 0 ) {
				root.showMenu( scene.Substring( 5 ) );
			} else if( scene.IndexOf( "tutorial" ) >= 0 ) {
				// Starting the tutorial resets its progress settings and sets the quest flag
				// before fading to ui_quest.
				pot.UsrData.tutolialStep( 1, 1 );
				pot.UsrData.LocalSettings.TutorialStep2 = 1;
				pot.UsrData.LocalSettings.TutorialFirst = 0;
				pot.UsrData.LocalSettings.isTutorial = true;
				ui_root.instance.setUiQuestFlag( true );
				ui_root.instance.fadeToEnd( "ui_quest", "ui_home" );
			} else {
				ui_root.instance.fadeToEnd( scene, "ui_home" );
			}
		}
	}

	protected string splitOption( string value, out string[] options ) {
		string[] seps = value.Split( '#' );
		// options keeps the destination as element 0, so for "webview:/path#Title" options[1] is
		// "Title"; a value without '#' yields a one-element array.
		options = seps;
		return seps[0];
	}

		protected virtual void onAwake() {}
		protected virtual void onStart() {}
		protected virtual void onUpdate() {}
		protected virtual void onStay() {}
		protected virtual void onHide() {}

	internal void hide() {
		onHide();
		if( bgAnim != null ) {
			bgAnim.SetInteger( "state", 3 );
		}
		if( items != null ) {
			items.hide();
		}
		
		if( ui_root.instance != null ) {
			// Clears ui_root's topMenu so it no longer points at a scene that is hiding.
			ui_root.instance.topMenu = null;
		}
	}

	protected void bgHide() {
		if( bgAnim != null ) {
			bgAnim.gameObject.SetActive( false );
		}
	}

}
