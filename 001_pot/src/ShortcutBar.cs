using UnityEngine;
using System;

/// <summary>
/// Bottom HUD: one button a destination. A tap marks the item selected and hands its scene name to
/// onSelect; ui_root decides whether to go there.
/// </summary>
public class ShortcutBar : MonoBehaviour {

	public enum eItem {
		none = 0,
		home,
		puppet,
		battle,
		summon,
		friends,
		shop,
		menu,
	}

	/// <summary>
	/// Scene names by item; top menus open over the current scene, home and summon replace it.
	/// </summary>
	static readonly string[] scene_names = {
		null,
		"ui_home",
		"ui_topmenu_puppet",
		"ui_topmenu_battle",
		"ui_summon",
		"ui_topmenu_friends",
		"ui_topmenu_shop",
		"ui_topmenu_menu",
	};

	[SerializeField] private CtrlButton home_button;
	[SerializeField] private CtrlButton puppet_button;
	[SerializeField] private CtrlButton battle_button;
	[SerializeField] private CtrlButton summon_button;
	[SerializeField] private CtrlButton friends_button;
	[SerializeField] private CtrlButton shop_button;
	[SerializeField] private CtrlButton menu_button;

	public Action<object, string> onSelect;

	private eItem _selected = eItem.none;

	/// <summary>
	/// The selected button is drawn enlarged (Control.Selected); none clears every button.
	/// </summary>
	public eItem selected {
		get { return _selected; }
		set {
			_selected = value;
			CtrlButton[] buttons = Buttons();
			for( int i = 0; i < buttons.Length; i++ ) {
				if( buttons[i] != null && buttons[i].Selected != ( buttons[i].Id == (int)value ) ) {
					buttons[i].Selected = ( buttons[i].Id == (int)value );
				}
			}
		}
	}

	CtrlButton[] Buttons() {
		return new CtrlButton[] { home_button, puppet_button, battle_button, summon_button, friends_button, shop_button, menu_button };
	}

	void Awake() {
		CtrlButton[] buttons = Buttons();
		for( int i = 0; i < buttons.Length; i++ ) {
			if( buttons[i] == null ) {
				continue;
			}
			buttons[i].Id = i + 1;
			buttons[i].onTapedEvent = button_onTaped;
		}
	}

	void button_onTaped( Control sender, int id, int status ) {
		selected = (eItem)id;
		if( onSelect != null ) {
			onSelect( this, scene_names[id] );
		}
	}

	public void show() {
		gameObject.SetActive( true );
	}

	public void hide() {
		gameObject.SetActive( false );
	}
}
