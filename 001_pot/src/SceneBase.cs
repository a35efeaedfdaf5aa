/*
 * A base class for screens that runs a state machine one step per frame. If the shared ui_root is
 * absent, it first loads the "ui_root" level additively and waits until that root is ready. It
 * then calls overridable hooks in order: start, request, load, init, activate, an optional
 * fade-in, and finally the user phase. In the user phase it turns touch input on pointer 0 into
 * press, hold, move, tap, flick and release calls on the Control under the finger. Helpers hand
 * scene changes to the root and show capacity dialogs for the box and friends.
 */
using UnityEngine;

using Calrivio;


public class SceneBase : MonoBehaviour
{
	/// <summary>
	/// Update advances through these phases in declaration order from scene_start. A waiting phase
	/// stays put until its hook returns true. _none_ and scene_end do nothing, so they stop the
	/// machine.
	/// </summary>
	internal enum eBasePhase
	{
		_none_,

		root_load,

		scene_start,
		scene_request,
		scene_loading,
		scene_init,
		scene_inited,
		scene_rise,
		scene_rised,
		scene_user,
		scene_fall,
		scene_falled,
		scene_end,
	}
	/// <summary>
	/// _state_none halts all hook calls. _state_stay jumps straight to the user phase and skips any
	/// setup hooks not yet run.
	/// </summary>
	internal void _state_none  () { m_Phase = eBasePhase._none_; }
	internal void _state_stay  () { m_Phase = eBasePhase.scene_user; }
	
	protected Calrivio.peripheral.Touch touch;

	/// <summary>
	/// Starts at _none_, so Update does nothing until Start chooses root_load or scene_start.
	/// </summary>
	private eBasePhase m_Phase = eBasePhase._none_;


	/** Property */
	protected HeaderBar headerBar;
	protected ShortcutBar shortcutBar;
	protected Telop telopBar;
	protected commonButtons commonButtons;

	protected Camera controlCamera;
	[SerializeField] protected GameObject faderObject;
	protected Fader fader;

	protected bool tapEffectEnable = true;

	protected GameObject dialogYesNo { get { return root.dialogYesNo; } }
	protected GameObject dialogOk { get { return root.dialogOk; } }
	protected GameObject dialogOkCancel { get { return root.dialogYesNo; } }

	/// <summary>
	/// Reads the static ui_root.instance, which stays null until the ui_root level exists; Start
	/// checks this to decide whether to load it.
	/// </summary>
	protected ui_root root {
		get {
			return ui_root.instance;
		}
	}

	[SerializeField] protected bool startOnAutoFadein = true;

	/// <summary>
	/// Set in Start and cleared in OnDestroy only while it still points here, so destroying an
	/// older scene does not wipe a newer one's reference.
	/// </summary>
	private static SceneBase _instance;

	protected string prevSceneName;
	protected string nextSceneName;
	protected AsyncOperation opeNextScene;

	/// <summary>
	/// Advances one step per rootLoading call: default to load, load to loading, loading to init.
	/// </summary>
	private eRootLoading rootLoadingStep = eRootLoading._none_;

	enum eRootLoading
	{
		_none_,

		load,
		loading,
		init,
	}

	void OnDestroy()
	{
		if( _instance == this ) {
			_instance = null;
		}
	}
	public static void SE( string res_name )
	{
		ui_root.instance.SE( res_name );
	}
	public static void BGM( string res_name )
	{
		ui_root.instance.BGM( res_name );
	}
	public dialog showDialogOk( string text )
	{
		return dialog.showOk( dialogOk, text );
	}
	public dialog showDialogOkCancel( string text )
	{
		return dialog.showOkCancel( dialogOkCancel, text );
	}
	public dialog showDialogYesNo( string text )
	{
		return dialog.showYesNo( dialogYesNo, text );
	}

	void Awake()
	{
	}
	// Use this for initialization
	void Start()
	{
		touch = Calrivio.peripheral.Touch.CreateInstance();

		// initCommons must run before the user phase, because updateControl returns early while
		// controlCamera is null.
		if( root != null ) {
			initCommons();
			m_Phase = eBasePhase.scene_start;
		} else {
			m_Phase = eBasePhase.root_load;
		}
		_instance = this;
	}

	// Update is called once per frame
	void Update()
	{
		switch( m_Phase )
		{
			case eBasePhase.root_load:
				{
					rootLoading();
				}
				break;

			case eBasePhase.scene_start:
				{
					// onRequest, and onLoad below, are each called once on the transition and
					// their return values are ignored; only onStart and onRequesting gate
					// progress.
					if( onStart() == true ) {
						onRequest();
						m_Phase = eBasePhase.scene_request;
					}
				}
				break;
			case eBasePhase.scene_request:
				{
					if( onRequesting() == true ) {
						onLoad();
						m_Phase = eBasePhase.scene_loading;
					}
				}
				break;
			case eBasePhase.scene_loading:
				{
					if( onLoading() == true ) {
						m_Phase = eBasePhase.scene_init;
					}
				}
				break;
			case eBasePhase.scene_init:
				{
					if( onInit() == true ) {
						m_Phase = eBasePhase.scene_inited;
					}
				}
				break;
			case eBasePhase.scene_inited:
				{
					// If SceneDestroyPass set fade_pass, this fade-in is skipped once and the flag
					// cleared. The phase still becomes scene_rise and waits for fader.isStay.
					onActivate();
					if( startOnAutoFadein && null != fader ) {
						if( fade_pass == true ) {
							fade_pass = false;
						} else {
							fader.fadeIn();
						}
						m_Phase = eBasePhase.scene_rise;
					} else {
						// Without auto fade-in or a fader, onRised is never called on this path.
						m_Phase = eBasePhase.scene_user;
					}
				}
				break;
			case eBasePhase.scene_rise:
				{
					if( fader.isStay ) {
						m_Phase = eBasePhase.scene_rised;
					}
				}
				break;
			case eBasePhase.scene_rised:
				{
					onRised();
					m_Phase = eBasePhase.scene_user;
				}
				break;
			case eBasePhase.scene_user:
				{
					updateControl();
					onUpdate();
				}
				break;
			case eBasePhase.scene_fall:
				{
					// Reached through fall(); waits until the fader reports covered, then runs
					// onFalled once and parks in scene_end.
					if( fader.isCoverd ) {
						m_Phase = eBasePhase.scene_falled;
					}
				}
				break;
			case eBasePhase.scene_falled:
				{
					onFalled();
					m_Phase = eBasePhase.scene_end;
				}
				break;
			case eBasePhase.scene_end:
				break;
			default:
				{
				}
				break;
		}
	}
	public void rise()
	{
		fader.fadeIn();
		m_Phase = eBasePhase.scene_rise;
	}
	public void fall()
	{
		fader.fadeOut();
		m_Phase = eBasePhase.scene_fall;
	}

	void initCommons()
	{
		fader = root.bodyFader;
		headerBar = root.headerBar;
		shortcutBar = root.shortcutBar;
		telopBar = root.telopBar;
		commonButtons = root.commonButtons;

		controlCamera = root.controlCamera;
	}
	void rootLoading()
	{
		switch( rootLoadingStep ) {
			default:
				rootLoadingStep = eRootLoading.load;
				break;
			case eRootLoading.load:
				// startMode is set before the additive load is requested.
				ui_root.startMode = 1;

				Application.LoadLevelAdditiveAsync( "ui_root" );

				rootLoadingStep = eRootLoading.loading;
				break;
			case eRootLoading.loading:
				if( ui_root.instance != null && ui_root.instance.isReady ) {
					rootLoadingStep = eRootLoading.init;
				}
				break;
			case eRootLoading.init:
				initCommons();
				m_Phase = eBasePhase.scene_start;
				break;
		}
	}


	/// <summary>
	/// lastPos is the world position of the last press or move; b_hold and f_hold_time time a press
	/// held without moving.
	/// </summary>
	Vector2 lastPos = Vector2.zero;
	Control focusedControl;

	bool b_hold = false;
	float f_hold_time = 0;

	/// <summary>
	/// Checks run in this order: hold, tap, flick, release, press, move. A release clears focus
	/// before a press in the same frame can set a new one.
	/// </summary>
	virtual protected void updateControl()
	{
		if( controlCamera == null ) {
			return;
		}

		Calrivio.peripheral.Touch t = Calrivio.peripheral.Touch.Instance;

		if( focusedControl != null && b_hold ) {
			f_hold_time += Time.deltaTime;
			// Fires onHolded once after 0.5 s of accumulated deltaTime, about 30 frames at 60 fps.
			// Clearing b_hold stops a repeat; a tap, release or move also cancels it.
			if( f_hold_time >= 0.5f ) {

				Vector2 vec = t.getPosition( 0 );
				vec = controlCamera.ScreenToWorldPoint( new Vector3( vec.x, vec.y, -100 ) );
				Vector2 delta = vec - lastPos;

				focusedControl.onHolded( null, vec, delta );
				b_hold = false;
			}
		}

		if( focusedControl != null && t.isTaped( 0 ) ) {
			b_hold = false;

			Vector2 vec = t.getPosition( 0 );
			vec = controlCamera.ScreenToWorldPoint( new Vector3( vec.x, vec.y, -100 ) );
			Vector2 delta = vec - lastPos;

			// The tap is delivered only if the point still overlaps a collider whose Control is
			// the one pressed, so finishing over another control sends nothing.
			Collider2D collider = Physics2D.OverlapPoint( vec );
			if( collider != null ) {
				Control control = collider.gameObject.GetComponent<Control>();

				if( collider != null && control == focusedControl ) {
					focusedControl.onTaped( null, vec, delta );
				}
			}
		}

		if( t.isFlicked( 0 ) && focusedControl != null ) {
			Vector2 vec = t.getPosition( 0 );
			vec = controlCamera.ScreenToWorldPoint( new Vector3( vec.x, vec.y, -100 ) );
			focusedControl.onFlicked( null, vec, t.getFlickedVec( 0 ) );
		}

		if( t.isReleased( 0 ) ) {
			b_hold = false;

			Vector2 vec = t.getPosition( 0 );
			vec = controlCamera.ScreenToWorldPoint( new Vector3( vec.x, vec.y, -100 ) );
			Vector2 delta = vec - lastPos;

			if( (bool)focusedControl ) {
				focusedControl.onReleased( null, vec, delta );
			}
			focusedControl = null;

			// The tap effect appears on every release, at z -50, whether or not a control had
			// focus.
			if( tapEffectEnable ) {
				root.createTapEffect( new Vector3( vec.x, vec.y, -50 ) );
			}
		}
		if( t.isPressed( 0 ) ) {
			// lastPos is updated on every press, even when nothing is hit.
			lastPos = controlCamera.ScreenToWorldPoint( t.getPosition( 0 ) );
			Collider2D collider = Physics2D.OverlapPoint( lastPos );
			if( collider != null ) {
				focusedControl = collider.GetComponent<Control>();
				if( focusedControl != null ) {
					focusedControl.onPressed( null, lastPos, Vector2.zero );
					b_hold = true;
					f_hold_time = 0;
				}
			}
		}

		if( focusedControl != null && t.isMoved( 0 ) ) {
			b_hold = false;

			// The delta is measured from lastPos, which is then replaced, so deltas are per step:
			// a press at (0,0), then moves to (1,0) and (3,0), give deltas (1,0) and (2,0).
			Vector2 vec = controlCamera.ScreenToWorldPoint( Calrivio.peripheral.Touch.Instance.getPosition( 0 ) );
			Vector2 delta = vec - lastPos;

			if( (bool)focusedControl ) {
				focusedControl.onMoved( null, vec, delta );
			}
			lastPos = vec;
		}
	}

	/// <summary>
	/// Drops any focused control and hold timer, so a pending hold or release is not sent to it.
	/// </summary>
	public void controlReset()
	{
		focusedControl = null;
		lastPos = Vector2.zero;
		b_hold = false;
		f_hold_time = 0;
	}

	protected void fadeToBack()
	{
		root.fadeToBack();
	}

	/// <summary>
	/// Each fadeToEnd variant hands the transition to the root and sets _none_, so this scene's
	/// hooks stop running.
	/// </summary>
	protected void fadeToEnd( string sceneName )
	{
		root.fadeToEnd( sceneName,true );
		m_Phase = eBasePhase._none_;
	}
	protected void fadeToEnd2( string sceneName )
	{
		root.fadeToEnd2( sceneName,true );
		m_Phase = eBasePhase._none_;
	}
	protected void fadeToEnd( string sceneName, string backScene )
	{
		root.fadeToEnd( sceneName, backScene );
		m_Phase = eBasePhase._none_;
	}
	protected void fadeToEnd( string sceneName, params string[] backScenes )
	{
		root.fadeToEnd( sceneName, backScenes );
		m_Phase = eBasePhase._none_;
	}

	virtual public void onBackTaped()
	{
		root.fadeToBack();
	}

	virtual public void dispose()
	{
		m_Phase = eBasePhase._none_;
	}

	/// <summary>
	/// Every hook returns true by default, so a subclass that overrides none of them passes each
	/// gated phase in a single frame.
	/// </summary>
	virtual protected bool onStart()
	{
		return true;
	}
	virtual protected bool onLayout()
	{
		return true;
	}
	virtual protected bool onRequest()
	{
		return true;
	}
	virtual protected bool onRequesting()
	{
		return true;
	}
	virtual protected bool onLoad()
	{
		return true;
	}
	virtual protected bool onLoading()
	{
		return true;
	}
	virtual protected bool onInit()
	{
		return true;
	}
	/// <summary>
	/// Registers this scene with the root once the init phase has finished.
	/// </summary>
	virtual protected bool onActivate()
	{
		root.activate( this );
		return true;
	}
	virtual protected bool onUpdate()
	{
		return true;
	}
	virtual public bool onFocus( bool value )
	{
		return true;
	}
	virtual protected bool onRised()
	{
		return true;
	}
	virtual protected bool onFalled()
	{
		return true;
	}

	/// <summary>
	/// The out value is null unless unit count is at least MainboxSize. At 100 of 100 the diff is 0
	/// and the summon text is used; at 103 of 100 the diff is 3 and summon_over is used. The dialog
	/// is parented to this object.
	/// </summary>
	public void DollSurplusCheck( GameObject prefab, out DollSurplusDialog doll_surplus_dialog )
	{
		doll_surplus_dialog = null;
		if( pot.UsrData.Unit.Data.Count >= pot.UsrData.Status.MainboxSize ) {
			int diff = pot.UsrData.Unit.Data.Count - pot.UsrData.Status.MainboxSize;

			if( diff == 0 ) {
				doll_surplus_dialog = DollSurplusDialog.show( prefab, DollSurplusDialog.TextType.summon, diff );
			} else {
				doll_surplus_dialog = DollSurplusDialog.show( prefab, DollSurplusDialog.TextType.summon_over, diff );
			}
			doll_surplus_dialog.transform.parent = gameObject.transform;
		}
	}

	/// <summary>
	/// Meant to be polled. Once the dialog ends, extension goes to ui_box_extension and dollbox to
	/// ui_dollbox; other results change nothing.
	/// </summary>
	public void DollSurplusDialogUpdate( DollSurplusDialog doll_surplus_dialog )
	{
		if( doll_surplus_dialog == null ) {
			return;
		}
		if( doll_surplus_dialog.isEnd ) {
			switch( doll_surplus_dialog.result ) {
				case DollSurplusDialog.eResult.extension:
					fadeToEnd( "ui_box_extension" );
					break;

				case DollSurplusDialog.eResult.dollbox:
					fadeToEnd( "ui_dollbox" );
					break;
			}
		}
	}

	//フレンドプレイヤー数がMAXか確認し、MAXだったらダイアログを生成する
	public bool FriendPlayerMaxCheck( GameObject prefab, out FriendResultDialog friend_result_dialog )
	{
		// Returns false when friend data is missing or below FriendMax. Otherwise it shows the
		// dialog with texts looked up by key and returns true.
		friend_result_dialog = null;
		if( pot.UsrData.Friend == null ) { return false; }
		if( pot.UsrData.Friend.Data == null ) { return false; }
		if( pot.UsrData.Friend.Data.Count >= pot.UsrData.Status.FriendMax ) {
			friend_result_dialog = FriendResultDialog.show( prefab, FriendResultDialog.TextKind.PlayerMax );
			friend_result_dialog.title_label.text = pot.MstData.LibraryTextData["dt3301t"];
			friend_result_dialog.text_label.text = pot.MstData.LibraryTextData["dt7101"];

			friend_result_dialog.transform.parent = gameObject.transform;
			return true;
		}
		return false;
	}
	//フレンドMAXダイアログ生成
	public void FriendFriendMaxDialog( GameObject prefab, out FriendResultDialog friend_result_dialog )
	{
		// Shows the dialog unconditionally, with no count check.
		friend_result_dialog = null;
		friend_result_dialog = FriendResultDialog.show( prefab, FriendResultDialog.TextKind.SearchNoFind );
		friend_result_dialog.transform.parent = transform;

		friend_result_dialog.title_label.text = pot.MstData.LibraryTextData["dt3001t"];
		friend_result_dialog.text_label.text = pot.MstData.LibraryTextData["dt3302"];

	}

	//結果ダイアログを更新する
	public bool FriendResultDialogUpdate( ref FriendResultDialog friend_result_dialog )
	{
		// Returns true on the single call that sees the dialog ended; it destroys the dialog and
		// nulls the caller's reference through ref, so later calls return false.
		if( friend_result_dialog == null ) {
			return false;
		}
		if( friend_result_dialog.isEnd ) {
			friend_result_dialog.destroy();
			friend_result_dialog = null;

			return true;
		}
		return false;
	}

	/// <summary>
	/// Set by SceneDestroyPass and read once in scene_inited.
	/// </summary>
	private bool fade_pass = false;
	protected void SceneDestroyPass()
	{
		root.SceneDestroyPass();
		fade_pass = true;
	}
}
