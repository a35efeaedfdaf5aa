using UnityEngine;

/// <summary>
/// HUD under the header: the screen title, the back button and the sort button. eState picks the
/// title sprite (title_sprites is indexed by it).
/// </summary>
public class commonButtons : MonoBehaviour {

	public enum eState {
		none = 0,
		menu,
		user,
		doll_box,
		doll_party,
		doll_strengthen,
		classchange,
		rebirth,
		quest_map,
		quest_stage,
		quest_kakunin,
		friend_select,
		result_clear,
		result_get,
		summon,
		summon_normal,
		summon_rare,
		summon_event,
		gatya_result,
		loginbonus_renzoku,
		loginbonus_tuusan,
		shop_buy,
		serialcode,
		multi_battle,
		participation_recruit,
		puppet_party_confirmation,
		sponsor_choice,
	}

	/// <summary>
	/// The back button; state picks its sprite from sprites (e.g. back arrow or close).
	/// </summary>
	public class BackButton : CtrlButton {
		[SerializeField] private SpriteRenderer sprite_renderer;
		[SerializeField] private Sprite[] sprites = new Sprite[0];
		private int _state = 0;

		public int state {
			get { return _state; }
			set {
				_state = value;
				if( sprite_renderer != null && value >= 0 && value < sprites.Length ) {
					sprite_renderer.sprite = sprites[value];
				}
			}
		}
	}

	[SerializeField] public BackButton backButton;
	[SerializeField] private SortButton sort_button;
	[SerializeField] private SpriteRenderer title;
	[SerializeField] private Sprite[] title_sprites = new Sprite[0];

	public Control.Event onBackEvent;

	private Control.Event sort_event;
	private eState _state = eState.none;

	/// <summary>
	/// The sort button shows while a screen has a handler set.
	/// </summary>
	public Control.Event onSortEvent {
		get { return sort_event; }
		set {
			sort_event = value;
			if( sort_button != null ) {
				sort_button.gameObject.SetActive( value != null );
			}
		}
	}

	public SortDialog.eResult SortMode {
		get { return (SortDialog.eResult)sort_button.mode; }
		set { sort_button.mode = (int)value; }
	}

	/// <summary>
	/// Setting it changes the title only; show also brings back the buttons.
	/// </summary>
	public eState state {
		get { return _state; }
		set {
			_state = value;
			int index = (int)value;
			if( title != null && index < title_sprites.Length ) {
				title.sprite = title_sprites[index];
			}
		}
	}

	void Awake() {
		backButton.onTapedEvent = backButton_onTaped;
		sort_button.onTapedEvent = sortButton_onTaped;
		sort_button.gameObject.SetActive( sort_event != null );
	}

	void backButton_onTaped( Control sender, int id, int status ) {
		if( onBackEvent != null ) {
			onBackEvent( sender, id, status );
		}
	}

	void sortButton_onTaped( Control sender, int id, int status ) {
		if( sort_event != null ) {
			sort_event( sender, id, status );
		}
	}

	public void show( eState state ) {
		gameObject.SetActive( true );
		this.state = state;
		showState();
	}

	/// <summary>
	/// Shows the title and the back button of the current state.
	/// </summary>
	public void showState() {
		gameObject.SetActive( true );
		title.gameObject.SetActive( true );
		backButton.gameObject.SetActive( true );
	}

	public void showTitleOnly( eState state ) {
		show( state );
		backButton.gameObject.SetActive( false );
		sort_button.gameObject.SetActive( false );
	}

	public void showBackButtonOnly() {
		gameObject.SetActive( true );
		title.gameObject.SetActive( false );
		backButton.gameObject.SetActive( true );
	}

	public void backButtonHide() {
		backButton.gameObject.SetActive( false );
	}

	public void hide() {
		gameObject.SetActive( false );
	}
}
