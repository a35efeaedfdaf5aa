/*
 * Runs the summon menu screen. It fetches the gacha menu from the server and keeps the entries
 * whose display period covers the current time. One entry at a time is shown on an animated
 * SummonPlate, switched by tab buttons, arrows, swipes, or an automatic advance through character
 * intro views every eight idle seconds. A draw button works out the payment kind and draw count
 * from the player's resources and opens a SummonDialog. onUpdate then walks a phase field from
 * stay through request to recived, when the screen fades to the result menu. Paid limited draws
 * use their own pair of buttons, and two tutorial step machines (6-2 and 6-4) are advanced from
 * onUpdate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using pot;

public class ui_summon : ui_template {
	/// <summary>
	/// Seconds a settled plate waits before onUpdate moves it to the next character view; compared
	/// against a running sum of Time.deltaTime.
	/// </summary>
	const float MOVE_WAIT = 8;

	/// <summary>
	/// Item name put into the confirmation text; setDialog compares useItemName against it to
	/// choose the counter suffix.
	/// </summary>
	const string HOLY_STONE = "聖魂石";
	[SerializeField] GameObject dialog_prefab;
	[SerializeField] GameObject backGround;
	[SerializeField]
	private SpriteRenderer backGroundRender;

	[SerializeField]
	GameObject summonPlatePrefab;

	[SerializeField]
	GameObject dialogPrefab;

	[SerializeField]
	GameObject impossibleDialogPrefab;

	[SerializeField]
	GameObject stoneImpossibleDialogPrefab;

	[SerializeField]
	CtrlButton leftButton;
	[SerializeField]
	CtrlButton rightButton;

	[SerializeField]
	TextButton eventButton;
	[SerializeField]
	TextButton rareButton;
	[SerializeField]
	TextButton normalButton;
	[SerializeField]
	TextButton unitListButton;
	[SerializeField]
	TextButton playButtonUp;
	SpriteRenderer playButtonUpImage;
	[SerializeField]
	TextButton playButtonDown;
	SpriteRenderer playButtonDownImage;
	[SerializeField]
	GameObject payLimitSummonPlate;
	bool checkPayLimitGacha = false;
	[SerializeField]
	TextButton limitPlayButtonUp;
	[SerializeField]
	TextButton limitPlayButtonDown;
	/// <summary>
	/// Selects which paid limited button was pressed, so limitDialogSet reads the matching cost and
	/// drawn flag.
	/// </summary>
	enum PAY_GACHA_NUM{
		up,
		down,
	}
	[SerializeField]
	SpriteRenderer gachaNameSprite;
	[SerializeField]
	TextMesh freeHolyStoneNum;
	[SerializeField]
	TextMesh payHolyStoneNum;
	[SerializeField]
	GameObject limitButton_upText;
	[SerializeField]
	GameObject limitButton_downText;
	[SerializeField]
	Sprite[] gachaName;
	SpriteRenderer limitButtonSprite_up;
	SpriteRenderer limitButtonSprite_down;
	
	CtrlButton backButton;


	[SerializeField]
	GameObject buttonSelect;
	[SerializeField]
	GameObject eventButtonHighlight;
	[SerializeField]
	GameObject rareButtonHighlight;
	[SerializeField]
	GameObject normalButtonHighlight;
	/// <summary>
	/// The first three values (0, 1, 2) equal the menu_list indices that the tab buttons pass to
	/// ChangePlate, so onInit casts now_show_plate straight to this enum; none is the value before
	/// onInit picks a page.
	/// </summary>
	enum BUTTON_TYPE {
		normal_button,
		rare_button,
		event_button,
		none,
	}

	/// <summary>
	/// State for onUpdate's switch. stay means TapCheck watches the open dialog, request means the
	/// draw call is in flight, recived means the status reload finished, wait_shop means the
	/// purchase screen is open, and error means an error dialog is showing.
	/// </summary>
	enum PHASE {
		none,
		stay,
		request,
		recived,
		wait_shop,
		error,
	}

	/// <summary>
	/// The plate currently on screen; ChangePlate moves it into summon_plate_list when it starts
	/// its exit animation.
	/// </summary>
	SummonPlate summon_plate = new SummonPlate();
	/// <summary>
	/// Plates still playing their exit animation; doCleanup destroys and removes each one once it
	/// reports isEnd, and both ChangePlate overloads refuse to run while this list is not empty.
	/// </summary>
	List<SummonPlate> summon_plate_list = new List<SummonPlate>();
	/// <summary>
	/// Menu entries inside their display window, in the order summonMenu.Items enumerates them;
	/// now_show_plate indexes into this list.
	/// </summary>
	List<UsrSummonMenuItem> menu_list = new List<UsrSummonMenuItem>();

	[SerializeField]
	TextMesh infoText;

	[SerializeField]
	headerNum labelStone;

	[SerializeField]
	headerNum labelTicket;

	[SerializeField]
	headerNum labelCoin;
	
	[SerializeField]
	headerNum labelGachaPoint;

	/// <summary>
	/// Draw mode sent to UsrData.gacha. The gachaButtonSet* methods store 1 or 3, and TapCheck
	/// overrides it with 2 for a multi draw and 4 or 5 for the paid limited buttons.
	/// </summary>
	int type = 1;				// ガチャの種類
	/// <summary>
	/// Cost of one draw in the chosen currency. When reached through gachaStateCheck it is never
	/// zero, because each setter runs only after its price check passed (free fixes it at 1); this
	/// keeps setGachaDrawNum from dividing by zero.
	/// </summary>
	int unit_price = 1;			// 1回あたりのポイント
	string useItemName = string.Empty;

	[SerializeField]
	GameObject illustFrame;
	[SerializeField]
	Sprite[] buttonImage;
	public bool limitGachaCheck = true;
	private Color enableColor = new Color(1.0f ,1.0f ,1.0f);
	private Color disableColor = new Color(0.5f ,0.5f ,0.5f);
	[SerializeField]
	TextMesh[] useStoneNumText;
	string payUseItemName = string.Empty;
	private TextMesh useStoneNumNormalGacha_up = new TextMesh();
	private TextMesh useStoneNumNormalGacha_down = new TextMesh();

	SpriteRenderer buttonSpriteState;

	/// <summary>
	/// Path appended to Env.wevBaseUrl, optionally with a #gacha_ anchor, when the content list
	/// page is opened.
	/// </summary>
	public static string SUMMON_URL = "/menu/summon"; // WEBカレントメニュー用

	/// <summary>
	/// Page requested from outside; onInit copies ui_root's page number into it and resets it to -1
	/// after use.
	/// </summary>
	public static int open_gacha_page = -1;
	private BUTTON_TYPE buttonType = BUTTON_TYPE.none;

	/// <summary>
	/// Pointer x at press and at the last move; select_onReleased compares them to pick the swipe
	/// direction.
	/// </summary>
	private Vector3 focus_before = Vector3.zero;
	private Vector3 focus_after = Vector3.zero;

	private bool checkPayLimitStoneState = false;
	static public newtutorial_6_2 tutorial_scene_6_2;
	bool checkPayLimitGachaSet = false;
	SpriteRenderer illustImage;
	Vector3 illustOriginPos;
	float illustOriginHeight;

	/// <summary>
	/// Recomputed by gachaStateCheck each time a page is shown or a dialog is opened.
	/// </summary>
	SummonDialog.PointTypes point_type;
	/// <summary>
	/// Number of draws the player can afford right now, capped at 10; 0 means the gacha cannot be
	/// drawn.
	/// </summary>
	int draw;
	/// <summary>
	/// Total cost of draw draws, i.e. unit_price * draw; shown in the message for multi draws.
	/// </summary>
	int continuity_point;
	bool multi_flag;
	/// <summary>
	/// Index of the character view on the current plate, from 0 to CharaIntro.Count inclusive, so
	/// there are Count + 1 positions.
	/// </summary>
	int chara_pos;
	/// <summary>
	/// anime_stay_check waits for the new plate to settle; time_check then lets onUpdate count
	/// toward MOVE_WAIT.
	/// </summary>
	bool anime_stay_check;
	bool time_check;
	float move_wait_time;
	PHASE phase;
	DollSurplusDialog doll_surplus_dialog;
	/// <summary>
	/// Index into menu_list of the entry being shown.
	/// </summary>
	int now_show_plate;

	/// <summary>
	/// Starts a player status reload with no callback, then the menu fetch. The menu arrives
	/// asynchronously, so the screen cannot build until onRequesting sees it.
	/// </summary>
	protected override bool onRequest()
	{
		//---------------------------------
		//ガチャメニューの取得
		//---------------------------------
		pot.UsrData.loadPlayerStatus(null, null);
		// The callback stores the menu, which onRequesting waits for; a failed request leaves the
		// screen instead.
		pot.UsrData.gachaMenu(
			(int status, System.Object result, System.Object obj) =>
			{
				//---------------------------------
				//結果を退避
				//---------------------------------
				summonMenu = result as pot.UsrSummonMenu;
				if (summonMenu == null) { fadeToBack(); Destroy(gameObject); }
			},
			this
		);
		return base.onRequest();
	}
	protected override bool onRequesting()
	{
		// Stays false until the gachaMenu callback stores a non-null menu, which holds the request
		// step open until then.
		return summonMenu != null;
	}

	private pot.UsrSummonMenu summonMenu;
	/// <summary>
	/// Wires every button handler, fills the header counters, filters the menu into menu_list, and
	/// chooses the starting page. It then creates the first plate and fills the page through
	/// SetGachaInfo. In the tutorial it locks the UI and starts tutorial 6-2.
	/// </summary>
	protected override bool onInit() {
		open_gacha_page = ui_root.instance.open_gachaPage_num;
		
		now_show_plate = ui_root.instance.open_gachaPage_num;
		root.enableAll();

		headerBar.onInit();
		commonButtons.show(global::commonButtons.eState.summon);
		root.headerBarOff();

		root.telopBarOff();
		if (backGround != null) {
			backGround.SetActive(true);
		}

		// Telop text for the summon scene; onUpdate refreshes it whenever the telop bar reports
		// LoopChange.
		root.telopBar.Text = MstData.LibraryTelopData.GetTelopData(MstLibraryTelopData.SecenKind.Summon).Sentence;

		SceneBase.BGM("10_Summon");

		// 左ボタンが押されたら
		if(leftButton != null) {
			// Moves to the previous character view on the same entry. Like most handlers here it
			// does nothing during the tutorial.
			leftButton.onTapedEvent = (sender, a, b) => {
				if (pot.UsrData.LocalSettings.isTutorial) {
					return;
				}
				ChangePlate(
					SummonPlate.eAnimeState.show_left,
					SummonPlate.eAnimeState.close_right
				);
			};
		}

		// 右ボタンが押されたら
		if(rightButton != null) {
			rightButton.onTapedEvent = (sender, a, b) => {
				if (pot.UsrData.LocalSettings.isTutorial) {
					return;
				}
				ChangePlate(
					SummonPlate.eAnimeState.show_right,
					SummonPlate.eAnimeState.close_left
				);
			};
		}

		// 限定ガチャボタンが押されたら
		if (eventButton != null)
		{
			// The index 2 passed to ChangePlate doubles as BUTTON_TYPE.event_button, and likewise
			// 1 for rare and 0 for normal below.
			eventButton.onTapedEvent = (sender, a, b) =>
			{
				if (pot.UsrData.LocalSettings.isTutorial) {
					return;
				}
				buttonType = BUTTON_TYPE.event_button;
				ChangePlate(
					SummonPlate.eAnimeState.show_right,
					SummonPlate.eAnimeState.close_left,
					2
				);
			};
		}

		// レアガチャボタンが押されたら
		if (rareButton != null)
		{
			rareButton.onTapedEvent = (sender, a, b) =>
			{
				if (pot.UsrData.LocalSettings.isTutorial) {
					return;
				}
				buttonType = BUTTON_TYPE.rare_button;
				ChangePlate(
					SummonPlate.eAnimeState.show_right,
					SummonPlate.eAnimeState.close_left,
					1
				);
			};
		}
		// ノーマルガチャボタンが押されたら
		if (normalButton != null)
		{
			normalButton.onTapedEvent = (sender, a, b) =>
			{
				if (pot.UsrData.LocalSettings.isTutorial) {
					return;
				}
				buttonType = BUTTON_TYPE.normal_button;
				ChangePlate(
					SummonPlate.eAnimeState.show_right,
					SummonPlate.eAnimeState.close_left,
					0
				);
			};
		}
		// 排出キャラ確認ボタンが押されたら
		if (unitListButton != null)
		{
			unitListButton.onTapedEvent = (sender, a, b) =>
			{
				if (pot.UsrData.LocalSettings.isTutorial) {
					return;
				}
				string url = SUMMON_URL;
				int gachaID = menu_list[now_show_plate].GachaID;
				// GachaID / 1000000 is the category: 1 normal, 2 rare, 3 event. For example
				// 3000002 gives 3, the event title and the URL SUMMON_URL + "#gacha_3000002"; any
				// other category keeps the bare SUMMON_URL.
				switch (gachaID / 1000000)
				{
				case 1:
					title = global::commonButtons.eState.summon_normal;
					url = SUMMON_URL + "#gacha_" + gachaID;
					break;

				case 2:
					title = global::commonButtons.eState.summon_rare;
					url = SUMMON_URL + "#gacha_" + gachaID;
					break;
				case 3:
					title = global::commonButtons.eState.summon_event;
					url = SUMMON_URL + "#gacha_" + gachaID;
					break;

				default:
					// 未分類
					title = global::commonButtons.eState.summon_normal;
					break;
				}
				// Opens the content list page for the shown entry in the in-app web view.
				root.showUrl(pot.Env.wevBaseUrl+url, "ガチャの内容");
			};
		}
		// ガチャボタンが押されたら
		if(playButtonUp != null) {
			// This single-draw button is the only tap handler in this file without the tutorial
			// guard, so it stays usable during the tutorial, where setDialog moves the tutorial
			// from 6-2 to 6-4.
			playButtonUp.onTapedEvent = (sender, a, b) => {
				multi_flag = false;
				setDialog();
			};
		}
		if(playButtonDown != null) {
			playButtonDown.onTapedEvent = (sender, a, b) => {
				if (pot.UsrData.LocalSettings.isTutorial) {
					return;
				}
				multi_flag = true;
				setDialog();
			};
		}

		// The limited pair goes through onTapButtonShowDialog with limitFlag true; the up button
		// is the single draw (flag false) and the down button the multi draw (flag true).
		onTapButtonShowDialog(limitPlayButtonUp ,false , true);
		onTapButtonShowDialog(limitPlayButtonDown ,true ,true);


		// Renderers cached so SetGachaInfo can swap the button sprites for each page.
		playButtonUpImage = playButtonUp.gameObject.GetComponent<SpriteRenderer>();
		playButtonDownImage = playButtonDown.gameObject.GetComponent<SpriteRenderer>();

		illustImage = illustFrame.gameObject.GetComponent<SpriteRenderer>();
		illustOriginPos = illustFrame.gameObject.transform.localPosition;
		// Height of the starting title sprite; SetGachaInfo offsets the frame from illustOriginPos
		// by the difference between each loaded sprite's height and this one.
		illustOriginHeight = illustImage.sprite.rect.height;

		// The second argument is the digit count of the relevant limit; for example a limit of
		// 999999 gives 6. Stones use the stone limit, while the ticket, coin and gacha point
		// labels use the coin limit.
		labelStone.setValue(pot.UsrData.Status.Stone ,pot.MstData.LibraryLimitData.Get(pot.LimitType.stone).ToString().Length ,true);
		labelTicket.setValue(pot.UsrData.Status.RaregachaTicket ,pot.MstData.LibraryLimitData.Get(pot.LimitType.coin).ToString().Length ,true);
		labelCoin.setValue(pot.UsrData.Status.Coin ,pot.MstData.LibraryLimitData.Get(pot.LimitType.coin).ToString().Length ,true);
		labelGachaPoint.setValue(pot.UsrData.Status.FriendPoint ,pot.MstData.LibraryLimitData.Get(pot.LimitType.coin).ToString().Length ,true);

		//---------------------------------
		//取得したガチャ一覧からリストを作る
		//---------------------------------
		DateTime nowDt = root.GetNowTime();

		foreach (KeyValuePair<int, pot.UsrSummonMenuItem> data in summonMenu.Items) {
			//表示期間外なら除外
			if (nowDt < data.Value.StartTime
				|| nowDt > data.Value.EndTime) {
				continue;
			}
			menu_list.Add(data.Value);
		}
		//--
		now_show_plate = menu_list.Count-1;

		if (open_gacha_page >= 0) {
			if (menu_list.Count > 0) 
				now_show_plate = open_gacha_page % menu_list.Count;
			open_gacha_page = -1;
		}
		//--
		now_show_plate = ui_root.instance.open_gachaPage_num;
		// Resets the shared page number to 1 for the next time this screen opens.
		ui_root.instance.open_gachaPage_num = 1;
		if (ui_root.instance.gachaPos >= 0)
		{
			now_show_plate = ui_root.instance.gachaPos;
			
		}

		if (pot.UsrData.LocalSettings.isTutorial == true)
		{
			now_show_plate = 1;
			
		}
		

		// Indexes 0 to 2 map onto the tab types; any other index highlights the rare tab.
		if (now_show_plate>= 0 && now_show_plate<3)
		{
			buttonType = (BUTTON_TYPE)now_show_plate;
		}
		else
		{
			buttonType = BUTTON_TYPE.rare_button;
		}
		//--

		InitPlateCreate();

		//------------------------------
		//ページ設定
		//------------------------------
		SetGachaInfo();

		//限定ガチャボタンの表示切替
		if (menu_list.Count < 3)
		{
			eventButton.gameObject.SetActive(false);
		} else {
			eventButton.gameObject.SetActive(true);
		}
		// The dialog reference is kept so DollSurplusDialogUpdate can drive it from onUpdate.
		this.DollSurplusCheck(dialog_prefab, out doll_surplus_dialog);

		// The tutorial disables the root UI, hides the back button and sets step1. The step1
		// setter opens the newtutorial_6_2 menu.
		if (pot.UsrData.LocalSettings.isTutorial == true)
		{
			root.disableAll();
			commonButtons.showTitleOnly(global::commonButtons.eState.summon);
			root.commonButtons.GetComponent<commonButtons>().backButton.gameObject.SetActive(false);
			TutorialStep6_2 = Tutorial6_2Phase.step1;
		}

		return true;
	}

	/// <summary>
	/// Binds a draw button. A regular button (limitFlag false) stores the multi flag and opens the
	/// regular confirmation through setDialog. A limited button also sets checkPayLimitGacha and
	/// sends up or down to limitDialogSet, depending on which field it is.
	/// </summary>
	public void onTapButtonShowDialog(TextButton button , bool flag , bool limitFlag)
	{
		if(button != null) {
			button.onTapedEvent = (sender, a, b) => {
				if (pot.UsrData.LocalSettings.isTutorial) {
					return;
				}
				//---------------------------------
				//限定フラグがtrueだったら
				//---------------------------------
				if(limitFlag == true){
					//------------------
					//複数フラグをセット
					//------------------
					multi_flag = flag;
					//------------------
					//限定フラグをセット
					//------------------
					checkPayLimitGacha = true;
					//限定フラグのボタンで状態を変える
					//上のボタンだったら
					if (button == limitPlayButtonUp)
					{
						limitDialogSet(PAY_GACHA_NUM.up);
					}
					//下のボタンだったら
					else
					{
						limitDialogSet(PAY_GACHA_NUM.down);
					}
				//---------------------------------
				//限定フラグがfalseだったら
				//---------------------------------
				}else{
					//------------------
					//複数フラグをセット
					//------------------
					multi_flag = flag;
					//------------------
					//限定フラグをfalseに
					//------------------
					checkPayLimitGacha = false;
					//------------------
					//確認ダイアログセット
					//------------------
					setDialog();	
				}
			};
		}
	}


	/// <summary>
	/// The state sense is inverted: true means not pressable and tints the sprite 0.5 grey, and
	/// false restores white.
	/// </summary>
	public void textButtonStateChange(TextButton button , bool state)
	{
		//引数にしたがって
		//ボタンの色を変えていく
		//押せない状態
		if (state == true)
		{
			button.gameObject.GetComponent<SpriteRenderer>().color = disableColor;
		}
		//押せる状態
		else
		{
			button.gameObject.GetComponent<SpriteRenderer>().color = enableColor;
		}
	}

	/// <summary>
	/// Only ever disables the button. For example, 50 paid stones with a cost of 100 greys it out
	/// and turns its collider off, and a zero paid count disables it even when the cost is 0.
	/// </summary>
	public void setLimitGachaHolyStoneCheck(TextButton button ,int useNum)
	{
		//ボタンがNULLじゃないとき
		if (button != null)
		{

			//所持数が0か使用個数より所持が少なかったとき
			if(pot.UsrData.Status.payStone == 0 ||pot.UsrData.Status.payStone < useNum){
				//押せない色に変える
				textButtonStateChange(button ,true);
				//ボタンの判定をやめる
				textButtonColliderStateChange(button ,true);
			}
		}
	}
	/// <summary>
	/// A true flag greys the button and turns its collider off. A false flag restores the white
	/// tint and turns the collider back on.
	/// </summary>
	public void setLimitGachaFlagState(TextButton button ,bool check)
	{
		//ボタンがNULLじゃないとき
		if (button != null)
		{
			//ボタンの色を設定
			textButtonStateChange(button ,check);
			//ボタンの判定を設定
			textButtonColliderStateChange(button ,check);
		}
	}

	/// <summary>
	/// Turns the BoxCollider2D off for true and on for false. The grey tint is set only for true,
	/// so restoring the colour for false is left to textButtonStateChange.
	/// </summary>
	public void textButtonColliderStateChange(TextButton button , bool state)
	{
		//コライダーがNULLじゃなければ
		if(button.GetComponent<BoxCollider2D>() != null){
			//stateがtrueだったら判定をやめる
			//stateがfalseだったら判定を受ける
			button.GetComponent<BoxCollider2D>().enabled = !state;
		}
		//状態がtrueだったら
		if (state == true)
		{
			//押せない色に
			button.GetComponent<SpriteRenderer>().color = disableColor;
		}
	}


	protected override bool onLoad()
	{
		// The two card bundles are requested only when GetBundle already returns a bundle for
		// them.
		if (RuntimeData.GetBundle("card") != null)
		{
			RuntimeData.requestLoadBundle("card");
		}

		if (RuntimeData.GetBundle("card_01") != null)
		{
			RuntimeData.requestLoadBundle("card_01");
		}

		
		// Queues every menu item's content and title bundles, plus the intro image and unit data
		// of each intro character, including items later left out of menu_list, and then starts
		// one coroutine to load them all.
		foreach (KeyValuePair<int, UsrSummonMenuItem> data in summonMenu.Items)
		{
			RuntimeData.requestLoadBundle(data.Value.Content);
			RuntimeData.requestLoadBundle(data.Value.TitleImgName);

			if (data.Value.CharaIntro != null && data.Value.CharaIntro.Count > 0)
			{
				foreach (UsrSummonCharaInfo o in data.Value.CharaIntro)
				{
					RuntimeData.requestLoadBundle(o.ImgName);
					//ユニットデータの取得とユニットの読み込み
					int puppetId = o.PuppetId;
					pot.MstUnitData u = pot.MstData.GetUnit(puppetId);

					RuntimeData.requestLoadUnit(u);
				}
			}
		}
		StartCoroutine(RuntimeData.loadResource());


		return base.onLoad();
	}

	protected override bool onLoading()
	{
		// Holds the load step until RuntimeData reports no load in progress.
		return !RuntimeData.isLoading;
	}

	SummonDialog summon_dialog;
	dialog errorDialog;

	/// <summary>
	/// Each frame it steps the active tutorial, resets the idle timer on a plate tap, and runs the
	/// automatic character advance. It then handles the web view and telop, drives the phase
	/// switch, and removes finished plates.
	/// </summary>
	protected override bool onUpdate()
	{
		if (isTutorial_6_2)
		{
			TutorialUpdate_6_2();
		}
		if (isTutorial_6_4)
		{
			TutorialUpdate_6_4();
		}
		// ドラッグされていた場合
		if (summon_plate != null) {
			// A tap on the plate restarts the idle count, so the automatic advance waits another
			// MOVE_WAIT seconds.
			if (summon_plate.TapeFlag) {
				move_wait_time = 0;
				summon_plate.TapeFlag = false;    			
			}
		}

		// Automatic advance runs only while no confirmation dialog is open and the tutorial is
		// off.
		if(summon_dialog == null && pot.UsrData.LocalSettings.isTutorial == false) {
			// 登場待ち
			if (anime_stay_check) {
				//アニメ終了待機中
				if (summon_plate != null) {
					if (summon_plate.isStay) {
						anime_stay_check = false;
						time_check = true;
					}
				}         		
			}

			if (time_check) {
				//アニメが終わっていたら時間で動かす
				move_wait_time += Time.deltaTime;
				// After 8 seconds, the plate moves to the next character view. Entries on the
				// normal tab, or without intro characters, just reset the timer. ChangePlate
				// clears time_check, and the cycle restarts when the new plate settles.
				if (move_wait_time >= MOVE_WAIT) {
					anime_stay_check = false;
					//待機時間になったので初期化
					move_wait_time = 0;
					//キャラいないと無反応
					if (buttonType != BUTTON_TYPE.normal_button && menu_list[now_show_plate].CharaIntro != null && menu_list[now_show_plate].CharaIntro.Count > 0) {
						ChangePlate(
							SummonPlate.eAnimeState.show_right,
							SummonPlate.eAnimeState.close_left
						);
					}
				}
			}
		}

		// webView
		if (webviewObj != null) {
			// While a web view object is held, phase handling and cleanup are skipped; the object
			// is destroyed once it reports isEnd.
			if (webviewObj.isEnd) {
				UnityEngine.Object.Destroy(webviewObj.gameObject);
				webviewObj = null;
			}
			return base.onUpdate();
		}

		if (root.telopBar.LoopChange)
		{
			root.telopBar.Text = MstData.LibraryTelopData.GetTelopData(MstLibraryTelopData.SecenKind.Summon).Sentence;
		}

		DollSurplusDialogUpdate(doll_surplus_dialog);

		switch(phase) {
		// In stay with no dialog, for example after an error dialog closes, setDialog reopens the
		// confirmation; TapCheck then waits for its answer.
		case PHASE.stay:
			// 確認ダイアログの生成
			if (summon_dialog == null) {
				setDialog();
			}

			// タップチェック
			TapCheck();

			break;

		// Reached from the status reload callback after a successful draw; the dialog is removed
		// before leaving the screen.
		case PHASE.recived:
			// 展開していたガチャ内容を取り除く
			summon_dialog.destroy();
			summon_dialog = null;

			if(pot.UsrData.LocalSettings.isTutorial == true)
			{

				// In the tutorial this saves tutorial step 7 sub-step 1 and closes the 6-4
				// tutorial scene before moving on.
				pot.UsrData.tutolialStep(7, 1);
				isTutorial_6_4 = false;
				if (tutorial_scene_6_4 != null)
				{
					tutorial_scene_6_4.SelfDestroy();
				}
			}
			// Leaves for the summon result menu.
			fadeToEnd("ui_summon_set", "ui_summon");
			break;
		case PHASE.wait_shop:
			// Once the top menu is no longer "ui_shop_purchase", setDialog reopens the
			// confirmation with the refreshed counts and puts the phase back to stay.
			if( root.CurrenTopMenu != "ui_shop_purchase" ) {
				setDialog();
			}
			break;
		case PHASE.error:
			// When the error dialog closes, the phase returns to stay, which reopens the
			// confirmation on the next frame.
			if( errorDialog != null && errorDialog.isEnd ) {
				errorDialog.destroy();
				errorDialog = null;
				phase = PHASE.stay;
			}
			break;
		}

		doCleanup();
		return base.onUpdate();
	}

	/// <summary>
	/// The back key first hides an open summon dialog, and only leaves the screen when none is
	/// open.
	/// </summary>
	public override void onBackTaped() {
		if( summon_dialog != null ) {
			summon_dialog.hide();
		} else {
			base.onBackTaped();
		}
	}

	/// <summary>
	/// Builds the first plate at character view 0 for the entry at now_show_plate. The battle
	/// button is hidden for the normal tab, and anime_stay_check arms the automatic advance once
	/// the plate settles.
	/// </summary>
	void InitPlateCreate() {
		chara_pos = 0;
		bool dispBattleBtn = true;
		if (buttonType == BUTTON_TYPE.normal_button)
		{
			dispBattleBtn = false;
		}

		summon_plate = SummonPlate.show(
			summonPlatePrefab,
			menu_list[now_show_plate],
			select_onPressed,
			select_onReleased,
			select_onMoved,
			onTaped,
			chara_pos,
			dispBattleBtn
		);
		summon_plate.transform.parent = transform;
		summon_plate.AnimeState = SummonPlate.eAnimeState.show_right;

		anime_stay_check = true;
	}

	/// <summary>
	/// Moves between character views within the same entry. A new plate for the new chara_pos
	/// slides in while the old one slides out.
	/// </summary>
	void ChangePlate(SummonPlate.eAnimeState in_scene, SummonPlate.eAnimeState out_scene)
	{
		// Input is ignored while an outgoing plate is still animating or the current plate has not
		// settled.
		if (summon_plate_list.Count > 0) {
			return;
		}


		if (summon_plate == null || !summon_plate.isStay) {
			return;
		}

		anime_stay_check = false;
		time_check = false;
		move_wait_time = 0;

		// スワイプ情報
		int chara_cnt = 0;
		//並び先があれば位置を決定する
		if (buttonType != BUTTON_TYPE.normal_button && menu_list[now_show_plate].CharaIntro != null && menu_list[now_show_plate].CharaIntro.Count>0) {
			chara_cnt = menu_list[now_show_plate].CharaIntro.Count;
		}

		if (chara_cnt > 0)
		{
			if(in_scene == SummonPlate.eAnimeState.show_left)
			{
				chara_pos--;
			}
			else
			{
				chara_pos++;
			}

			// Wraps over Count + 1 positions. With 3 characters, stepping right from 3 gives 4 and
			// becomes 0, and stepping left from 0 gives -1 and becomes 3.
			if (chara_pos >= (chara_cnt + 1))
			{
				chara_pos = 0;
			}
			if (chara_pos < 0)
			{
				chara_pos = chara_cnt;
			}
		}
		else
		{
			return;
		}

		// The outgoing plate keeps animating out of summon_plate_list until doCleanup destroys it.
		if (summon_plate != null)
		{
			summon_plate.AnimeState = out_scene;
			summon_plate_list.Add(summon_plate);
			summon_plate = null;
		}
		bool dispBattleBtn = true;
		if (buttonType == BUTTON_TYPE.normal_button) {
			dispBattleBtn = false;
		}

		// スワイプ
		summon_plate = SummonPlate.show(
			summonPlatePrefab,
			menu_list[now_show_plate],
			select_onPressed,
			select_onReleased,
			select_onMoved,
			onTaped,
			chara_pos,
			dispBattleBtn);
		summon_plate.transform.parent = transform;
		summon_plate.AnimeState = in_scene;

		// テクスチャ表示アニメーション待ち
		anime_stay_check = true;
	}

	/// <summary>
	/// Jumps to another entry in menu_list, used by the tab buttons. It resets to character view 0
	/// and refreshes the whole page through SetGachaInfo.
	/// </summary>
	void ChangePlate(SummonPlate.eAnimeState in_scene, SummonPlate.eAnimeState out_scene,int plate_pos)
	{
		if (summon_plate_list.Count > 0)
		{
			return;
		}


		if (summon_plate == null || !summon_plate.isStay)
		{
			return;
		}

		// Tapping the tab of the entry already shown does nothing.
		if (now_show_plate == plate_pos)
		{
			return;
		}

		
		anime_stay_check = false;
		time_check = false;
		move_wait_time = 0;
		now_show_plate = plate_pos;
		// Wraps out-of-range indexes: an index at or past Count becomes 0, and a negative one
		// becomes the last entry.
		if (now_show_plate >= menu_list.Count)
		{

	
			now_show_plate = 0;

			
		}
		if (now_show_plate < 0)
		{
	
			now_show_plate = menu_list.Count-1;

		}

		if (summon_plate != null)
		{
			summon_plate.AnimeState = out_scene;
			summon_plate_list.Add(summon_plate);
			summon_plate = null;
		}

		// スワイプ情報
		bool dispBattleBtn = true;
		if (buttonType == BUTTON_TYPE.normal_button)
		{
			dispBattleBtn = false;
		}
		chara_pos = 0;
		// スワイプ
		summon_plate = SummonPlate.show(
			summonPlatePrefab,
			menu_list[now_show_plate],
			select_onPressed,
			select_onReleased,
			select_onMoved,
			onTaped,
			chara_pos,
			dispBattleBtn);
		summon_plate.transform.parent = transform;
		summon_plate.AnimeState = in_scene;

		// テクスチャ表示アニメーション待ち
		anime_stay_check = true;

		SetGachaInfo();
	}

	/// <summary>
	/// ガチャ名によって名称画像を切り替える
	/// </summary>
	/// <param name="setName">ガチャ名</param>
	public void gachaNameSet(string setName)
	{
		// Matches the exact name text; any other name, including null, gets the third sprite.
		if (gachaNameSprite != null)
		{
			if(setName == "ノーマルガチャ")
			{
				gachaNameSprite.sprite = gachaName[0];
			}
			else if (setName == "レアガチャ")
			{
				gachaNameSprite.sprite = gachaName[1];
			}
			else
			{
				gachaNameSprite.sprite = gachaName[2];
			}
		}
	}
	/// <summary>
	/// ガチャの種類によって下のボタンの位置を設定
	/// </summary>
	public void gachaSetPosition_downButton(UsrSummonMenuItem gachaData)
	{
		// Category 1 (GachaID / 1000000) raises the multi button to y -3.0; other categories place
		// it at -13.5.
		int type = gachaData.GachaID / 1000000;
		switch (type)
		{
		case 1:
			playButtonDown.transform.localPosition = new Vector3(28.5f, -3.0f ,-0.1f);
			break;
		default:
			playButtonDown.transform.localPosition = new Vector3(28.5f, -13.5f ,-0.1f);
			break;
		}
	}
	public void gachaSetPosition_upButton(UsrSummonMenuItem gachaData)
	{
		int type = gachaData.GachaID / 1000000;
		switch (type)
		{
		// Besides moving the button, category 1 hides the paid limited buttons, their texts and
		// their frame, while other categories show them.
		case 1:
			playButtonUp.transform.localPosition = new Vector3(15.5f, -3.0f ,-0.1f);
			setGachaButtonStateChange(false);
			break;
		default:
			playButtonUp.transform.localPosition = new Vector3(15.5f, -13.5f ,-0.1f);
			setGachaButtonStateChange(true);
			break;
		}
	}

	/// <summary>
	/// 限定ガチャの使用石数の表示
	/// </summary>
	private void gachaNumset(UsrSummonMenuItem gachaData)
	{
		// Element 0 is the up cost and element 1 the down cost; both TextMeshes also serve as the
		// templates GachaMenuPlateUseStoneNum clones.
		useStoneNumText[0].text = gachaData.payLimitGachaUseStone_up.ToString();
		useStoneNumText[1].text = gachaData.payLimitGachaUseStone_down.ToString();
	}

	/// <summary>
	/// 持っていないキャラガチャボタンの状態変更
	/// </summary>
	/// <param name="check"> 状態にfalseかtrueを代入</param>
	public void setGachaButtonStateChange(bool check)
	{
		//下のボタンを状態セット
		setLimitGachaButtonState(limitPlayButtonDown, check);
		//上のボタンを状態セット
		setLimitGachaButtonState(limitPlayButtonUp, check);
		//下のテキストを状態セット
		setLimitObjectState(limitButton_downText ,check);
		//上のテキストを状態セット
		setLimitObjectState(limitButton_upText ,check);
		//ガチャ枠
		setLimitObjectState(payLimitSummonPlate ,check);
	}
	/// <summary>
	/// 引数にしたがって
	/// ボタンの状態を変更
	/// </summary>
	/// <param name="button"> 状態にTextButtonを代入</param>
	/// <param name="state"> 状態にfalseかtrueを代入</param>
	public void setLimitGachaButtonState(TextButton button,bool state)
	{
		if (button!=null)
		{
			button.gameObject.SetActive(state);
		}
	}
	/// <summary>
	/// 引数にしたがって
	/// オブジェクトの状態を変更
	/// </summary>
	/// <param name="obj"> 状態にGameObjectを代入</param>
	/// <param name="state"> 状態にfalseかtrueを代入</param>
	public void setLimitObjectState(GameObject obj, bool state)
	{
		if (obj != null)
		{
			obj.SetActive(state);
		}
	}
	/// <summary>
	/// 引数にしたがって
	/// スプライトの状態を変更
	/// </summary>
	/// <param name="spr"> 状態にSpriteRendererを代入</param>
	/// <param name="state"> 状態にfalseかtrueを代入</param>
	public void setLimitSpriteState(SpriteRenderer spr, bool state)
	{
		if (spr != null)
		{
			spr.gameObject.SetActive(state);
		}
	}

	//持っていないキャラガチャボタンの状態チェック
	private bool checkPayLimitGachaState_Down(UsrSummonMenuItem gachaData)
	{
		// Flag that SetGachaInfo and limitDialogSet treat as "this limited draw was already
		// taken".
		return gachaData.payLimitGachaDownFlag;
	}
	private bool checkPayLimitGachaState_Up(UsrSummonMenuItem gachaData)
	{
		return gachaData.payLimitGachaUpFlag;
	}

	// ガチャページを進める
	private void SetGachaInfo()
	{
		//-----------------------------
		//開いているガチャ情報を取得
		//-----------------------------
		UsrSummonMenuItem gachaData = menu_list[now_show_plate];
		//---------------
		//回し数初期化
		//---------------
		int ticket_use = 0;
		//回し数
		draw = 0;
		//---------------
		//個数指定初期化
		//---------------
		point_type = SummonDialog.PointTypes.stone;
		//-------------------------
		//ガチャ名を表示する
		//-------------------------
		gachaNameSet(gachaData.Name);
		//-------------------------
		//ボタンの位置
		//-------------------------
		gachaSetPosition_downButton(gachaData);
		// Positioning the up button also shows or hides the limited draw widgets for this
		// category.
		gachaSetPosition_upButton(gachaData);
		//-------------------------
		//有償石の数を表示
		//-------------------------
		payHolyStoneShowNum();
		//-------------------------
		//無償石の数を表示
		//-------------------------
		freeHolyStoneShowNum();
		//-------------------------
		//有償石のサイズ調整
		//-------------------------
		HolyStoneShowSize(pot.UsrData.Status.payStone ,true);
		//-------------------------
		//無償石のサイズ調整
		//-------------------------
		HolyStoneShowSize(pot.UsrData.Status.freeStone ,false);
		//-------------------------
		//ガチャを回す有償石の数を表示する
		//-------------------------
		gachaNumset(gachaData);
		//-------------------------
		//限定ガチャのボタンの状態をまとめて確認
		//-------------------------
		//上のボタンが使用石を満たしていなかったら
		setLimitGachaHolyStoneCheck(limitPlayButtonUp ,gachaData.payLimitGachaUseStone_up);
		//下のボタンが使用石を満たしていなかったら
		setLimitGachaHolyStoneCheck(limitPlayButtonDown ,gachaData.payLimitGachaUseStone_down);
		//引いたかどうかのフラグでボタンの状態を設定
		setLimitGachaFlagState(limitPlayButtonUp ,gachaData.payLimitGachaUpFlag);
		// Refreshes the limited buttons for the shown entry: first disabled if paid stones fall
		// short, then greyed or restored from the drawn flags.
		setLimitGachaFlagState(limitPlayButtonDown ,gachaData.payLimitGachaDownFlag);
		//-------------------------
		//無料・ポイント・チケット・石のどれを使用するかの状態チェック
		//-------------------------
		gachaStateCheck(gachaData);
		//---------------------------------
		//無料ガチャ
		//--------------------------------
		if (point_type == SummonDialog.PointTypes.free) {	
			//使用石のテキストを消す
			useStoneNumState(false);

			// Free draws use sprite 20 and hide the multi button. Normal pages use sprites 0 to 9
			// and other pages 10 to 19, so buttonImage needs at least 21 entries.
			playButtonUpImage.sprite = buttonImage[20];

			playButtonDown.gameObject.SetActive(false);
		}else{
			// This compares the page index, not buttonType, with normal_button (0).
			if (now_show_plate != (int)BUTTON_TYPE.normal_button)
			{

				//使用石のテキストを表示する
				useStoneNumState(true); 

				// The stone-count texts are created on the first call and then reused.
				GachaMenuPlateUseStoneNum(gachaData, false); //とりま使用石は一つのみ対応
				playButtonUpImage.sprite = buttonImage[10];
				// A multi button appears only when at least two draws are affordable. For draw =
				// 10 the sprite is buttonImage[19] here and buttonImage[9] on the normal page.
				if (draw > 1)
				{
					//使用する石の数を書き換える
					GachaMenuPlateUseStoneNum(gachaData, true);//とりま使用石は一つのみ対応
					playButtonDown.gameObject.SetActive(true);
					playButtonDownImage.sprite = buttonImage[10 + draw - 1];

					setLimitGachaHolyStoneCheck(limitPlayButtonDown ,gachaData.payLimitGachaUseStone_down);
					setLimitGachaHolyStoneCheck(limitPlayButtonDown ,gachaData.payLimitGachaUseStone_up);

					textButtonStateChange(limitPlayButtonUp, gachaData.payLimitGachaUpFlag);
					textButtonStateChange(limitPlayButtonDown, gachaData.payLimitGachaDownFlag);
				
					textButtonColliderStateChange(limitPlayButtonUp, gachaData.payLimitGachaUpFlag);
					textButtonColliderStateChange(limitPlayButtonDown, gachaData.payLimitGachaDownFlag);
				}
				else
				{
					playButtonDown.gameObject.SetActive(false);
				}
			}else{
				
				//使用石のテキストを非表示にする
				useStoneNumState(false);

				playButtonUpImage.sprite = buttonImage[0];
				if (draw > 1)
				{
					playButtonDown.gameObject.SetActive(true);
					playButtonDownImage.sprite = buttonImage[draw - 1];
				}
				else
				{
					playButtonDown.gameObject.SetActive(false);
				}
			}
		}
		//---------------------------------
		//ガチャ説明の切り替え処理
		//---------------------------------
		infoText.text = gachaData.Description;
		//---------------------------------
		//ガチャのボタン選択状態のアイコンが行く先
		//---------------------------------
		GameObject targetButton = rareButton.gameObject;
		// The selection marker moves to the tab matching buttonType, defaulting to the rare tab.
		if (buttonType == BUTTON_TYPE.normal_button) {
			targetButton = normalButton.gameObject;
		}else if(buttonType == BUTTON_TYPE.event_button){
			targetButton = eventButton.gameObject;
		}
		Vector3 pos = targetButton.transform.localPosition;
		// Only x and y are taken from the tab, so the marker keeps its own depth.
		pos.z = buttonSelect.transform.localPosition.z;
		buttonSelect.transform.localPosition = pos;
		//---------------------------------
		//ガチャのタイトルを表示
		//---------------------------------
		string file_name = gachaData.TitleImgName;

		// The title image is shown only when its bundle is loaded; otherwise the frame is hidden.
		var bundle = RuntimeData.GetBundle(file_name);
		if (bundle != null) {
			illustFrame.gameObject.SetActive(true);
			illustImage.sprite = RuntimeData.GetBundle(file_name).Load(file_name, typeof(Sprite)) as Sprite;

			// 画像の高さに合わせて位置を調整
			Vector3 position = illustOriginPos;
			// Shifts the frame by one unit per 20 pixels of extra height. A 400 px sprite against
			// a 300 px original moves it up 5.
			position.y += (illustImage.sprite.rect.height - illustOriginHeight) / 20;
			illustFrame.gameObject.transform.localPosition = position;
		} else {
			// タイトルのイラストを消す
			illustFrame.gameObject.SetActive(false);
		}

		//---------------------------------
		//左右の矢印の表示切替
		//ノーマルガチャ以外でキャラがいる場合のみ表示
		//---------------------------------
		if (buttonType != BUTTON_TYPE.normal_button && gachaData.CharaIntro != null && gachaData.CharaIntro.Count > 0) {
			// 表示するキャラがいるなら矢印を有効化
			leftButton.gameObject.SetActive(true);
			// Arrows appear only on non-normal pages with intro characters, which matches the
			// pages where ChangePlate has views to step through.
			rightButton.gameObject.SetActive(true);
		} else {
			leftButton.gameObject.SetActive(false);
			rightButton.gameObject.SetActive(false);
		}

		//---------------------------------
		// ボタン選択状態のアイコンの表示
		//---------------------------------
		SetButtonBlink();
	}

	/// <summary>
	/// 引数にしたがって
	/// テキストの表示状態を変更
	/// </summary>
	/// <param name="text"> 対象のテキスト</param>
	/// <param name="check"> 引数はtrueかfalse</param>
	private void checkTextMeshState(TextMesh text , bool check)
	{
		// Null is skipped, so calls made before the texts are created do nothing.
		if (text != null)
		{
			text.gameObject.SetActive(check);
		}
	}
	private void useStoneNumState(bool check)
	{
		// The lower stone text is shown only when a multi draw is possible (draw > 1), whatever
		// check says.
		checkTextMeshState(useStoneNumNormalGacha_up ,check);
		if (draw > 1)
		{
			checkTextMeshState(useStoneNumNormalGacha_down ,check);
		}else{
			checkTextMeshState(useStoneNumNormalGacha_down ,false);
		}
	}
	/// <summary>
	/// 使用石数のテキストを作成して表示
	/// </summary>
	/// <param name="gachaData"> 表示するガチャ情報</param>
	/// <param name="type"> falseで上段、trueで下段</param>
	private void GachaMenuPlateUseStoneNum(UsrSummonMenuItem gachaData , bool type)
	{
		//タグで見つからなければ作成する
		//---------------------------------
		// 使用石数を表示　上段ボタン
		//---------------------------------
		if (GameObject.FindWithTag("normalGacha_up") == null && type == false)
		{
			// A clone is made only when no object with the tag exists yet, so later calls keep the
			// first text and position even if the page or the price changes.
			useStoneNumNormalGacha_up = Instantiate(useStoneNumText[0]) as TextMesh;
			//書き換え
			useStoneNumNormalGacha_up.transform.parent = gameObject.transform;
			useStoneNumNormalGacha_up.transform.localPosition = new Vector3(19.0f, -15.0f, -33.3f);
			useStoneNumNormalGacha_up.name = "useStoneNumNormalGacha_up";
			useStoneNumNormalGacha_up.tag = "normalGacha_up";
			useStoneNumNormalGacha_up.text = (gachaData.Stone).ToString();
		}

		//---------------------------------
		// 使用石数を表示 下段ボタン
		//---------------------------------
		if (GameObject.FindWithTag("normalGacha_down") == null && type == true)
		{
			useStoneNumNormalGacha_down = Instantiate(useStoneNumText[1]) as TextMesh;
			//書き換え
			useStoneNumNormalGacha_down.transform.parent = gameObject.transform;
			useStoneNumNormalGacha_down.transform.localPosition = new Vector3(32.0f, -15.0f, -33.3f);
			useStoneNumNormalGacha_down.name = "useStoneNumNormalGacha_down";
			useStoneNumNormalGacha_down.tag = "normalGacha_down";
			// The lower text shows the multi cost, for example Stone 300 with draw 10 gives
			// "3000".
			useStoneNumNormalGacha_down.text = (gachaData.Stone * draw).ToString();
		}
	}

	// ガチャ開始確認ダイアログをポップ
	private void setDialog()
	{
		// Recomputes the payment kind and draw count from current holdings, then shows either a
		// confirmation (draw at least 1) or a cannot-draw dialog.
		UsrSummonMenuItem gachaData = menu_list[now_show_plate];

		draw = 0;
		point_type = SummonDialog.PointTypes.stone;
		gachaStateCheck(gachaData);

		if (draw >= 1)
		{
			summon_dialog = SummonDialog.show(
				dialogPrefab,
				point_type,
				unit_price,
				draw,
				continuity_point,
				0,
				false
			);
			summon_dialog.transform.parent = gameObject.transform;
			string message = string.Empty;
			// The message names the item. A multi draw shows continuity_point and a single draw
			// shows unit_price; for example 10 tickets at 1 each shows 10 with a sheet suffix.
			if (useItemName == "無料")
			{
				message = string.Format("無料で{0}を行いますか？", gachaData.Name);
			}
			else
			{
				//ガチャチケットや聖魂石の場合は枚とか付けると良い
				string strChangeFree = string.Empty;
				int point = unit_price;
				if (multi_flag)
				{
					point = continuity_point;
				}
				if (useItemName == "ガチャチケット")
				{
					strChangeFree = point + "枚";
				}
				else if (useItemName == HOLY_STONE)
				{
					strChangeFree = point + "個";
				}
				else
				{
					strChangeFree = point.ToString();
				}

				message = string.Format("{0}を{1}使用して\n{2}を行いますか？", useItemName, strChangeFree, gachaData.Name);
			}

			summon_dialog.Summon_text.text = message;
			// Opening a confirmation in the tutorial saves TutorialStep2 as 4, closes tutorial 6-2
			// and starts 6-4.
			if(pot.UsrData.LocalSettings.isTutorial == true)
			{
				pot.UsrData.LocalSettings.TutorialStep2 = 4;
				isTutorial_6_2 = false;
				if (tutorial_scene_6_2 != null)
				{
					tutorial_scene_6_2.SelfDestroy();
				}

				TutorialStep6_4 = Tutorial6_4Phase.step1;
			}
		}
		//回せない
		else
		{
			// Category 1 shows the gacha point shortage dialog; other categories show the stone
			// shortage dialog with the current stone count.
			int type = gachaData.GachaID / 1000000;
			switch (type)
			{
			case 1:
				summon_dialog = SummonDialog.show(impossibleDialogPrefab, point_type, gachaData.GachaPoint, draw, continuity_point ,0 ,false);
				// The library text is formatted with the player's gacha points, and its fixed
				// per-draw price of 200 is replaced with this entry's GachaPoint.
				summon_dialog.Summon_text.text = string.Format(MstData.LibraryTextData["dt2202"], pot.UsrData.Status.FriendPoint).Replace("1回：200ガチャポイント", "1回："+gachaData.GachaPoint+"ガチャポイント");
				break;
			default:
				summon_dialog = SummonDialog.show(stoneImpossibleDialogPrefab);
				summon_dialog.Summon_text.text = string.Format(MstData.LibraryTextData["dt2201"], pot.UsrData.Status.Stone);
				break;
			}
			//回せない場合のポップアップ
			summon_dialog.transform.parent = gameObject.transform;
		}
		// Plate buttons stay off while a dialog is open; TapCheck turns them back on when the
		// dialog ends.
		if (summon_plate != null) {
			summon_plate.ButtonActive(false);
		}

		// Puts onUpdate into stay so TapCheck reads the dialog's answer.
		phase = PHASE.stay;
	}

	// 限定ガチャを引いたかどうかを返す
	private bool checkPayLimitGachaState(PAY_GACHA_NUM check ,UsrSummonMenuItem Item)
	{
		if (check == PAY_GACHA_NUM.up)
		{
			return Item.payLimitGachaUpFlag;
		}
		return Item.payLimitGachaDownFlag;
	}
	// 石の残量が消費できるかチェック返す
	private bool checkHolyStoneNum(UsrSummonMenuItem gachaData)
	{
		// A price of 0 or less means the entry is not sold for stones. Otherwise holdings must
		// reach the price, so 299 stones against 300 returns false.
		if (gachaData.Stone <= 0)
		{
			return false;
		}

		return !(pot.UsrData.Status.Stone < gachaData.Stone);
	}

	// 有償石の残量が消費できるかチェック返す
	private bool checkPayHolyStoneNum_up(UsrSummonMenuItem gachaData)
	{
		// Requires a positive regular stone price, then compares paid stones with the up button
		// cost.
		if (gachaData.Stone <= 0)
		{
			return false;
		}

		return !(pot.UsrData.Status.payStone < gachaData.payLimitGachaUseStone_up);
	}
	// 有償石の残量が消費できるかチェック返す
	private bool checkPayHolyStoneNum_down(UsrSummonMenuItem gachaData)
	{
		if (gachaData.Stone <= 0)
		{
			return false;
		}

		return !(pot.UsrData.Status.payStone < gachaData.payLimitGachaUseStone_down);
	}

	// チケットの残量が消費できるかチェック返す
	public bool checkGachaticket(UsrSummonMenuItem gachaData)
	{
		// A ticket price of 0 or less means the entry takes no tickets.
		if (gachaData.Ticket <= 0)
		{
			return false;
		}

		return !(pot.UsrData.Status.RaregachaTicket < gachaData.Ticket);
	}

	// ガチャポイントの残量が消費できるかチェック返す
	private bool checkGachaPoint(UsrSummonMenuItem gachaData)
	{
		if (gachaData.GachaPoint <= 0)
		{
			return false;
		}

		return !(pot.UsrData.Status.FriendPoint < gachaData.GachaPoint);
	}
	// 無料ガチャの残り回数があるかチェック返す
	private bool checkFreeGachaState(UsrSummonMenuItem gachaData)
	{
		// FreeCount is reduced locally by TapCheck after a successful free draw.
		return gachaData.FreeCount > 0;
	}
	//　ガチャの状態
	private void gachaStateCheck(UsrSummonMenuItem gachaData)
	{
		// Category 1 tries a free draw first and then gacha points; other categories try tickets
		// first and then stones. If nothing passes, the caller's point_type and draw = 0 stay in
		// place.
		int type = gachaData.GachaID / 1000000;
		switch (type)
		{
		case 1:
			//無料ガチャから先に確認する
			if(checkFreeGachaState(gachaData) == true){
				gachaDataStateSet(gachaData ,SummonDialog.PointTypes.free);
			}else if(checkGachaPoint(gachaData) == true){
				gachaDataStateSet(gachaData ,SummonDialog.PointTypes.point);
			}
			break;
		default:
			//残量が満たせているかチケットチェック
			if (checkGachaticket(gachaData) == true)
			{
				gachaDataStateSet(gachaData ,SummonDialog.PointTypes.ticket);
			}
			//残量が満たせているか石チェック
			else if (checkHolyStoneNum(gachaData) == true)
			{
				gachaDataStateSet(gachaData ,SummonDialog.PointTypes.stone);
			}
			break;
		}
	}
	//ガチャを回すタイプで使用石を設定
	public void gachaDataStateSet(UsrSummonMenuItem gachaData , SummonDialog.PointTypes type)
	{
		// Only these four kinds are set up here; payStone and any other value leave the fields
		// unchanged.
		switch (type)
		{
		case SummonDialog.PointTypes.ticket:
			gachaButtonSetTicket(gachaData);
			break;
		case SummonDialog.PointTypes.stone:
			gachaButtonSetHolyStone(gachaData);
			break;
		case SummonDialog.PointTypes.point:
			gachaButtonSetPoint(gachaData);
			break;
		case SummonDialog.PointTypes.free:
			gachaButtonSetFree(gachaData);
			break;
		}
	}
	public void gachaButtonSetTicket(UsrSummonMenuItem gachaData)
	{
		int ticket_use = 0;
		// Tickets are the rare-ticket count; draw becomes tickets / Ticket, capped at 10.
		point_type = SummonDialog.PointTypes.ticket;
		type = 1;	// 1 = 回数指定
		unit_price = gachaData.Ticket;
		ticket_use = pot.UsrData.Status.RaregachaTicket;
		setGachaDrawNum(ticket_use);
		useItemName = "ガチャチケット";
	}

	public void gachaButtonSetHolyStone(UsrSummonMenuItem gachaData)
	{
		int ticket_use = 0;
		// Draws are counted against the total Status.Stone at the entry's Stone price.
		point_type = SummonDialog.PointTypes.stone;
		type = 1;	// 1 = 回数指定
		unit_price = gachaData.Stone;
		ticket_use = pot.UsrData.Status.Stone;
		setGachaDrawNum(ticket_use);
		useItemName = HOLY_STONE;
	}
	
	public void gachaButtonSetFree(UsrSummonMenuItem gachaData)
	{
		int ticket_use = 0;
		// Unit price 1 makes the draw count equal the remaining free count, for example FreeCount
		// 1 gives draw 1 and continuity_point 1.
		point_type = SummonDialog.PointTypes.free;
		type = 3;	//無料ガチャ
		unit_price = 1;
		ticket_use = gachaData.FreeCount;
		setGachaDrawNum(ticket_use);
		useItemName = "無料";
	}

	public void gachaButtonSetPoint(UsrSummonMenuItem gachaData)
	{
		int ticket_use = 0;
		point_type = SummonDialog.PointTypes.point;
		type = 1;	// 1 = 回数指定
		unit_price = gachaData.GachaPoint;
		ticket_use = pot.UsrData.Status.FriendPoint;
		setGachaDrawNum(ticket_use);
		useItemName = "ガチャポイント";
	}


	// 上段の有償石消費
	private void payLimitGachaButton_up(UsrSummonMenuItem gachaData)
	{
		int holyStone_use = 0;
		// The paid limited up draw is always a single draw at the up cost, so continuity_point
		// equals unit_price.
		point_type = SummonDialog.PointTypes.payStone;
		type = 1;
		unit_price = gachaData.payLimitGachaUseStone_up;
		holyStone_use = pot.UsrData.Status.payStone;
		draw = 1;
		continuity_point = unit_price * draw;
		payUseItemName = "有償聖魂石";
	}
	// 下段の有償石消費
	private void payLimitGachaButton_down(UsrSummonMenuItem gachaData)
	{
		int holyStone_use = 0;
		// The down draw also fixes draw at 1, so its total equals the down cost.
		point_type = SummonDialog.PointTypes.payStone;
		type = 1;
		unit_price = gachaData.payLimitGachaUseStone_down;
		holyStone_use = pot.UsrData.Status.payStone;
		draw = 1;
		continuity_point = unit_price;
		payUseItemName = "有償聖魂石";
	}

	private void checkLimitGachaUseStoneFlag(UsrSummonMenuItem gachaData , int totalPoint)
	{
		// Any quotient above 10 becomes 10 and any other quotient becomes 1.
		draw = totalPoint / unit_price;

		if (draw > 10)
		{
			draw = 10;
		}else{
			draw = 1;
		}

		continuity_point = unit_price * draw;
	}
	// このガチャを回す回数を  所持数÷1回で算出して
	// 同時に何回まとめて回せるかの数を算出
	private void setGachaDrawNum(int totalPoint)
	{
		// このガチャを回す回数を  所持数÷1回で算出       
		draw = totalPoint / unit_price;

		// 10回以上の場合は10に
		if (draw > 10)
		{
			// For example, 5000 stones at 300 each gives 16, capped here to 10 for a
			// continuity_point of 3000; 2500 stones gives 8 draws and 2400.
			draw = 10;
		}

		// 1回あたりのポイントに上で算出した回数を掛け算する
		continuity_point = unit_price * draw;
	}

	// 引数のフラグどおりに回せるか確認Dialog表示
	private void limitDialogSet(PAY_GACHA_NUM check)
	{
		//ガチャ情報を取ってくる
		//有償石をガチャ情報にセット
		UsrSummonMenuItem gachaData = menu_list[now_show_plate];
		//石が足りているかの判定フラグを初期化する
		bool stone_pay_num_check = false;
		
		// Loads the chosen button's cost into unit_price, draw and continuity_point, and checks
		// the paid stone count against that cost.
		switch (check)
		{
		case PAY_GACHA_NUM.up:
			//上段の消費設定
			payLimitGachaButton_up(gachaData);
			//石が足りているかの判定
			stone_pay_num_check = checkPayHolyStoneNum_up(gachaData);
			break;
		case PAY_GACHA_NUM.down:
			//下段の消費設定
			payLimitGachaButton_down(gachaData);
			//石が足りているかの判定
			stone_pay_num_check = checkPayHolyStoneNum_down(gachaData);
			break;
		}
		//必要な数を表示
		int totalPoint = unit_price;
		string message = string.Empty;
		
		// The confirmation opens only if paid stones suffice and this limited draw has not been
		// taken; otherwise the stone shortage dialog is shown.
		if (stone_pay_num_check == true && checkPayLimitGachaState(check, gachaData) == false)
		{
			if (draw >= 1)
			{
				// TapCheck reads this to send type 4 or 5, and clears it after sending the request
				// or when the answer is no.
				checkPayLimitGachaSet = true;
				//ダイアログが出ていないときに
				if (summon_dialog == null)
				{
					//確認ダイアログにする
					summon_dialog = SummonDialog.show(
											dialogPrefab,
											point_type,
											unit_price,
											draw,
											continuity_point,
											0,
											false
											);
					summon_dialog.transform.parent = gameObject.transform;
					//複数押されているかで表示する石の数を変える処理
					if (multi_flag)
					{
						totalPoint = continuity_point;
					}
					// Stores the multi flag so TapCheck sends type 5 for the down (multi) button
					// and type 4 for the up button.
					checkPayLimitGachaMultiFlag(multi_flag);
					message = string.Format("{0}を{1}個使用して\n{2}を行いますか？", payUseItemName, totalPoint, gachaData.Name);
					summon_dialog.Summon_text.text = message;
				}
			}
		}
		else
		{
			//ボタンの状態と、ガチャ情報を渡して、ダイアログ作る　
			checkPayLimitGachaDialogMessageChange(summon_dialog, checkPayLimitGachaState(check, gachaData) ,gachaData);
		}
		//スワイプ止める
		if (summon_plate != null)
		{
			summon_plate.ButtonActive(false);
		}
		
		phase = PHASE.stay;
	}

	// 複数回しかどうかを設定
	private void checkPayLimitGachaMultiFlag(bool check)
	{
		// True means the last limited confirmation came from the multi (down) button.
		checkPayLimitStoneState = check;
	}
	
	//ダイアログの表示情報を変更しているだけの関数
	private void checkPayLimitGachaDialogMessageChange(SummonDialog dialog, bool gachaState,UsrSummonMenuItem gachaData)
	{

		// Reuses an open summon dialog or opens the stone shortage one, and writes the current
		// stone count into its text.
		if (summon_dialog == null)
		{
			summon_dialog = SummonDialog.show(stoneImpossibleDialogPrefab);
		}
		summon_dialog.Summon_text.text = string.Format(MstData.LibraryTextData["dt2201"], pot.UsrData.Status.Stone);
		summon_dialog.transform.parent = gameObject.transform;
	}

	// タップ処理
	private void TapCheck()
	{
		//ダイアログがなければ何もしない
		if (summon_dialog == null) {
			return;
		}

		//表示中のガチャ情報を取得
		UsrSummonMenuItem gachaData = menu_list[now_show_plate];

		// Acts only once the dialog has ended, and then only once per answer, since each case
		// changes the phase or destroys the dialog.
		if (summon_dialog.isEnd) {
			// YES/NO
			switch(summon_dialog.result) {
			case SummonDialog.eResult.yes:
				// リクエストフェーズへ
				phase = PHASE.request;

				if (tutorial_scene_6_4 != null)
				{
					tutorial_scene_6_4.StepAdd();
				}
				//回し方を指定
				//複数か一回かで見る
				if (multi_flag) {
					// A multi draw sends type 2 with the draw count from setDialog; a single draw
					// forces draw to 1 so the local deduction below charges one unit.
					type = 2;	// 複数回
				} else {
					draw = 1;
				}
				//限定ガチャが押された時
				if (checkPayLimitGachaSet == true)
				{
					// Limited draws override the type: 5 for the multi (down) button and 4 for the
					// single (up) button.
					if (checkPayLimitStoneState == true)
					{
						type = 5;
					}
					else
					{
						type = 4;
					}
				}
				//--------------------
				// ガチャ通信開始
				//--------------------
				pot.UsrData.gacha(gachaData.GachaID, type,
					(int status, System.Object result, System.Object obj) => {
	                    // Status 1 is success. The cost, unit_price * draw, is then subtracted
	                    // locally from the counter matching point_type; for example 300 stones
	                    // times 10 draws removes 3000.
	                    if (status == 1) {
							switch (point_type)
							{
							case SummonDialog.PointTypes.free:
								gachaData.FreeCount -= unit_price * draw;
								break;
							case SummonDialog.PointTypes.point:
								pot.UsrData.Status.FriendPoint -= unit_price * draw;
								break;
							case SummonDialog.PointTypes.stone:
								checkFreeStoneUseState(unit_price * draw);
                                break;
							case SummonDialog.PointTypes.ticket:
								pot.UsrData.Status.RaregachaTicket -= unit_price * draw;
								break;
							//有償石を引いている
							case SummonDialog.PointTypes.payStone:
								pot.UsrData.Status.payStone -= unit_price * draw;
								break;
							}
							// Remembered so the next onInit reopens this page through gachaPos.
							ui_root.instance.gachaPos = now_show_plate;
							// The phase moves to recived only after the status reload answers, so
							// the result screen opens with fresh counts.
							pot.UsrData.loadPlayerStatus(
								(int status2, System.Object result2, System.Object obj2) => {
									phase = PHASE.recived;
								},
								null);

							//限定ガチャのフラグ設定
							//有償上段ガチャを引いたら
							if (type==4)
							{
								//上段フラグをセット
								setLimitGachaFlagState(limitPlayButtonUp ,gachaData.payLimitGachaUpFlag);
							}
							// 有償下段を引いたら
							else if(type == 5)
							{
								//下段フラグをセット
								setLimitGachaFlagState(limitPlayButtonDown ,gachaData.payLimitGachaDownFlag);
							}
						}
						else
						{
							// ERROR
							// ガチャダイアログを閉じる
							if (summon_dialog != null)
							{
								summon_dialog.destroy();
								summon_dialog = null;
							}

							// Types 4 and 5 show a paid stone shortage message; any other failure
							// shows a communication error. Both move the phase to error.
							if(type == 4 || type == 5)
							{
								errorDialog = dialog.showOk(root.dialogOk, "有償石が不足しています");
							}
							else
							{
								errorDialog = dialog.showOk(root.dialogOk, "通信エラーのため、ガチャができませんでした。");
						    }

							// エラーフェーズへ
							phase = PHASE.error;
						}
					},null);		// 通信終了処理
				//限定ガチャのフラグを戻す
				if (checkPayLimitGachaSet == true)
				{
					// Cleared as soon as the request is sent; the callback decides by type, not by
					// this flag.
					checkPayLimitGachaSet = false;
				}
				break;
				
			case SummonDialog.eResult.no:
				// 展開していたガチャ内容を取り除く
				if (summon_dialog != null) {
					summon_dialog.destroy();
					summon_dialog = null;

					if (checkPayLimitGachaSet == true)
					{
						checkPayLimitGachaSet = false;
					}

				}
				// NONEフェーズへ
				phase = PHASE.none;
				break;
			// The buy answer opens the purchase screen; wait_shop reopens the confirmation when
			// the player comes back.
			case SummonDialog.eResult.buy:
				summon_dialog.destroy();
				summon_dialog = null;
				fadeToEnd("ui_shop_purchase_2");
				phase = PHASE.wait_shop;
				break;
			}

			if (summon_plate != null) {
				summon_plate.ButtonActive(true);
			}
		}
	}

	/// <summary>
	/// 選択中のガチャボタンのハイライト表示
	/// </summary>
	private void SetButtonBlink()
	{
		// Clears all three highlights, then turns on the one for buttonType; none leaves all off.
		eventButtonHighlight.SetActive(false);
		rareButtonHighlight.SetActive(false);
		normalButtonHighlight.SetActive(false);

		switch (buttonType)
		{
		case ui_summon.BUTTON_TYPE.event_button:
			eventButtonHighlight.SetActive(true);
			break;
		case ui_summon.BUTTON_TYPE.rare_button:
			rareButtonHighlight.SetActive(true);
			break;
		case ui_summon.BUTTON_TYPE.normal_button:
			normalButtonHighlight.SetActive(true);
			break;
		}
	}

	void doCleanup() {
		// Collected first and removed in a second loop, because removing from a List while
		// enumerating it with foreach throws.
		List<SummonPlate> cleanup_list = new List<SummonPlate>();

		foreach(SummonPlate sp in summon_plate_list) {
			if (sp == null || sp.isEnd) {
				cleanup_list.Add(sp);
			}
		}

		foreach(SummonPlate sp in cleanup_list) {
			if (sp != null) {
				Destroy(sp.gameObject);
			}
			summon_plate_list.Remove(sp);
		}
	}

	/// <summary>
	/// Records the press point and clears create, so the release can trigger one plate change.
	/// </summary>
	void select_onPressed(Control sender, Vector2 pos, Vector2 dif) {
		focus_before = pos;
		create = false;
	}	

	void select_onReleased(Control sender, Vector2 pos, Vector2 dif) {
		if (pot.UsrData.LocalSettings.isTutorial) {
			return;
		}
		// create makes a press trigger at most one change. A finger that ends left of where it
		// started (start x > last x) shows the next view from the right, and otherwise the
		// previous one from the left.
		if (!create) {
			create = true;
			if (focus_before.x > focus_after.x) {
				ChangePlate(
					SummonPlate.eAnimeState.show_right,
					SummonPlate.eAnimeState.close_left
				);
			} else {
				ChangePlate(
					SummonPlate.eAnimeState.show_left,
					SummonPlate.eAnimeState.close_right
				);
			}
		}
	}

	/// <summary>
	/// Any drag stops the automatic advance until a new plate settles.
	/// </summary>
	protected virtual void select_onMoved(Control sender, Vector2 pos, Vector2 dif) {
		//動かしている間は自動切り替えを止める
		anime_stay_check = false;
		time_check = false;
		move_wait_time = 0;

		focus_after = pos;

	}

	void onTaped(Control sender, int id, int status) {
		// ガチャ画面には下地Panelが存在しないため、ここでは何もしない
	}

	bool create = false;

	/// <summary>
	/// Web view checked each frame by onUpdate; while it is set, phase handling is skipped.
	/// </summary>
	webview webviewObj;
	//------------------
	//チュートリアル6-2
	//------------------
	private bool isTutorial_6_2 = false;
	/// <summary>
	/// Current step of tutorial 6-2; _none means TutorialUpdate_6_2 does nothing.
	/// </summary>
	private Tutorial6_2Phase tutorialStep6_2 = Tutorial6_2Phase._none;
	/// <summary>
	/// Seconds counted by the timed tutorial steps; the ChangeStep methods that enter a timed step
	/// reset it to 0.
	/// </summary>
	private float tutorial_wait = 0;
	public enum Tutorial6_2Phase
	{
		_none = 0,
		step1,
		step2,
		step3,
		step4,
		step5,
		step6,
		step7,
		step8,
		step9,
		step10
	};
	/// <summary>
	/// Setting a step runs that step's setup: step1 marks 6-2 active, registers this screen with
	/// newtutorial_6_2 and opens its menu, and later steps call the scene's StepNInit. Every value
	/// is also saved as the local TutorialSubStep.
	/// </summary>
	private Tutorial6_2Phase TutorialStep6_2
	{
		set
		{
			tutorialStep6_2 = value;
			switch (tutorialStep6_2)
			{
			case Tutorial6_2Phase.step1:
				isTutorial_6_2 = true;
				newtutorial_6_2.ui_summon = this;
				root.showMenu("newtutorial_6_2");
				break;
			case Tutorial6_2Phase.step2:
				tutorial_scene_6_2.Step2Init();
				break;
			case Tutorial6_2Phase.step3:
				tutorial_scene_6_2.Step3Init();
				break;
			case Tutorial6_2Phase.step4:
				tutorial_scene_6_2.Step4Init();
				break;
			case Tutorial6_2Phase.step5:
				tutorial_scene_6_2.Step5Init();
				break;
			case Tutorial6_2Phase.step6:
				tutorial_scene_6_2.Step6Init();
				break;
			case Tutorial6_2Phase.step7:
				tutorial_scene_6_2.Step7Init();
				break;
			case Tutorial6_2Phase.step8:
				tutorial_scene_6_2.Step8Init();
				break;
			case Tutorial6_2Phase.step9:
				tutorial_scene_6_2.Step9Init();
				break;
			case Tutorial6_2Phase.step10:
				tutorial_scene_6_2.Step10Init();
				break;
		   default:
				break;
			}
			pot.UsrData.LocalSettings.TutorialSubStep = (int)value;
		}
	}

	private void TutorialUpdate_6_2()
	{
		// Lets the tutorial scene update first, then runs this screen's part of the current step.
		switch (tutorialStep6_2){
		case Tutorial6_2Phase._none:
			break;
		default:
			{
				if (tutorial_scene_6_2 != null)
				{
					tutorial_scene_6_2.doUpdate();
				}
				break;
			}
		}

		switch (tutorialStep6_2){
		case Tutorial6_2Phase._none:
			break;
		case Tutorial6_2Phase.step1:
			Tutorial6_2_FunctionStep1();
			break;
		case Tutorial6_2Phase.step2:
			Tutorial6_2_FunctionStep2();
			break;
		case Tutorial6_2Phase.step3:
			Tutorial6_2_FunctionStep3();
			break;
		case Tutorial6_2Phase.step4:
			Tutorial6_2_FunctionStep4();
			break;
		case Tutorial6_2Phase.step5:
			Tutorial6_2_FunctionStep5();
			break;
		case Tutorial6_2Phase.step6:
			Tutorial6_2_FunctionStep6();
			break;
		case Tutorial6_2Phase.step7:
			Tutorial6_2_FunctionStep7();
			break;
		case Tutorial6_2Phase.step8:
			Tutorial6_2_FunctionStep8();
			break;
		case Tutorial6_2Phase.step9:
			Tutorial6_2_FunctionStep9();
			break;
		case Tutorial6_2Phase.step10:
			Tutorial6_2_FunctionStep10();
			break;
		}
	}

	private void Tutorial6_2_FunctionStep1()
	{
		if (tutorial_scene_6_2 != null)
		{
			// Asks the scene to advance once it exists; until then step1 is retried each frame.
			tutorial_scene_6_2.StepAdd();
		}
	}
	private void Tutorial6_2_FunctionStep2()
	{
		// Waits 0.5 s from the reset in Tutorial6_2_ChangeStep2 before advancing; step5 does the
		// same with 1.0 s.
		if (tutorial_wait >= 0.5f)
		{
			tutorial_scene_6_2.StepAdd();
		}
		else
		{
			tutorial_wait+=Time.deltaTime;
		}
	}
	private void Tutorial6_2_FunctionStep3()
	{

	}
	private void Tutorial6_2_FunctionStep4()
	{

	}
	private void Tutorial6_2_FunctionStep5()
	{
		if (tutorial_wait >= 1.0f)
		{
			tutorial_scene_6_2.StepAdd();
		}
		else
		{
			tutorial_wait += Time.deltaTime;
		}
	}
	private void Tutorial6_2_FunctionStep6()
	{

	}
	private void Tutorial6_2_FunctionStep7()
	{

	}
	private void Tutorial6_2_FunctionStep8()
	{

	}
	private void Tutorial6_2_FunctionStep9()
	{

	}
	private void Tutorial6_2_FunctionStep10()
	{

	}
	/// <summary>
	/// Maps the tutorial scene's phase to this screen's step, and is called by the scene when it
	/// advances.
	/// </summary>
	public void Tutorial6_2_FunctionChangeStep(newtutorial_6_2.TutorialPhase step)
	{
		switch (step){
		case newtutorial_6_2.TutorialPhase.step1:
			Tutorial6_2_ChangeStep1();
			break;
		case newtutorial_6_2.TutorialPhase.step2:
			Tutorial6_2_ChangeStep2();
			break;
		case newtutorial_6_2.TutorialPhase.step3:
			Tutorial6_2_ChangeStep3();
			break;
		case newtutorial_6_2.TutorialPhase.step4:
			Tutorial6_2_ChangeStep4();
			break;
		case newtutorial_6_2.TutorialPhase.step5:
			Tutorial6_2_ChangeStep5();
			break;
		case newtutorial_6_2.TutorialPhase.step6:
			Tutorial6_2_ChangeStep6();
			break;
		case newtutorial_6_2.TutorialPhase.step7:
			Tutorial6_2_ChangeStep7();
			break;
		case newtutorial_6_2.TutorialPhase.step8:
			Tutorial6_2_ChangeStep8();
			break;
		case newtutorial_6_2.TutorialPhase.step9:
			Tutorial6_2_ChangeStep9();
			break;
		case newtutorial_6_2.TutorialPhase.step10:
			Tutorial6_2_ChangeStep10();
			break;
		default:
			break;
		}
	}	
	public void Tutorial6_2_ChangeStep1()
	{
	}

	public void Tutorial6_2_ChangeStep2()
	{
		// tutorial_wait restarts so step2's half-second wait counts from now.
		TutorialStep6_2 = Tutorial6_2Phase.step2;
		tutorial_wait = 0;

	}
	public void Tutorial6_2_ChangeStep3()
	{
		TutorialStep6_2 = Tutorial6_2Phase.step3;
	}

	public void Tutorial6_2_ChangeStep4()
	{
		TutorialStep6_2 = Tutorial6_2Phase.step4;
	}
	public void Tutorial6_2_ChangeStep5()
	{
		TutorialStep6_2 = Tutorial6_2Phase.step5;
		// Restarts the counter for step5's one-second wait.
		tutorial_wait = 0;
	}
	public void Tutorial6_2_ChangeStep6()
	{
		TutorialStep6_2 = Tutorial6_2Phase.step6;
	}
	public void Tutorial6_2_ChangeStep7()
	{
		TutorialStep6_2 = Tutorial6_2Phase.step7;
	}

	public void Tutorial6_2_ChangeStep8()
	{
		TutorialStep6_2 = Tutorial6_2Phase.step8;
	}
	public void Tutorial6_2_ChangeStep9()
	{
		TutorialStep6_2 = Tutorial6_2Phase.step9;
	}
	public void Tutorial6_2_ChangeStep10()
	{
		TutorialStep6_2 = Tutorial6_2Phase.step10;
	}

	//------------------
	//チュートリアル6-4
	//------------------
	private bool isTutorial_6_4 = false;
	/// <summary>
	/// Scene object of tutorial 6-4, stepped from onUpdate and closed when the draw result is
	/// received.
	/// </summary>
	static public newtutorial_6_4 tutorial_scene_6_4;
	private Tutorial6_4Phase tutorialStep6_4 = Tutorial6_4Phase._none;
	public enum Tutorial6_4Phase
	{
		_none = 0,
		step1,
		step2,
		step3,
		step4
	};
	/// <summary>
	/// Same pattern as TutorialStep6_2: step1 registers this screen with newtutorial_6_4 and opens
	/// its menu, later steps call StepNInit, and each value is saved as TutorialSubStep.
	/// </summary>
	private Tutorial6_4Phase TutorialStep6_4
	{
		set
		{
			tutorialStep6_4 = value;
			switch (tutorialStep6_4)
			{
			case Tutorial6_4Phase.step1:
				isTutorial_6_4 = true;
				newtutorial_6_4.ui_summon = this;
				root.showMenu("newtutorial_6_4");
				break;
			case Tutorial6_4Phase.step2:
				tutorial_scene_6_4.Step2Init();
				break;
			case Tutorial6_4Phase.step3:
				tutorial_scene_6_4.Step3Init();
				break;
			case Tutorial6_4Phase.step4:
				tutorial_scene_6_4.Step4Init();
				break;
			}

			pot.UsrData.LocalSettings.TutorialSubStep = (int)value;
		}
	}

	private void TutorialUpdate_6_4()
	{
		// Runs the scene's update, then this screen's part of the current step.
		switch (tutorialStep6_4)
		{
		case Tutorial6_4Phase._none:
			break;
		default:
			{
				if (tutorial_scene_6_4 != null)
				{
					tutorial_scene_6_4.doUpdate();
				}
				break;
			}
		}

		switch (tutorialStep6_4)
		{
		case Tutorial6_4Phase._none:
			break;
		case Tutorial6_4Phase.step1:
			Tutorial6_4_FunctionStep1();
			break;
		case Tutorial6_4Phase.step2:
			Tutorial6_4_FunctionStep2();
			break;
		case Tutorial6_4Phase.step3:
			Tutorial6_4_FunctionStep3();
			break;
		case Tutorial6_4Phase.step4:
			Tutorial6_4_FunctionStep4();
			break;
		}
	}

	private void Tutorial6_4_FunctionStep1()
	{
		if (tutorial_scene_6_4 != null)
		{
			tutorial_scene_6_4.StepAdd();
		}
	}
	private void Tutorial6_4_FunctionStep2()
	{
		// Waits 0.5 s from the reset in Tutorial6_4_ChangeStep2, then asks the scene to advance.
		if (tutorial_wait >= 0.5f)
		{
			tutorial_scene_6_4.StepAdd();
		}
		else
		{
			tutorial_wait += Time.deltaTime;
		}
	}
	private void Tutorial6_4_FunctionStep3()
	{

	}
	private void Tutorial6_4_FunctionStep4()
	{

	}
	/// <summary>
	/// Called from the 6-4 scene to move this screen's step along with it.
	/// </summary>
	public void Tutorial6_4_FunctionChangeStep(newtutorial_6_4.TutorialPhase step)
	{
		switch (step)
		{
		case newtutorial_6_4.TutorialPhase.step1:
			Tutorial6_4_ChangeStep1();
			break;
		case newtutorial_6_4.TutorialPhase.step2:
			Tutorial6_4_ChangeStep2();
			break;
		case newtutorial_6_4.TutorialPhase.step3:
			Tutorial6_4_ChangeStep3();
			break;
		case newtutorial_6_4.TutorialPhase.step4:
			Tutorial6_4_ChangeStep4();
			break;
		default:
			break;
		}
	}
	public void Tutorial6_4_ChangeStep1()
	{
	}

	public void Tutorial6_4_ChangeStep2()
	{
		TutorialStep6_4 = Tutorial6_4Phase.step2;
		tutorial_wait = 0;
	}
	public void Tutorial6_4_ChangeStep3()
	{
		TutorialStep6_4 = Tutorial6_4Phase.step3;
	}

	public void Tutorial6_4_ChangeStep4()
	{
		TutorialStep6_4 = Tutorial6_4Phase.step4;
	}

	void freeHolyStoneShowNum()
	{
		// Status.Stone is treated as the combined count, so free stones are the total minus paid
		// stones; 1200 total with 200 paid shows 1000.
		freeHolyStoneNum.text = (pot.UsrData.Status.Stone - pot.UsrData.Status.payStone).ToString();
	}
	void payHolyStoneShowNum()
	{
		payHolyStoneNum.text = pot.UsrData.Status.payStone.ToString();
	}
	void HolyStoneShowSize(int stone , bool check)
	{
		//桁数が多い場合は横幅を縮める
		if (stone.ToString().Length > 3)
		{
			// Narrows the number when it has more than three digits: 4 digits give 0.7 and 5
			// digits give 0.6 horizontal scale. Counts of three digits or fewer leave the scale
			// unchanged.
			float size = 1.0f - stone.ToString().Length / 10.0f + 0.1f;
			if (check == true)
			{
				payHolyStoneNum.transform.localScale = new Vector3(size , 1.0f , 1.0f);
			}else{
				freeHolyStoneNum.transform.localScale = new Vector3(size , 1.0f , 1.0f);
			}
		}
	}
	public void checkFreeStoneUseState(int useNum)
	{
		// A regular stone draw is charged to the combined Status.Stone count.
		pot.UsrData.Status.Stone -= useNum;
	}
}
