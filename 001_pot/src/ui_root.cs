/*
 * Boots the game, switches scenes, and owns the shared HUD, audio, dialogs, web view and touch
 * input, reached through the static instance. Work is queued as FlowReq items in flowQue; when
 * m_flow is idle, Update takes one item and then calls that flow's handler every frame until it
 * returns true, with m_phase holding the handler's progress. Boot queues a domain lookup, an asset
 * version check, download and install, master data, a second asset set, common resources, login
 * and the ready flag, and a shorter form of that chain is queued again after a day change or a
 * data migration. Scene moves go through the fadeTo methods, which queue a fade-out and then an
 * additive scene load, while sceneStack records where the back action returns. Server time given
 * to SetServerTime drives the day-change check and the stamina notification.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using pot;
using RestClient;
using P31RestKit;
using Calrivio;
using Calrivio.peripheral;

public class ui_root : MonoBehaviour
{
	/// <summary>
	/// Each value is one queued job that Update runs until its handler reports completion. _none_
	/// and idle both mean the queue may be read, and values with no case in Update, such as
	/// scene_fadein or scene_push, fall into that same idle branch.
	/// </summary>
	internal enum eFlow
	{
		_none_ = 0,
		idle,

		access_domain,
		contents_version,
		contents_download,
		contents_install,
		authorization,
		load_mstdata,
		load_usrdata,
		load_common,
		init_common,

		set_rady,

		scene_change,
		scene_fadein,
		scene_fadeout,
		scene_push,
		scene_pop,

		restart,
		date_changed,
		
		contents_version_02,
		contents_download_02,
		contents_install_02,
		
		json_reload,
		
		data_migration,
	};

	/// <summary>
	/// Progress steps inside a flow, all held in the single m_phase field. Each handler treats
	/// _none_ and any phase that is not its own as its start case, which is why Update resets
	/// m_phase to _none_ whenever it dequeues a request.
	/// </summary>
	internal enum ePhase
	{
		_none_ = 0,
		access_domain_load,
		access_domain_loading,
		access_domain_loaded,
		access_domain_error,

		contents_version_load,
		contents_version_loading,
		contents_version_loaded,
		contents_version_error,

		contents_download,
		contents_downloading,
		contents_downloaded,

		contents_install,
		contents_installing,
		contents_installed,

		auth_create,
		auth_wait,
		auth_login,
		auth_error,
		auth_ok,

		mstdata_load,
		mstdata_loading,
		mstdata_loaded,

		usrdata_load,
		usrdata_loading,
		usrdata_loaded,

		common_load,
		common_loading,
		common_loaded,

		common_init,
		scene_load,
		scene_loading,
		scene_loaded,
		scene_start,
		scene_fadeout,

		date_changed,
	};
	
	/// <summary>
	/// Queue entry naming the flow to run; plain flows carry nothing more.
	/// </summary>
	class FlowReq
	{
		public eFlow flow;
		
		protected FlowReq(){}
		public FlowReq( eFlow flow )
		{
			this.flow = flow;
		}
	}
	/// <summary>
	/// Scene change request, whose flow is scene_change in both constructors. push decides whether
	/// the scene being left is recorded on sceneStack, and nextSceneOpe keeps the async load alive
	/// between the frames sceneChange runs in.
	/// </summary>
	class FlowReq_Scene : FlowReq
	{
		public string scene_name;
		public bool push;
		public AsyncOperation nextSceneOpe;
		
		public FlowReq_Scene() : base( eFlow.scene_change ){ }
		public FlowReq_Scene( string scene_name, bool push ) : base( eFlow.scene_change )
		{
			this.scene_name = scene_name;
			this.push = push;
		}
	}

	/// <summary>
	/// Set by the first ui_root to run Awake; later instances do not replace it.
	/// </summary>
	private static ui_root ms_instance = null;
	/// <summary>
	/// 0 runs the normal boot that ends in ui_logo with a paused master data load; any other value
	/// skips the logo and loads user data after login. The restart flow sets it back to 0.
	/// </summary>
	public static int startMode = 0;
	[SerializeField] public int checkGameEndFlagNum = 0;
	public bool checkTutorial_party = false;
	public bool checkTutorial_enhance = false;
	public bool checkTutorial_rebirth = false;
	public bool checkTutorial_quest = false;
	public bool checkTutorial_quest_2 = false;
	public bool checkIsTutorial = false;
	public bool checkTutorial_enhance_now = false;
	public bool checkTutorial_party_now = false;
	public bool checkTutorial_rebirth_now = false;
	public bool checkTutorial_quest_2_now = false;
	public bool checkTutorial_quest_2_clear = false;
	public bool checkTutorial_end = false;
	/// <summary>
	/// Set true in Awake and cleared by the first showUrl(url, title) call.
	/// </summary>
	public bool checkNowLoginBonus = true;
	public int open_gachaPage_num = 1;
	protected Calrivio.peripheral.Touch m_touch;
	
	private SceneBase currentScene = null;
	private SceneBase holdScene = null;
	private SceneBase backScene = null;
	/// <summary>
	/// HUD state captured by sceneChange just before a new scene activates; scene_pop reapplies it.
	/// </summary>
	private Settings backSettings;
	[SerializeField] private HeaderBar m_headerBar;
	[SerializeField] private ShortcutBar m_shortcutBar;
	[SerializeField] private Telop m_telopBar;
	[SerializeField] private commonButtons m_commonButtons;
	[SerializeField] private SpriteRenderer m_backgroundSprite;
	[SerializeField] private Fader m_topFader;
	[SerializeField] private Fader m_bodyFader;
	[SerializeField] private Camera m_backCamera;
	[SerializeField] private Camera m_bodyCamera;
	[SerializeField] private Camera m_frontCamera;
	[SerializeField] private AudioSource m_audioSourceBgm;
	[SerializeField] private AudioSource m_audioSourceSe;
	[SerializeField] private AudioSource m_audioSourceVoice;
	[SerializeField] private TextMesh loadingText;
	[SerializeField] private TextMesh updateInfoText;
	[SerializeField] private progressBar progressBar;
	[SerializeField] protected GameObject m_dialogYesNo;
	[SerializeField] protected GameObject m_dialogNoYes;
	[SerializeField] protected GameObject m_dialogOk;
	[SerializeField] protected GameObject webviewDialog;
	[SerializeField] protected GameObject tapEffect;
	[SerializeField] protected GameObject assets_Button;
	public class Settings
	{
		public bool headerBar;
		public bool shortcutBar;
		public bool telopBar;
		public bool commonButtons;
		public commonButtons.eState commonButtons_state;
		public bool backgroundSprite;
	}

	/// <summary>
	/// Both this flag and fade_pass are set together by SceneDestroyPass and each is consumed once.
	/// </summary>
	private bool holdSceneFlag = false;
	private bool fade_pass = false;
	private bool ui_quest_flag = false;
	private bool checkRebirthState = false;

	
	private bool ready = false;
	private eFlow m_flow  = eFlow.idle;
	/// <summary>
	/// Pending jobs, run strictly in order, one at a time.
	/// </summary>
	private Queue<FlowReq> flowQue = new Queue<FlowReq>();
	/// <summary>
	/// Request being processed; sceneChange reads the scene name and push flag from it.
	/// </summary>
	private FlowReq currentReq = null;

	private ePhase m_phase = ePhase._none_;
	private string currenSceneName;
	private string currenTopMenu;
	/// <summary>
	/// While set, the day-change check in Update queues nothing.
	/// </summary>
	private bool m_restart_lock = false;
	private Dictionary<string, object> m_HUD_save;
	/// <summary>
	/// -1 is written here when the summon shortcut is chosen.
	/// </summary>
	private int _gachaPos = -1;
	public static ui_root instance
	{
		get{ return ms_instance; }
	}

	public HeaderBar headerBar { get{ return m_headerBar;} }
	public ShortcutBar shortcutBar{ get{ return m_shortcutBar;} }
	public Telop telopBar { get{ return m_telopBar; } }
	public commonButtons commonButtons { get{ return m_commonButtons; } }
	public SpriteRenderer backgroundSprite { get{ return m_backgroundSprite; } }
	public Fader topFader { get{ return m_topFader; } }
	public Fader bodyFader { get{ return m_bodyFader; } }
	public Camera controlCamera { get{ return m_bodyCamera; } }
	public AudioSource audioSourceBgm { get{ return m_audioSourceBgm; } }
	public AudioSource audioSourceSe { get{ return m_audioSourceSe; } }
	public GameObject dialogYesNo { get{ return m_dialogYesNo; } }
	public GameObject dialogNoYes { get{ return m_dialogNoYes; } }
	public GameObject dialogOk { get{ return m_dialogOk; } }
	public bool CheckRebirthTutorialState{ get{ return checkRebirthState; } set{ checkRebirthState = value; } }

	string beforeScene = string.Empty;
	public string sceneBattleReturn = "ui_quest";
	/// <summary>
	/// Scene names for back navigation; the top entry is where fadeToBack goes next, and the stack
	/// is rebuilt by the fadeToEnd overloads and setSceneStack.
	/// </summary>
	private Stack<string> sceneStack = new Stack<string>();
	public void restart_lock(){ m_restart_lock = true; }
	public void restart_unlock(){ m_restart_lock = false; }
	/// <summary>
	/// Scenes with these names are never pushed when leaving them, so back navigation skips over
	/// them.
	/// </summary>
	string dollstatusSceneName = "ui_dollstatus";
	string partySetSceneName = "ui_party_set";

	public bool isReady{ get{ return ready; } }


	public int gachaPos
	{ 
		get { return _gachaPos; }
		set { _gachaPos = value; }
	}
	
	public string BeforeScene
	{ 
		get { return beforeScene; }
		set { beforeScene = value; }
	}

	private void Awake()
	{
		Logger.Log( "Application.Awake" );
		appLocalNotification.register();
		
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.orientation = ScreenOrientation.AutoRotation;

		// checkTutorial_quest is not read back from PlayerPrefs, so it starts every run false even
		// though shortcutBar_onSelect saves it.
		if(checkTutorial_quest) {
			checkTutorial_quest = false;
		}
		
		// Flags are stored as ints where any nonzero value means true; a missing key reads 0 and
		// leaves the field as it was.
		if(PlayerPrefs.GetInt ("checkTutorial_party", 0) != 0) {
			checkTutorial_party = true;
		}
		
		if(PlayerPrefs.GetInt ("checkTutorial_rebirth", 0) != 0) {
			checkTutorial_rebirth = true;
		}
		
		if(PlayerPrefs.GetInt ("checkTutorial_enhance", 0) != 0) {
			checkTutorial_enhance = true;
		}
		
		if(PlayerPrefs.GetInt ("checkTutorial_quest_2_clear", 0) != 0) {
			checkTutorial_quest_2_clear = true;
		}
		
		if(PlayerPrefs.GetInt ("checkIsTutorial", 0) != 0) {
			checkIsTutorial = true;
		}
		
		if(PlayerPrefs.GetInt ("checkTutorial_end", 0) != 0) {
			checkTutorial_end = true;
		}
		checkNowLoginBonus = true;

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		SmaadAdvertiser.SendConversion();
		Logger.Log( string.Format( "deviceUniqueIdentifier:{0}", Env.deviceUniqueIdentifier ) );
		// Only the first instance registers; a second one still runs the setup above but
		// ms_instance keeps pointing at the first.
		if( ms_instance != null ) {
		} else {
			ms_instance = this;
		}
	}

	public void tutorialCheckDataDelete()
	{
		PlayerPrefs.DeleteAll();
	}

	private void Start()
	{
		Logger.Log( "Application.Start" );
		open_gachaPage_num = 1;
		m_touch = Calrivio.peripheral.Touch.CreateInstance();
		// A PlayerID of 0 wipes every PlayerPrefs key; the flags Awake already copied into fields
		// keep their values for this run.
		if(pot.Env.PlayerID == 0) {
	        tutorialCheckDataDelete();
		}

		Logger.Log( string.Format( "client version:{0}:{1}"
                                     , Env.BundleVersionString
				                     , Env.clientVersionString ) );
		UsrData.loadLocalSettings();
		// The root handles shortcut selection and the back button itself, so both callbacks are
		// hooked before any scene runs.
		shortcutBar.onSelect = shortcutBar_onSelect;
		m_commonButtons.onBackEvent = backButtonTaped;
		
		// Boot order matters. Base assets are installed before master data loads, the second asset
		// set and the full json reload follow, and login comes last before the ready flag.
		// The master data load pauses after the units until ui_logo lifts it; a scene started
		// directly (startMode 1) shows no logo, so it loads straight through.
		MstData.LoadWaitProc = ( startMode == 0 );
		flowQue.Enqueue( new FlowReq( eFlow.access_domain ) );
		flowQue.Enqueue( new FlowReq( eFlow.contents_version ) );
		flowQue.Enqueue( new FlowReq( eFlow.contents_download ) );
		flowQue.Enqueue( new FlowReq( eFlow.contents_install ) );
		flowQue.Enqueue( new FlowReq( eFlow.load_mstdata ) );
		flowQue.Enqueue( new FlowReq( eFlow.contents_version_02 ) );
		flowQue.Enqueue( new FlowReq( eFlow.contents_download_02 ) );
		flowQue.Enqueue( new FlowReq( eFlow.contents_install_02 ) );
		flowQue.Enqueue( new FlowReq( eFlow.json_reload ) );
		flowQue.Enqueue( new FlowReq( eFlow.load_common ) );
		flowQue.Enqueue( new FlowReq( eFlow.init_common ) );
		flowQue.Enqueue( new FlowReq( eFlow.authorization ) );
		flowQue.Enqueue( new FlowReq( eFlow.set_rady ) );
		// A run with nonzero startMode has no logo scene, so user data is loaded here after login
		// and ready.
		if( startMode != 0 ) { flowQue.Enqueue( new FlowReq( eFlow.load_usrdata ) );}
		if( startMode == 0 ) { flowQue.Enqueue( new FlowReq_Scene( "ui_logo", false ) ); }

		// Baseline for the day-change check in Update; it is local time until SetServerTime has
		// been called.
		date = GetNowTime();

		// HUD parts stay hidden for the whole boot chain.
		disableAll();
	}
	
	DateTime date = DateTime.Now;
	private void Update()
	{
		m_touch.updateFrame( Time.deltaTime );

		//ブラウザ表示後にカメラがあったまってない感じ
		if( webviewObj != null && webviewObj.isEnd ) {
			Destroy( webviewObj.gameObject );
			webviewObj = null;
		}

		// Escape opens the quit dialog only when no purchase or API call is busy, no web view is
		// open and the body fader is in its stay state.
		if( quitDialog == null ) {
			if( Input.GetKey( KeyCode.Escape )
			&& !inAppPurcaseService.isBusy
			&& !ApiService.isBusy
			&& webviewObj == null
			&& m_bodyFader.isStay ) {
				quitDialog = dialog.showYesNo( dialogNoYes, "パペスライドを\n終了しますか？" );
			}
		} else {
			if( quitDialog.isEnd ) {
				int result = quitDialog.result;
				// A result of 1 quits the application; any other result only closes the dialog.
				switch (result) {
				case 1:
					Application.Quit ();
					break;
				default:
					break;
				}
				quitDialog.destroy ();
			}
		}

		switch( m_flow )
		{
		case eFlow._none_:
		case eFlow.idle:
		default:
			m_flow  = eFlow.idle;
			// At most one request starts per frame; a null entry is dropped and the flow stays
			// idle.
			if( 0 < flowQue.Count ) {
				FlowReq req = flowQue.Dequeue();
				if( req != null ) {
					currentReq = req;
					m_flow = currentReq.flow;
					// Fresh phase so the new flow's handler enters its start case.
					m_phase = ePhase._none_;
				}
			}
			break;
		case eFlow.access_domain:
				if( accessDomain() ){ m_flow = eFlow.idle; }
				break;
		// The first version, download and install steps pass assets_02, while the _02 steps pass
		// assets_01.
		case eFlow.contents_version:
				if( contentsVersionChange_first(MstData.AssetVersion.assets_02) ) {
					m_flow = eFlow.idle;
				}
				break;
		case eFlow.contents_download:
				if( contentsDownload(MstData.AssetVersion.assets_02) ) {
					m_flow = eFlow.idle;
				}
				break;
		case eFlow.contents_install:
				if( contentsInstall(MstData.AssetVersion.assets_02) ) {
					m_flow = eFlow.idle;
				}
				break;
		case eFlow.contents_version_02:
				// Before the tutorial end flag is set, this step is replaced by a master data
				// load: m_flow becomes load_mstdata with m_phase still _none_, so masterDataLoad
				// starts MstData.loadAllResource again, and the following _02 download and install
				// return at once through their assets_01 guard.
				if( checkTutorial_end == false )
				{
					 m_flow = eFlow.load_mstdata;
				}
				else
				{
					if( contentsVersionChange_first(MstData.AssetVersion.assets_01) ) {
					  m_flow = eFlow.idle;
					}
				}
				break;
		case eFlow.contents_download_02:
				if( contentsDownload(MstData.AssetVersion.assets_01) ) {
					m_flow = eFlow.idle;
				}
				break;
		case eFlow.contents_install_02:
				if( contentsInstall(MstData.AssetVersion.assets_01) ) {
					m_flow = eFlow.idle;
				}
				break;
		case eFlow.load_mstdata:
				// Handlers that finish clear currentReq so no stale scene request lingers.
				if( masterDataLoad() ) { currentReq = null; m_flow = eFlow.idle; }
				break;
		case eFlow.json_reload:
				// Reruns the version check with assets_all; its result also overwrites
				// m_contentsResult.
				if( contentsVersionChange_first(MstData.AssetVersion.assets_all) ) {
					m_flow = eFlow.idle;
				}
				break;
		case eFlow.authorization:
				if( authorization() ) { currentReq = null; m_flow = eFlow.idle; }
				break;
		case eFlow.load_usrdata:
				if( userDataLoad() ) { currentReq = null; m_flow = eFlow.idle; }
				break;
		case eFlow.load_common:
				if( commonLoad() ) { currentReq = null; m_flow = eFlow.idle; }
				break;
		case eFlow.init_common:
				// Nothing to wait for, so this step completes in the frame it starts.
				currentReq = null;
				m_flow = eFlow.idle;
				break;			
		case eFlow.set_rady:
				// Set after authorization in both the boot order and the queue, so isReady means
				// login has succeeded.
				ready = true;
				m_flow = eFlow.idle;
				break;
		case eFlow.scene_change:
				// After each completed change the root's back handler is put back on
				// commonButtons.
				if( sceneChange( currentReq ) ) { m_commonButtons.onBackEvent = backButtonTaped; currentReq = null; m_flow = eFlow.idle; }
				break;
		case eFlow.scene_pop:
				// Only acts when popup left a backScene; otherwise the flow returns to idle with
				// nothing done.
				if( backScene != null ) {
					currentScene.dispose();
					m_commonButtons.onBackEvent = backButtonTaped;
					Destroy( currentScene.gameObject );
					// Restores the HUD layout captured when the scene under the popup was changed
					// to.
					settings = backSettings;
					currentScene = backScene;
					currentScene.gameObject.SetActive( true );
					currentScene._state_stay();
					currenSceneName = backScene.name;
					currentScene.onFocus( true );
					backScene = null;
					bodyFader.fadeIn();
				}
				m_flow = eFlow.idle;
				break;
		case eFlow.scene_fadeout:
				// fade_pass skips one fade-out, so a SceneDestroyPass call lets the next scene
				// change start without fading.
				if( fade_pass ) {
					fade_pass = false;
					//push back やpopback を回避するためのフラグ
					currentReq = null;
					m_flow = eFlow.idle;
				} else if( sceneFadeout( currentReq ) ) { currentReq = null; m_flow = eFlow.idle; }  
				break;
		case eFlow.restart:
				// Releases all loaded data and reloads the first scene; _none_ is handled as idle
				// on the next frame.
				startMode = 0;
				MstData.releaseAll();
				UsrData.releaseAll();
				RuntimeData.releaseAll();
				Resources.UnloadUnusedAssets();
				Application.LoadLevel (0);
				m_flow = eFlow._none_;
				break;
		case eFlow.data_migration:
				// Queues a reboot without the domain lookup or the logo scene; here the _02 asset
				// steps come before the master data load, and the first scene is reloaded after
				// queueing.
				MstData.releaseAll();
				UsrData.releaseAll();
				RuntimeData.releaseAll();
				Resources.UnloadUnusedAssets();
				disableAll();
				sceneStack.Clear();
				MstData.LoadWaitProc = false;
				flowQue.Enqueue(new FlowReq( eFlow.scene_fadeout ));
				flowQue.Enqueue( new FlowReq( eFlow.contents_version ) );
				flowQue.Enqueue( new FlowReq( eFlow.contents_download ) );
				flowQue.Enqueue( new FlowReq( eFlow.contents_install ) );
				flowQue.Enqueue( new FlowReq( eFlow.contents_version_02 ) );
				flowQue.Enqueue( new FlowReq( eFlow.contents_download_02 ) );
				flowQue.Enqueue( new FlowReq( eFlow.contents_install_02 ) );
				flowQue.Enqueue( new FlowReq( eFlow.load_mstdata ) );
				flowQue.Enqueue( new FlowReq( eFlow.json_reload ) );
				flowQue.Enqueue( new FlowReq( eFlow.authorization ) );
				flowQue.Enqueue( new FlowReq( eFlow.load_usrdata ) );
				Application.LoadLevel (0);
				m_flow = eFlow._none_;
				break;
		case eFlow.date_changed:
			// First frame shows the dialog, later frames wait for it to end, then the data chain
			// is queued again ending in ui_home.
			if(dateChangetDialog == null) {
				dateChangetDialog = dialog.showYesNo (dialogOk, MstData.LibraryTextData["dt1001"]);

			} else {
				if( dateChangetDialog.isEnd ) {
					
					dateChangetDialog.destroy();
					dateChangetDialog = null;
					disableAll();
					sceneStack.Clear();
					MstData.LoadWaitProc = false;
					flowQue.Enqueue(new FlowReq( eFlow.scene_fadeout ));
					flowQue.Enqueue( new FlowReq( eFlow.contents_version ) );
					flowQue.Enqueue( new FlowReq( eFlow.contents_download ) );
					flowQue.Enqueue( new FlowReq( eFlow.contents_install ) );
					flowQue.Enqueue( new FlowReq( eFlow.contents_version_02 ) );
					flowQue.Enqueue( new FlowReq( eFlow.contents_download_02 ) );
					flowQue.Enqueue( new FlowReq( eFlow.contents_install_02 ) );
					flowQue.Enqueue( new FlowReq( eFlow.load_mstdata ) );
					flowQue.Enqueue( new FlowReq( eFlow.json_reload ) );
					flowQue.Enqueue( new FlowReq( eFlow.authorization ) );
					flowQue.Enqueue( new FlowReq( eFlow.load_usrdata ) );
					flowQue.Enqueue( new FlowReq_Scene( "ui_home", false ) );

					// _none_ is treated as idle next frame, so the queued fade-out runs first.
					m_flow = eFlow._none_;

				}
			}
			break;
		}

		// Day-change detection is off while the tutorial is active.
		if( pot.UsrData.LocalSettings.isTutorial == false )
		{
			//前回から日付が変わっていたら
			if( date.Date != GetNowTime().Date )
			{
				// Fires only when no flow, purchase, API call, web view, top menu or popup is
				// active and the fader is still. date is moved forward before queueing, so one
				// change queues one date_changed; for example a baseline at 23:59 and a check at
				// 00:01 give different Date values.
				if( m_flow == eFlow.idle
					&& !m_restart_lock
					&& !inAppPurcaseService.isBusy
					&& !ApiService.isBusy
					&& webviewObj == null
					&& topMenu == null
					&& backScene == null
					&& m_bodyFader.isStay )
				{
					date = GetNowTime();
					flowQue.Enqueue(new FlowReq( eFlow.date_changed ) );
				}
			}
		}

		if( audioSourceBgm != null ) {
			// Runs every frame so a change in the volume setting takes effect without a restart.
			BGM_VOLUME( audioSourceBgm );
		}
	}

	public bool contentsVersionChange_first( MstData.AssetVersion version)
	{
		Debug.Log ( " 読み込むサーバー番号 : " + (int)version);
		// The assets_01 set is skipped until checkTutorial_end is set.
		if( version == MstData.AssetVersion.assets_01 && !checkTutorial_end) return true;
		
		switch( m_phase )
		{
			case ePhase.contents_version_load:
			default:
				m_phase = ePhase.contents_version_loading;
				// The callback result goes to m_contentsResult: a negative value is an error and
				// any other value completes the step.
				StartCoroutine( MstData.loadAndCheckAssetsContents( (result)=>
					{
						m_contentsResult = result;
						if( m_contentsResult < 0 ){		m_phase = ePhase.contents_version_error; }
						else {m_phase = ePhase.contents_version_loaded;}
					},version) );
				break;
			case ePhase.contents_version_loading:
				break;
			case ePhase.contents_version_loaded:
				return true;
			case ePhase.contents_version_error:
				// Back to the start case, so the next frame starts a new check.
				m_phase = ePhase.contents_version_load;
				//成功するまで再試行
				break;
		}
		return false;
	}

	/// <summary>
	/// Result of the last version check; 0 makes contentsDownload and contentsInstall return true
	/// at once, and it starts at 1.
	/// </summary>
	private int m_contentsResult = 1;
	private bool accessDomain()
	{
		switch( m_phase )
		{
		case ePhase.access_domain_load:
		default:
			m_phase = ePhase.access_domain_loading;
			// Completion is read from MstData.IsUrlready, not from a callback.
			StartCoroutine( MstData.loadAccessDomain( null, null ) );
			break;
		case ePhase.access_domain_loading:
			if( MstData.IsUrlready) { m_phase = ePhase.access_domain_loaded; return true; }
			break;
		case ePhase.access_domain_loaded:
			return true;
		case ePhase.access_domain_error:
			m_phase = ePhase.access_domain_load;
			//成功するまで再試行
			break;							
		}
		return false;
	}

	/// <summary>
	/// Same retry pattern as contentsVersionChange_first but through MstData.loadAndCheckContents
	/// with no asset set.
	/// </summary>
	private bool contentsVersion()
	{
		switch( m_phase )
		{
		case ePhase.contents_version_load:
		default:
			m_phase = ePhase.contents_version_loading;
			StartCoroutine( MstData.loadAndCheckContents( (result)=>
				{
					m_contentsResult = result;
					if( m_contentsResult < 0 )	{ m_phase = ePhase.contents_version_error; }
					else						{ m_phase = ePhase.contents_version_loaded; }
				} ) );
			break;
		case ePhase.contents_version_loading:
			break;
		case ePhase.contents_version_loaded:
			return true;
		case ePhase.contents_version_error:
			m_phase = ePhase.contents_version_load;
			//成功するまで再試行
			break;
		}
		return false;
	}


	private bool contentsDownload( MstData.AssetVersion version )
	{
		// Same assets_01 guard as the version check, so all three _02 steps are skipped together
		// before the tutorial end.
		if( version == MstData.AssetVersion.assets_01 && !checkTutorial_end ) return true;
		
		if (m_contentsResult == 0 ) { return true; }

		switch( m_phase )
		{
		case ePhase.contents_download:
		default:
			progressBar.gameObject.SetActive( true );
			// Progress is counted in the same unit as contentsInfo.Length; for example 512
			// received of 2048 shows downloading...25.0%.
			progressBar.Max = MstData.contentsInfo.Length;
			progressBar.Value = 0;
			loadingText.gameObject.SetActive ( true );
			updateInfoText.gameObject.SetActive ( true );
			loadingText.text = "downloading...0%";
			updateInfoText.text = string.Format( "dat.{0}", MstData.contentsInfo.VersionString );
			
			ApiService.contentsDownload( MstData.contentsInfo, ( int status, object result, object usr_data ) => {
				switch( status )
				{
				case ApiService.Contents.STATUS_DOWNLOAD_START: break;
				case ApiService.Contents.STATUS_DOWNLOADING: 	{
					float progress = (float)result;
					progressBar.Value = progress;
					loadingText.text = string.Format( "downloading...{0:0.0}%", progress / MstData.contentsInfo.Length * 100f );
				} break;
				// Only STATUS_DOWNLOADED moves the phase on; this step waits for no other status.
				case ApiService.Contents.STATUS_DOWNLOADED: m_phase = ePhase.contents_downloaded; break;
				}
			}, null );
			
			m_phase = ePhase.contents_downloading;
			break;
		case ePhase.contents_downloading:
			break;
		case ePhase.contents_downloaded:
			progressBar.gameObject.SetActive( false );
			loadingText.text = string.Empty;
			loadingText.gameObject.SetActive ( false );
			return true;
		}
		
		return false;
	}
	
	private bool contentsInstall( MstData.AssetVersion version )
	{
		if( version == MstData.AssetVersion.assets_01 && !checkTutorial_end ) return true;
		
		if (m_contentsResult == 0 ) { return true; }

		// Archive location in the cache, built on every call because the downloaded file name
		// comes from contentsInfo.
		string contentFile = string.Format( "{0}/{1}", Env.CachePath, MstData.contentsInfo.Name );
		switch( m_phase )
		{
		case ePhase.contents_install:
		default:
			progressBar.gameObject.SetActive( true );
			progressBar.Max = 1;
			progressBar.Value = 0;
			loadingText.gameObject.SetActive ( true );
			string Path = contentFile;
			Logger.Log( string.Format("install from {0}", Path ));
			m_phase = ePhase.contents_installing;
			// Extracts into Env.StoragePath; the percentage uses integer division, so 3 of 12
			// files shows 25 and 2 of 3 shows 66.
			StartCoroutine( Zip.Extract( Path, Env.StoragePath, ( int status, string file, int num, int max ) => {
				switch( status )
				{
				case Zip.STATUS_EXTRACT_START: 
					loadingText.text = string.Format( "installing...0%" );
					break;
				case Zip.STATUS_EXTRACTING: 
					progressBar.Max = max;
					progressBar.Value = num;
					loadingText.text = string.Format( "installing...{0}%", num * 100 / max );
					break;
				case Zip.STATUS_EXTRACTED: 
					m_phase = ePhase.contents_installed;
					progressBar.Value = progressBar.Max;
					loadingText.text = string.Format( "installing...100%" );
					break;
				}
			} ) );
			break;
		case ePhase.contents_installing:
			break;
		case ePhase.contents_installed:
			// The archive is deleted only after extraction has reported completion.
			if( System.IO.File.Exists(contentFile) ) { System.IO.File.Delete( contentFile ); }
			progressBar.gameObject.SetActive( false );
			loadingText.gameObject.SetActive ( false );
			updateInfoText.gameObject.SetActive ( false );
			return true;
		}

		return false; 
	}

	int nowTutorialSabStep = 0;
	private bool authorization()
	{
		switch( m_phase )
		{
		case ePhase.auth_create:
		default:
			// A player with no ID is created first; PlayerPrefs are wiped and the tutorial step is
			// set before moving to login.
			if( pot.Env.PlayerID == 0 ) {
				tutorialCheckDataDelete();
				m_phase = ePhase.auth_wait;
				// auth_wait holds the handler idle until this callback picks the next phase.
				pot.UsrData.playerCreate( ( status, data, usr_data ) =>
				{
					if( status == ApiService.API_EVENT_SUCCESS ) {
						pot.Env.PlayerID = pot.UsrData.Status.PlayerID;
						pot.UsrData.tutolialStep(0, 1);
						m_phase = ePhase.auth_login;
					} else {
						m_phase = ePhase.auth_error;
					}
				}, null );
			} else {
				m_phase = ePhase.auth_login;
			}
			break;
		case ePhase.auth_wait:
			//待ち
			break;
		
		case ePhase.auth_login:
			m_phase = ePhase.auth_wait;
					
			pot.UsrData.playerLogin( ( status, data, usr_data ) =>
				{
					if(status == ApiService.API_EVENT_SUCCESS ) {
						// Login data is a bool, and only true accepts the login.
						bool validate = (bool)data;

						m_phase = validate? ePhase.auth_ok : ePhase.auth_error;
					} else {
						m_phase = ePhase.auth_error;
					}

				}, null );
				break;


			case ePhase.auth_error:

			// Keeps touch input running while the failure dialog is shown.
			updateControl();
			
			if(loginFailDialog == null) {
				loginFailDialog = dialog.showOk (dialogOk, MstData.LibraryTextData["dt5002"]);
				
			} else {
				if(loginFailDialog != null) {
					if(loginFailDialog.isEnd) {
						loginFailDialog.destroy();
						loginFailDialog = null;
						// After the dialog closes, the ID is cleared so the retry creates a new
						// player instead of logging in again.
						pot.Env.PlayerID = 0;
						m_phase = ePhase.auth_create;
					}
				}
			}


				break;
			
			case ePhase.auth_ok:
				return true;

		}
		
		return false;
	}
	
	private bool masterDataLoad()
	{
		switch( m_phase )
		{
		case ePhase.mstdata_load:
		default:
			m_phase = ePhase.mstdata_loading;
			// Completion is read from MstData.IsReady; with LoadWaitProc set, the load waits until
			// it is released elsewhere.
			StartCoroutine( MstData.loadAllResource() );
			break;
		case ePhase.mstdata_loading:
			if( MstData.IsReady ) { m_phase = ePhase.mstdata_loaded; return true; }
			break;
		case ePhase.mstdata_loaded:
			return true;
		}
		
		return false;
	}

	private bool userDataLoad()
	{
		switch( m_phase )
		{
		case ePhase.usrdata_load:
		default:
			// Any callback status counts as loaded; the status is not checked.
			StartCoroutine( UsrData.loadSyncResource( (status,result,usr_data)=>
			                                         {
				m_phase = ePhase.usrdata_loaded;
			} ) );
			m_phase = ePhase.usrdata_loading;
			break;
		case ePhase.usrdata_loading:
			break;
		case ePhase.usrdata_loaded:
			return true;
		}
		
		return false;
	}

	private bool commonLoad()
	{
		switch( m_phase )
		{
		case ePhase.common_load:
		default:
		{
			m_phase = ePhase.common_loading;
			// Completion is signalled by commonLoading one frame later, not by
			// RuntimeData.loadResource.
			StartCoroutine( commonLoading() );
            RuntimeData.requestLoadBundle("EFFECTS", null);
            RuntimeData.requestLoadSE();
			StartCoroutine( RuntimeData.loadResource() );
		} break;
		case ePhase.common_loading:
			break;
		case ePhase.common_loaded:
			return true;
		}
		
		return false;
	}

	IEnumerator commonLoading()
	{
		yield return null;
		m_phase = ePhase.common_loaded;
	}

	/// <summary>
	/// Loads the requested scene additively but keeps it inactive until the scene_start phase
	/// records navigation state.
	/// </summary>
	private bool sceneChange( FlowReq req )
	{
		FlowReq_Scene req_ = req as FlowReq_Scene;
		switch( m_phase )
		{
		case ePhase.scene_load:
		default:
			req_.nextSceneOpe = Application.LoadLevelAdditiveAsync( req_.scene_name );
			// Unity stops an async load at 0.9 progress while activation is disallowed, so 0.9
			// means ready to activate.
			req_.nextSceneOpe.allowSceneActivation = false;
			m_phase = ePhase.scene_loading;
			break;
		case ePhase.scene_loading:
			if( req_.nextSceneOpe.progress >= 0.9f ) { m_phase = ePhase.scene_loaded; }
			break;
		case ePhase.scene_loaded:
			// One extra frame passes between load and activation.
			m_phase = ePhase.scene_start;
			break;
		case ePhase.scene_start:
			// The scene being left is pushed only for push requests, when a current name is known
			// and it is not the doll status or party set scene.
			if (req_.push &&
			    !string.IsNullOrEmpty (currenSceneName) &&
			    currenSceneName != dollstatusSceneName && 
			    currenSceneName != partySetSceneName) {
				sceneStack.Push (currenSceneName);
				beforeScene = currenSceneName;
			}
			// HUD state at this moment is what scene_pop will later restore.
			backSettings = settings;
			currenSceneName = req_.scene_name;
			req_.nextSceneOpe.allowSceneActivation = true;
			// Phase cleared so the next request starts cleanly.
			m_phase = ePhase._none_;
			return true;
		}
		
		return false;
	}
	
	private bool sceneFadeout( FlowReq req )
	{
		switch( m_phase )
		{
		default:
			bodyFader.fadeOut();
			m_phase = ePhase.scene_fadeout;
			break;
		case ePhase.scene_fadeout:
			// Stay also completes the step, so a fader that is not covering still lets the flow go
			// on.
			if( bodyFader.isCoverd || bodyFader.isStay ) { m_phase = ePhase._none_; return true; }
			break;
		}
		
		return false;
	}
	
	private dialog loginFailDialog;
	private dialog dateChangetDialog;
	/// <summary>
	/// Hides any open top menu and the HUD and fades the body out directly, without queueing a
	/// flow.
	/// </summary>
	public virtual void fadeOut()
	{


		if( topMenu != null ) {
			shortcutBar.selected = ShortcutBar.eItem.none;
			topMenu.hide();
			topMenu = null;
			currenTopMenu = null;
			shortcutBar.selected = ShortcutBar.eItem.none;
		}

		if(currentScene != null) {
			currentScene._state_none();
		}
		if(backScene != null) {
			Destroy(backScene.gameObject);
			backScene = null;
		}
		shortcutBar.hide();
		headerBar.hide();
		commonButtons.hide();
		telopBar.hide();
		bodyFader.fadeOut ();
	}
	
	/// <summary>
	/// Returns to the previous screen: a popup is closed by scene_pop, otherwise the top of
	/// sceneStack is loaded without pushing, and with an empty stack ui_home is loaded.
	/// </summary>
	public virtual void fadeToBack()
	{
		if( topMenu != null ) {
			shortcutBar.selected = ShortcutBar.eItem.none;
			topMenu.hide();
			topMenu = null;
			currenTopMenu = null;
			shortcutBar.selected = ShortcutBar.eItem.none;
		}
		
		if(currentScene != null) {
			currentScene._state_none();
		}
		if(backScene != null) {
			commonButtons.hide();
			flowQue.Enqueue(new FlowReq( eFlow.scene_fadeout ));
			flowQue.Enqueue(new FlowReq( eFlow.scene_pop ));
		} else {
			if( 0 < sceneStack.Count ) {
				commonButtons.hide();
				string scene = sceneStack.Pop();
				Logger.Log( string.Format( "ui_root.fadeToBack({0})", scene ) );
				flowQue.Enqueue(new FlowReq( eFlow.scene_fadeout ));
				flowQue.Enqueue(new FlowReq_Scene( scene, false ));
			} else {
				commonButtons.hide();
				Logger.Log( string.Format( "ui_root.fadeToBack(null)" ) );
				flowQue.Enqueue(new FlowReq( eFlow.scene_fadeout ));
				flowQue.Enqueue(new FlowReq_Scene( "ui_home", false));
			}
		}
	}

	/// <summary>
	/// Leaves for nextScene after a fade-out, discarding any popup; push records the current scene
	/// on sceneStack.
	/// </summary>
	public virtual void fadeToEnd( string nextScene, bool push )
	{
		if( topMenu != null ) {
			shortcutBar.selected = ShortcutBar.eItem.none;
			topMenu.hide();
			topMenu = null;
			currenTopMenu = null;
			shortcutBar.selected = ShortcutBar.eItem.none;
		}
		
		if(currentScene != null) {
			currentScene._state_none();
		}
		if(backScene != null) {
			Destroy(backScene.gameObject);
			backScene = null;
		}

		commonButtons.hide();
		flowQue.Enqueue(new FlowReq( eFlow.scene_fadeout ));
		flowQue.Enqueue(new FlowReq_Scene( nextScene, push ));
	}
		
	/// <summary>
	/// The backScene parameter shadows the field, so this.backScene is the popup being discarded.
	/// </summary>
	public virtual void fadeToEnd( string nextScene, string backScene )
	{
		if( topMenu != null ) {
			shortcutBar.selected = ShortcutBar.eItem.none;
			topMenu.hide();
			topMenu = null;
			currenTopMenu = null;
			shortcutBar.selected = ShortcutBar.eItem.none;
		}
		// Returns after closing the top menu when nextScene is already shown, so nothing fades.
		if (currenSceneName == nextScene) return;
		
		if(currentScene != null) {
			currentScene._state_none();
		}
		if(this.backScene != null) {
			Destroy(this.backScene.gameObject);
			this.backScene = null;
		}
		commonButtons.hide();
		Logger.Log( string.Format( "ui_root.fadeToEnd({0})", nextScene ) );
		// The stack is replaced by the single given scene, which becomes the back target.
		sceneStack.Clear();
		sceneStack.Push( backScene );
		beforeScene = backScene;
		flowQue.Enqueue(new FlowReq( eFlow.scene_fadeout ));
		flowQue.Enqueue(new FlowReq_Scene( nextScene, false ));
	}
		
	/// <summary>
	/// A call with only a scene name binds here with an empty array, which leaves sceneStack empty
	/// so a later fadeToBack lands on ui_home.
	/// </summary>
	public virtual void fadeToEnd( string nextScene, params string[] backScenes )
	{
		if( topMenu != null ) {
			shortcutBar.selected = ShortcutBar.eItem.none;
			topMenu.hide();
			topMenu = null;
			currenTopMenu = null;
			shortcutBar.selected = ShortcutBar.eItem.none;
		}
		
		if(currentScene != null) {
			currentScene._state_none();
		}
		if(backScene != null) {
			Destroy(backScene.gameObject);
			backScene = null;
		}
		commonButtons.hide();
		Logger.Log( string.Format( "ui_root.fadeToEnd({0})", nextScene ) );
		sceneStack.Clear();
		// Names are pushed in order, so the last one is on top; fadeToEnd("x", "a", "b") makes
		// back go to "b", then "a".
		foreach( string scene in backScenes ) { sceneStack.Push( scene ); beforeScene=scene; }
		flowQue.Enqueue(new FlowReq( eFlow.scene_fadeout ));
		flowQue.Enqueue(new FlowReq_Scene( nextScene, false ));
	}

	/// <summary>
	/// Same as fadeToEnd(string, bool) but calls _state_none on currentScene without checking it
	/// for null.
	/// </summary>
	public virtual void fadeToEnd2( string nextScene, bool push )
	{
		if( topMenu != null ) {
			shortcutBar.selected = ShortcutBar.eItem.none;
			topMenu.hide();
			topMenu = null;
			currenTopMenu = null;
			shortcutBar.selected = ShortcutBar.eItem.none;
		}
		
		currentScene._state_none();
		if(backScene != null) {
			Destroy(backScene.gameObject);
			backScene = null;
		}
		commonButtons.hide();
		flowQue.Enqueue(new FlowReq( eFlow.scene_fadeout ));
		flowQue.Enqueue(new FlowReq_Scene( nextScene, push ));
	}
	
	/// <summary>
	/// Last name ends up on top and in beforeScene, matching the params fadeToEnd overload.
	/// </summary>
	public void setSceneStack( params string[] backScenes )
	{
		sceneStack.Clear();
		foreach( string scene in backScenes ) {
			sceneStack.Push( scene );
			beforeScene = scene;
		}
	}
	
	public void clearSceneStack()
	{
		sceneStack.Clear();
	}

	public void disableAll()
	{
		m_headerBar.gameObject.SetActive(false );
		m_shortcutBar.gameObject.SetActive( false );
		m_telopBar.gameObject.SetActive( false );
		m_commonButtons.gameObject.SetActive( false );
		m_backgroundSprite.gameObject.SetActive( false );
	}

	public void enableAll()
	{
		m_headerBar.gameObject.SetActive(true );
		m_shortcutBar.gameObject.SetActive( true );
		m_telopBar.gameObject.SetActive( true );
		m_commonButtons.gameObject.SetActive( true );
		m_backgroundSprite.gameObject.SetActive( true );
	}

	public void dispShortcutBar()
	{
		m_shortcutBar.gameObject.SetActive( true );
	}

	public void setUiQuestFlag(bool value)
	{
		ui_quest_flag = value;
	}

	public bool getUiQuestFlag()
	{
		return ui_quest_flag;
	}

	/// <summary>
	/// Like enableAll but leaves the telop bar as it is.
	/// </summary>
	public void enableTutorial()
	{
		m_headerBar.gameObject.SetActive(true );
		m_shortcutBar.gameObject.SetActive( true );
		m_commonButtons.gameObject.SetActive( true );
		m_backgroundSprite.gameObject.SetActive( true );
	}

	public void headerBarOff()
	{
		m_headerBar.gameObject.SetActive(false );
	}


	public void telopBarOff()
	{
		m_telopBar.gameObject.SetActive(false );
	}

	/// <summary>
	/// Records which HUD parts are active; the commonButtons state and back button state are stored
	/// only while commonButtons is active.
	/// </summary>
	public void HUD_save()
	{
		Dictionary<string,object> state = new Dictionary<string, object>();
		state.Add ( "m_headerBar", m_headerBar.gameObject.activeSelf );
		state.Add ( "m_shortcutBar", m_shortcutBar.gameObject.activeSelf );
		state.Add ( "m_telopBar", m_telopBar.gameObject.activeSelf );
		state.Add ( "m_commonButtons-activeSelf", m_commonButtons.gameObject.activeSelf );
		if( m_commonButtons.gameObject.activeSelf ) {
			state.Add ( "m_commonButtons", m_commonButtons.state );
			state.Add ( "m_backButtons", m_commonButtons.backButton.state );
		}
		m_HUD_save = state;
	}

	public void HUD_restore()
	{
		// Each key written by HUD_save has its own case, so only the parts that were saved are
		// restored.
		foreach( KeyValuePair<string,object> p in m_HUD_save )
		{
			switch( p.Key )
			{
				case "m_headerBar": m_headerBar.gameObject.SetActive( (bool)p.Value ); break;
				case "m_shortcutBar": m_shortcutBar.gameObject.SetActive( (bool)p.Value ); break;
				case "m_telopBar": m_telopBar.gameObject.SetActive( (bool)p.Value ); break;
				case "m_commonButtons-activeSelf": m_commonButtons.gameObject.SetActive( (bool)p.Value ); break;
				case "m_commonButtons": m_commonButtons.show( (commonButtons.eState)((int)p.Value) ); break;
				case "m_backButtons": m_commonButtons.backButton.state = (int)p.Value; break;
			}
		}
	}

	public Settings settings
	{
		get
		{
			// A new snapshot is built on each read, so changing it later does not touch the HUD.
			Settings v = new Settings();
			v.headerBar = m_headerBar.gameObject.activeSelf;
			v.shortcutBar = m_shortcutBar.gameObject.activeSelf;
			v.telopBar = m_telopBar.gameObject.activeSelf;
			v.commonButtons = m_commonButtons.gameObject.activeSelf;
			v.commonButtons_state = m_commonButtons.state;
			v.backgroundSprite = m_backgroundSprite.gameObject.activeSelf;
			return v;
		}
		set
		{
			m_headerBar.gameObject.SetActive( value.headerBar );
			m_shortcutBar.gameObject.SetActive( value.shortcutBar );
			m_telopBar.gameObject.SetActive( value.telopBar );
			// When commonButtons should be on, only its state is applied and its active flag is
			// left alone; when off, the object is deactivated.
			if( value.commonButtons ) { m_commonButtons.state = value.commonButtons_state; } else { m_commonButtons.gameObject.SetActive( value.commonButtons ); }
	    	m_backgroundSprite.gameObject.SetActive( value.backgroundSprite );
		}
	}
	
	/// <summary>
	/// Makes scene current and disposes the old one, unless SceneDestroyPass asked to keep it, in
	/// which case it is held until the next activate destroys it.
	/// </summary>
	public void activate( SceneBase scene )
	{
		if( currentScene != null ) {
			if( holdScene != null ) {
				holdScene.dispose();
				Destroy( holdScene.gameObject );
			}
			
			if( holdSceneFlag ) {
				holdSceneFlag = false;
				holdScene = currentScene;
			} else {
				currentScene.dispose();
				Destroy( currentScene.gameObject );
			}
		}
		
		if( string.IsNullOrEmpty( currenSceneName ) ) {
			//UI非表示で直接アクセスした場合に、最初のシーンがnullになるので
			currenSceneName = scene.name;
		}
		
		currentScene = scene;
		currentScene.onFocus( true );
	}
	
	/// <summary>
	/// Opens scene over the current one; the current scene loses focus and waits in backScene for
	/// scene_pop.
	/// </summary>
	public void popup( SceneBase scene )
	{
		backScene = currentScene;
		if( backScene != null ) {
			backScene.onFocus( false );
		}
		
		currentScene = scene;
		currentScene.onFocus( true );
	}
	
	private dialog quitDialog;
	public webview webviewObj;
	/// <summary>
	/// The restart runs from the queue, so it starts after any job already waiting.
	/// </summary>
	internal void restart()
	{
		disableAll();
		flowQue.Enqueue(new FlowReq( eFlow.restart ));
	}

	internal void migration_start()
	{
		disableAll();
		// The flag is saved before the migration flow runs, so the reboot chain includes the
		// assets_01 steps.
		PlayerPrefs.SetInt ("checkTutorial_end", 1);
		PlayerPrefs.Save ();
		checkTutorial_end = true;
		
		flowQue.Enqueue(new FlowReq( eFlow.data_migration ));
	}

	//---------------------------------------------------
	// Sound
	public void BGM_VOLUME( AudioSource source )
	{
		// With no timer running the volume is set to setting times base_bgm_vol, for example 1.0 ×
		// 0.5 = 0.5; while cv_active_timer runs down from a positive value it is halved to 0.25.
		if( 0 >= cv_active_timer ) {
			if( source.volume != pot.UsrData.LocalSettings.SoundnBgmVolume * base_bgm_vol )
			{ source.volume = pot.UsrData.LocalSettings.SoundnBgmVolume * base_bgm_vol; }
			return;
		}
		
		cv_active_timer -= Time.deltaTime;
		if( 0 <= cv_active_timer && source.volume == pot.UsrData.LocalSettings.SoundnBgmVolume * base_bgm_vol ) {
			source.volume = pot.UsrData.LocalSettings.SoundnBgmVolume * base_bgm_vol / 2;
		}
	}

	/// <summary>
	/// Splits tag_name at every '_' or '-' and needs at least three parts; "ab_12-cd" gives ab, 12
	/// and cd and returns "ab-6_cd" with chara_number "6", while parts after the third are dropped
	/// and fewer than three give "error" for both.
	/// </summary>
	public static string SQ_TAG_NAME( string tag_name, out string chara_number )
	{
		var splits = new System.Collections.Generic.List<string>();
		var sb = new System.Text.StringBuilder();
		foreach( char c in tag_name )
		{
			if( c == '_' || c == '-' ) {
				splits.Add( sb.ToString() );
				sb.Length = 0;
			}
			else {
				sb.Append( c );
			}
		}
		splits.Add( sb.ToString() );

		if( splits.Count < 3 ) { chara_number = "error"; return "error"; }

		splits[1] = "6";
		chara_number = splits[1];

		return string.Format( "{0}-{1}_{2}", splits[0], splits[1], splits[2] );

	}
	private const string se_directory = "sound/SE/";
	public void SE( string se_name )
	{
		// Uses the clip loaded through RuntimeData when there is one, otherwise loads it from
		// Resources under sound/SE/.
		AudioClip clip = RuntimeData.GetSE( se_name );
		audioSourceSe.volume = pot.UsrData.LocalSettings.SoundSeVolume;
		if( clip != null ) {
			audioSourceSe.PlayOneShot( clip );
		} else {
			audioSourceSe.PlayOneShot( Resources.Load( se_directory + se_name ) as AudioClip );
		}
	}
	
	public void BGM_stop()
	{
		if( audioSourceBgm.isPlaying ) {
			// Clearing currentBgm lets a later BGM call with the same name start it again.
			currentBgm = null;
			audioSourceBgm.Stop ();
		}
	}
	
	public void BGM_play()
	{
		if( !audioSourceBgm.isPlaying ) {
			audioSourceBgm.Play();
		}
	}
	
	public void BGM_pause()
	{
		if( audioSourceBgm.isPlaying ) {
			audioSourceBgm.Pause();
		}
	}
	
	string currentBgm = null;
	public void BGM( string bgm_name )
	{
		// Repeating the current name does nothing, so scenes may call this every time they open.
		if( currentBgm != bgm_name ) {
			currentBgm = bgm_name;
			StartCoroutine( loadAndPlayBgmBundles( audioSourceBgm, bgm_name ) );
		}
	}

	/// <summary>
	/// Plays a clip from Resources one frame later; on a missing clip the source is stopped and
	/// emptied.
	/// </summary>
	IEnumerator loadAndPlayBgm( AudioSource source, string res_name )
	{
		yield return null;
		AudioClip clip = Resources.Load( res_name ) as AudioClip;
		
		if( clip != null ) {
			Logger.Log( string.Format( "loadAndPlayBgm({0}):ok", clip.name ) );
			source.clip = clip;
			source.Play();
			source.volume = pot.UsrData.LocalSettings.SoundnBgmVolume * base_bgm_vol;
		} else {
			source.Stop();
			source.clip = null;
			Logger.Log( string.Format( "loadAndPlayBgm({0}):error", res_name ) );
		}
		
		yield break;
	}

	IEnumerator loadAndPlayBgmBundles( AudioSource source, string res_name )
	{

		// Names not listed in LibraryAsset start no load and leave the current music playing.
		if(pot.MstData.LibraryAsset.contains(res_name) == true) {
				
			WWW www = new WWW (Env.ContentsPath+"/"+pot.MstData.LibraryAsset[res_name]);
			yield return www;
			if(!string.IsNullOrEmpty(www.error)){
				Logger.Log( string.Format( "error:{0}\n{1}", res_name, www.error ) );
			}
			AssetBundle bundle = www.assetBundle;
			var clip = bundle != null ? bundle.mainAsset as AudioClip : null;
			// Unload(false) frees the bundle but keeps the clip that was already taken from it.
			if( bundle != null ) { bundle.Unload(false); }
			www.Dispose();
			
			if( clip != null ) {
				source.clip = clip;
				source.Play();
				source.volume = pot.UsrData.LocalSettings.SoundnBgmVolume * base_bgm_vol;
			} else {
				source.Stop();
				source.clip = null;
				Logger.Log( string.Format( "loadAndPlayBgm({0}):error", res_name ) );
			}
			yield break;
		}
	}

	private float cv_active_timer = 0;
	AudioClip cv_clip = null;
	float base_bgm_vol = 0.5f;

	/// <summary>
	/// An open top menu is closed first; otherwise the tap goes to the current scene, but only
	/// while no flow is running.
	/// </summary>
	void backButtonTaped(Control sender, int id, int status)
	{
		if( topMenu != null ) {
			shortcutBar.selected = ShortcutBar.eItem.none;
			topMenu.hide();
			topMenu = null;
			currenTopMenu = null;
			shortcutBar.selected = ShortcutBar.eItem.none;
		} else {
			if( m_flow == eFlow.idle && currentScene != null ) { currentScene.onBackTaped(); }
		}
	}
	
	public bool isTutorialTap = false;
	bool m_lockMenu = false;
	void shortcutBar_onSelect( object sender, string value )
	{
		bool stop = false;
		// isTutorialTap is cleared on every selection and set only by the tutorial step
		// combinations below.
		isTutorialTap = false;

		// Outside the tutorial, any open top menu closes before the new choice is handled.
		if(pot.UsrData.LocalSettings.isTutorial == false && topMenu != null) {
			topMenu.hide();
			topMenu = null;
		}

		// Selections made while a flow is running are ignored.
		if( m_flow == eFlow.idle ) {
#region shortcutBar
			switch( value )
			{
				case "ui_home":
				case "ui_summon":
					//---ui_homeもui_summonも同じ制限なので2か所分
					if(instance.checkIsTutorial == false)
					{
						if(pot.UsrData.LocalSettings.TutorialStep == 3
						   && pot.UsrData.LocalSettings.TutorialSubStep == 3
						   && value == "ui_summon"
						)
						{
							isTutorialTap = true;
						}

						if(pot.UsrData.LocalSettings.TutorialStep == 6
						   && pot.UsrData.LocalSettings.TutorialSubStep == 3
						   && value == "ui_summon"
						   )
						{
							isTutorialTap = true;
						}
					}


					// During the tutorial, before the party flag is set, only the listed step
					// combinations pass; any other home or summon tap is stopped.
					if(instance.checkIsTutorial && instance.checkTutorial_party == false)
					{
						if(pot.UsrData.LocalSettings.TutorialStep == 3
						   && pot.UsrData.LocalSettings.TutorialStep2 == 1
						   && pot.UsrData.LocalSettings.TutorialSubStep == 7
						   && value == "ui_home"
						)
						{
							pot.UsrData.LocalSettings.TutorialStep = 6;
							// This call binds to the params overload, so the scene stack is
							// emptied before the jump.
							fadeToEnd ("ui_home");
							stop = false;
							isTutorialTap = true;
							checkTutorial_quest = true;
							PlayerPrefs.SetInt("checkTutorial_quest", 1);
							PlayerPrefs.Save();
						}
						else if(pot.UsrData.LocalSettings.TutorialStep == 3
						   && pot.UsrData.LocalSettings.TutorialStep2 == 1
						   && pot.UsrData.LocalSettings.TutorialSubStep == 11
						   && value == "ui_summon"
						   )
						{
							stop = false;
							isTutorialTap = true;
						}

						else if(pot.UsrData.LocalSettings.TutorialStep == 6
						   && pot.UsrData.LocalSettings.TutorialSubStep == 3
						   && value == "ui_summon"
						)
						{
							stop = false;
							isTutorialTap = true;
							pot.UsrData.LocalSettings.TutorialStep = 2;
						}
						else
						{stop = true;}
					}

					// Home and summon reset the back stack to ui_home, so back from either leads
					// home.
					if(currenSceneName != value && stop == false) {
						sceneStack.Clear();
						sceneStack.Push( "ui_home" );
						beforeScene = "ui_home";
						if (value == "ui_summon") {
							instance.gachaPos = -1;
						}
						fadeToEnd( value, false );
					}
					shortcutBar.selected = ShortcutBar.eItem.none;
					break;
				default:
					// During the tutorial a top menu opens only for the step combinations below.
					if(pot.UsrData.LocalSettings.isTutorial) {
						if(pot.UsrData.LocalSettings.TutorialStep == 3
						   && pot.UsrData.LocalSettings.TutorialStep2 == 1
						   && pot.UsrData.LocalSettings.TutorialSubStep == 21
						   && value == "ui_topmenu_battle"
						   )
						{
							stop = false;
							isTutorialTap = true;
						}

						else if(pot.UsrData.LocalSettings.TutorialStep == 3
						        && pot.UsrData.LocalSettings.TutorialStep2 == 1
						        && pot.UsrData.LocalSettings.TutorialSubStep == 28
						        && value == "ui_topmenu_puppet"
						)
						{
							stop = false;
							isTutorialTap = true;
						}

						else if(pot.UsrData.LocalSettings.TutorialStep == 3
						        && pot.UsrData.LocalSettings.TutorialStep2 == 1
						        && pot.UsrData.LocalSettings.TutorialSubStep == 1
						        && value == "ui_summon"
						)
						{
							stop = false;
							isTutorialTap = true;
						}

						else if(pot.UsrData.LocalSettings.TutorialStep == 3
						        && pot.UsrData.LocalSettings.TutorialStep2 == 4
						        && pot.UsrData.LocalSettings.TutorialSubStep == 105
						        && value == "ui_topmenu_puppet"
						)
						{
							stop = false;
							isTutorialTap = true;
						}

						else if(pot.UsrData.LocalSettings.TutorialStep == 4
						   && pot.UsrData.LocalSettings.TutorialStep2 == 1
						   && pot.UsrData.LocalSettings.TutorialSubStep == 7
						   && value == "ui_topmenu_battle"
						   )
						{
							stop = false;
							isTutorialTap = true;
						}

						else
						{stop = true;}
						
					}


					// Choosing the menu that is already open clears the selection instead of
					// opening it again.
					if( currenTopMenu != value && stop == false) {
						//当該TOPメニュー以外が選択された場合に画面遷移を行う
						lockMenu();
						showMenu( value );
					} else {
						currenTopMenu = null;
						shortcutBar.selected = ShortcutBar.eItem.none;
					}
					break;
			}
#endregion
		}
	}

	/// <summary>
	/// Any open top menu is closed first; the menu is a scene loaded additively, and its name is
	/// what currenTopMenu compares against.
	/// </summary>
	public void showMenu( string sceneName )
	{
		hideMenu();
		currenTopMenu = sceneName;
		Application.LoadLevelAdditive( sceneName );
	}

	public void showMenu( string sceneName, ApiService.API_EVENT closeEvent )
	{
		hideMenu();
		currenTopMenu = sceneName;
		Application.LoadLevelAdditive( sceneName );
	}
	
	public string CurrenTopMenu{ get{return currenTopMenu; } }
	public void hideMenu()
	{
		if( m_topMenu != null ) {
			m_topMenu.hide();
			m_topMenu = null;
			currenTopMenu = null;
		}
	}

	void OnApplicationPause(bool value)
	{
		// On pause the API layer is suspended and the stamina notification is scheduled; on resume
		// notifications are cancelled and server time is requested again.
		if( value ) {
			ApiService.suspend();
			setNotification();
		} else {
			ApiService.resume();
			appLocalNotification.cancelAll();
			pot.UsrData.getServerTime( null, null );
		}
	}
	
	IEnumerator OnApplicationQuit()
	{
		// Logs out and schedules the notification before quitting.
		ApiService.logout();
		setNotification();
		yield return new WaitForSeconds( 1.0f );
	}
	
	void setNotification()
	{
		appLocalNotification.cancelAll();
		DateTime time = pot.UsrData.Status.staminaDateTime;
		// Only a recovery time still in the future is scheduled.
		if( time > GetNowTime() ) {
			Logger.Log( time );
			appLocalNotification.set( time, "スタミナが回復しました！" );
		}
	}

	TopMenuScene m_topMenu = null;
	public TopMenuScene topMenu{
		get{ return m_topMenu; }
		set{ m_topMenu = value; }
	}
	
	public void unlockMenu()
	{
		m_lockMenu = false;
	}
	
	public void lockMenu()
	{
		m_lockMenu = true;
	}

	public void showUrl( string url, string title )
	{
		if( topMenu != null ) {
			shortcutBar.selected = ShortcutBar.eItem.none;
			topMenu.hide();
			topMenu = null;
			currenTopMenu = null;
			shortcutBar.selected = ShortcutBar.eItem.none;
		}

		webviewObj = webview.showUrl( webviewDialog, url, title );

		// This overload clears checkNowLoginBonus; the three-argument one does not.
		if(instance.checkNowLoginBonus == true) { instance.checkNowLoginBonus = false; }
	}

	public void showUrl( string url, string title, bool hideMenu )
	{
		if(hideMenu) {
			if( topMenu != null ) {
				shortcutBar.selected = ShortcutBar.eItem.none;
				topMenu.hide();
				topMenu = null;
				currenTopMenu = null;
				shortcutBar.selected = ShortcutBar.eItem.none;
			}
		}

		webviewObj = webview.showUrl( webviewDialog, url, title );
	}
	
	public void createTapEffect( Vector3 pos )
	{
		GameObject obj = Instantiate( tapEffect ) as GameObject;
		obj.transform.parent = transform;
		obj.transform.localPosition = pos;
		// The effect object gets the EffectSelf component added by name after it is parented to
		// the root.
		obj.AddComponent( "EffectSelf" );
	}

	public void SceneDestroyPass()
	{
		// Makes the next activate keep the current scene and the next scene_fadeout finish at
		// once.
		holdSceneFlag = true;
		fade_pass = true;
	}

	private long serverUnixTime = 0;
	/// <summary>
	/// The base is 09:00, so server seconds map to a clock nine hours ahead of UTC.
	/// </summary>
	private DateTime UNIX_EPOCH = new DateTime( 1970, 1, 1, 9, 0, 0, 0 );
	private DateTime setTime;
	public void SetServerTime(long time)
	{
		serverUnixTime = time;
		setTime = DateTime.Now;
	}
	
	public DateTime GetNowTime()
	{

		// 0 means no server time has been given, so the local clock is used. Otherwise server
		// seconds are added to the base and the local time passed since SetServerTime is added; a
		// value of 3600 with 30 seconds elapsed gives 10:00:30 on the base day.
		if( serverUnixTime != 0 ) 
		{
			DateTime setServerTime = UNIX_EPOCH.AddSeconds( serverUnixTime );
			TimeSpan getTime = DateTime.Now - setTime;
			DateTime date =  setServerTime.Add( getTime );
			return date;
		}
		return DateTime.Now;
	}

	private Control focusedControl;

	bool b_hold = false;
	float f_hold_time = 0;

	/// <summary>
	/// Routes touch 0 to the Control under it: press finds the control, hold fires once, a tap
	/// counts only over the same control, release ends the focus and move reports deltas from the
	/// last position.
	/// </summary>
	protected virtual void updateControl()
	{
		var camera = instance.controlCamera;
		if(camera==null) return;
		var touch = Calrivio.peripheral.Touch.Instance;
		Vector2 touch_pos;
		
		if( focusedControl != null && b_hold ) {
			f_hold_time += Time.deltaTime;
			// A press held 0.5 seconds without moving or releasing fires onHolded once.
			if( f_hold_time >= 0.5f ) {
				touch_pos = touch.getPosition( 0 );
				touch_pos = camera.ScreenToWorldPoint( new Vector3( touch_pos.x, touch_pos.y, -100.0f ) );
				Vector2 delta = touch_pos - lastPos;
				focusedControl.onHolded( null, touch_pos, delta );
				b_hold = false;
			}
		}

		if( focusedControl != null && touch.isTaped( 0 ) ) { 
			b_hold = false;
			touch_pos = touch.getPosition( 0 );
			touch_pos = camera.ScreenToWorldPoint( new Vector3( touch_pos.x, touch_pos.y, -100.0f ) );
			Vector2 delta = touch_pos - lastPos;
			Collider2D col = Physics2D.OverlapPoint( touch_pos );
			if( col != null ) {
				Control cont = col.gameObject.GetComponent<Control>();
				// The tap goes to the focused control only if the point is still over it.
				if( col != null && cont == focusedControl ) {
					focusedControl.onTaped( null, touch_pos, delta );
				}
			}
		}

		// Release is handled before press, so a new press in the same frame sets a new focus
		// afterwards.
		if( touch.isReleased( 0 ) ) {
			b_hold = false;
			touch_pos = touch.getPosition( 0 );
			touch_pos = camera.ScreenToWorldPoint( new Vector3( touch_pos.x, touch_pos.y, -100.0f ) );
			Vector2 delta = touch_pos - lastPos;
			if( focusedControl ) { focusedControl.onReleased( null, touch_pos, delta ); }
			focusedControl = null;
		}
		
		if( touch.isPressed( 0 ) ) {
			lastPos = camera.ScreenToWorldPoint( touch.getPosition( 0 ) );
			Collider2D collider = Physics2D.OverlapPoint( lastPos );
			if( collider != null ) {
				focusedControl = collider.GetComponent<Control>();
				if( focusedControl != null ) {
					focusedControl.onPressed( null, lastPos, Vector2.zero );
					b_hold = true;
					f_hold_time = 0f;
				}
			}
		}
		
		// Any movement cancels the pending hold, and lastPos follows the touch so each delta is
		// per move.
		if( focusedControl != null && touch.isMoved( 0 ) ) {
			b_hold = false;
			touch_pos = camera.ScreenToWorldPoint( Calrivio.peripheral.Touch.Instance.getPosition( 0 ) );
			Vector2 delta = touch_pos - lastPos;
			if( focusedControl ) { focusedControl.onMoved( null, touch_pos, delta ); }
			lastPos = touch_pos;
		}
	}

	private Vector2 lastPos = Vector2.zero;

	
	/// <summary>
	/// Runs the assets_01 check, download, install and version update as a callback chain outside
	/// the flow queue, ending in a move to ui_home.
	/// </summary>
	public void BundleTest()
	{
		int m_contentsResult = 0;
		StartCoroutine (pot.MstData.loadAndCheckAssetsContents( (result)=>
		                                                      {
			m_contentsResult = result;
			if( m_contentsResult < 0 ){		Debug.LogError( " Error!! " +  m_contentsResult); }
			else {
				Debug.LogError ( " Loaded " +  m_contentsResult );
				contentsDownloadTest();
			}
		},MstData.AssetVersion.assets_01) );

	}

	private void contentsDownloadTest()
	{
		progressBar.gameObject.SetActive( true );
		progressBar.Max = MstData.contentsInfo.Length;
		progressBar.Value = 0;
		loadingText.gameObject.SetActive ( true );
		updateInfoText.gameObject.SetActive ( true );
		loadingText.text = "downloading...0%";
		updateInfoText.text = string.Format( "dat.{0}", MstData.contentsInfo.VersionString );

		Debug.LogError(MstData.contentsInfo.Url);
		// Same progress display as contentsDownload, but completion calls contentsInstallSecond
		// directly.
		ApiService.contentsDownload( MstData.contentsInfo, ( int status, object result, object usr_data ) => {
			switch( status )
			{
			case ApiService.Contents.STATUS_DOWNLOAD_START: break;
			case ApiService.Contents.STATUS_DOWNLOADING: 	{
				float progress = (float)result;
				progressBar.Value = progress;
				loadingText.text = string.Format( "downloading...{0:0.0}%", progress / MstData.contentsInfo.Length * 100f );
			} break;
			case ApiService.Contents.STATUS_DOWNLOADED: 	{
				Debug.LogError ( " download compleated !" );
				progressBar.gameObject.SetActive( false );
				loadingText.text = string.Empty;
				loadingText.gameObject.SetActive ( false );
				contentsInstallSecond();
			} break;
			}
		}, null );
	}

	private void contentsInstallSecond()
	{
		progressBar.gameObject.SetActive( true );
		progressBar.Max = 1;
		progressBar.Value = 0;
		loadingText.gameObject.SetActive ( true );
		string contentFile = string.Format( "{0}/{1}", Env.CachePath, MstData.contentsInfo.Name );
		string Path = contentFile;

		// On completion the install hides the progress UI and calls contentsVersionChange.
		StartCoroutine( Zip.Extract( Path, Env.StoragePath, ( int status, string file, int num, int max ) => {
			switch( status )
			{
			case Zip.STATUS_EXTRACT_START: 
				Debug.Log (string.Format("extract:{0}",file));
				loadingText.text = string.Format( "installing...0%" );
				break;
			case Zip.STATUS_EXTRACTING: 
				progressBar.Max = max;
				progressBar.Value = num;
				loadingText.text = string.Format( "installing...{0}%", num * 100 / max );
				break;
			case Zip.STATUS_EXTRACTED: 
			    progressBar.Value = progressBar.Max;
				loadingText.text = string.Format( "installing...100%" );
			    if( contentFile != null ) {
					Debug.LogError ( " content File is " + contentFile );}
				progressBar.gameObject.SetActive( false );
				loadingText.gameObject.SetActive ( false );
				updateInfoText.gameObject.SetActive ( false );
				contentsVersionChange();
				break;
			}
		} ) );
	}

	public void contentsVersionChange()
	{
		bool error = false;
		bool wait = true;
		// Asks for the version update of all asset sets, then moves to ui_home through the params
		// fadeToEnd overload without waiting for the callback.
		MstData.loadAssetsContentsVersion__last( ( status, result, obj ) => {
			if( status != ApiService.API_EVENT_SUCCESS ) {
				error = true;
			}
			wait = false;
		},null,MstData.AssetVersion.assets_all );

		fadeToEnd( "ui_home" );

	}


}
