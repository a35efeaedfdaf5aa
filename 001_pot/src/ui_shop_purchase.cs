/*
 * Lists the purchasable store items and gates buying behind an age check and a monthly spending
 * cap. onStart saves the HUD and calls onInit, which builds one plate per store entry and sets the
 * phase to init. onUpdate then drives a phase machine through MainTaped: Init queries the user's
 * age type and may show the age and minority dialogs before reaching select, the only phase that
 * shows the list. A buy tap goes through buttonSelect_onTaped, which checks the cached monthly
 * total, blocks repeat taps with busy and refreshes the total after a successful purchase.
 */
using UnityEngine;
using System.Collections.Generic;
using pot.json;

public class ui_shop_purchase : TopMenuScene
{
	/// <summary>フィールドの宣言</summary>
	[SerializeField]
	private ScrollPane		scroll_pane	= null;	// スクロールペイン
	[SerializeField]
	private GameObject		buyPlatePrefab	= null;	// 購入バーのプレハブ
	[SerializeField]
	private GameObject		age_verification_dialog	= null;	// 年齢確認ダイアログ
	[SerializeField]
	private GameObject		minority_dialog	= null;	// 未成年ダイアログ
	[SerializeField]
	private Transform		plate_transform	= null;
	[SerializeField]
	private TextButton	special_commercial_code	= null;	// 特定商取引法の確認
	[SerializeField]
	private GameObject textBackDialogPrefab;	// 警告ダイアログ

	/// <summary>
	/// Holds the warning or purchase-failure dialog. MainTaped destroys it when it ends and returns
	/// to select once it is null.
	/// </summary>
	CommonDialog	text_dialog	= null;	// テキスト確認ダイアログ

	/// <summary>
	/// 月間購入額（キャッシュ）
	/// </summary>
	private int monthlyAmount = 0;

	/// <summary>
	/// インスタンス
	/// </summary>
	public static ui_shop_purchase instance;

	/// <summary>
	/// 購入価格
	/// </summary>
	private int sendPrice = 0;

	/// <summary>
	/// Shared by the age-verification and minority dialogs; null means neither is open, and
	/// minorityDialog relies on that to know it must create its own.
	/// </summary>
	private CommonDialog dialog;

	/// <summary>
	/// When true at Awake, the new instance does not register itself as ui_root's topMenu. Awake
	/// clears it again, so it affects only one creation.
	/// </summary>
	public static bool b_NoMenu = false;

	/// <summary>
	/// Starts as age_verification, where MainTaped does nothing while no dialog exists. onInit
	/// replaces it with init.
	/// </summary>
	private Phase	main_pahse	= Phase.age_verification;
	private List<ShopBuyPlate>				buy_plates;

	private CommonDialog.eResult	tapresult	= CommonDialog.eResult.ok;
	/// <summary>
	/// True while a shopStone request is pending. Taps on buy buttons are ignored until its
	/// callback clears it.
	/// </summary>
	private bool					busy	= false;

	/// <summary>
	/// Age category used to look up the monthly cap and sent with ageRequest. It is filled from
	/// ageCheck or from the age dialog's answer.
	/// </summary>
	private pot.AgeAccountType age_type;

	/// <summary>
	/// メインフェーズを設定する
	/// </summary>
	private Phase MainPhase
	{
		set
		{
			main_pahse	= value;

			// The list is visible only in select. Every other phase hides it, including the waits
			// for server replies.
			switch ( main_pahse )
			{
			case Phase.select:
				//内容の表示状態を変更
				scroll_pane.gameObject.SetActive( true );
				break;
			default:
				//内容物を非表示
				scroll_pane.gameObject.SetActive( false );
				break;
			}

			switch ( main_pahse )
			{
			case Phase.warining:
				//警告ダイアログ表示するように変更
				text_dialog = CommonDialog.show( textBackDialogPrefab, pot.MstData.LibraryTextData["dt2601"] );
				text_dialog.transform.parent = transform;
				break;
			case Phase.trans_error:
				text_dialog = CommonDialog.show( textBackDialogPrefab, "購入できませんでした。" );
				text_dialog.transform.parent = transform;
				break;
			}
		}
	}

	void Awake()
	{
		instance	= this;

		//外部のルートを使用できるならば適応
		if ( ui_root.instance != null )
		{
			//使用するルートを適応
			root	= ui_root.instance;
			//メニュー情報を適応する
			if ( b_NoMenu == false )
				ui_root.instance.topMenu	= this;	// これでonDestroyやshow、hideが使えるようになる
		}

		//アイテムの取得
		if ( items != null )
			items.onTapedEvent	= onTaped;

		// Caches this month's purchase total asynchronously. Until the callback arrives
		// monthlyAmount stays 0, so the cap check counts only the new price.
		pot.UsrData.logMonthlyAmount( (status,result,usr_data)=>{
			if( result != null ){
				monthlyAmount = (int)result;
			}
		},null);

		//メニューフィールドを消し込む
		b_NoMenu = false;

		onAwake();
	}

	/// <summary>
	/// Undoes the HUD_save done in onStart before the screen removes itself.
	/// </summary>
	override protected void	onHide()
	{
		//ＨＵＤを元に戻す
		root.HUD_restore();
		//自分を消し込む
		SelfDestroy();
	}

	/// <summary>
	/// The HUD is saved before the header and telop are shown, so onHide can restore it. onInit
	/// runs last, after the purchase service is started.
	/// </summary>
	override protected void	onStart()
	{
		root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.Shop).Sentence;
		//ＨＵＤ情報を保存しつつ使用フィールドを表示状態に
		root.HUD_save();
		root.headerBar.show();
		root.telopBar.show();

		//シーンごとの環境を設定
		root.commonButtons.state = commonButtons.eState.shop_buy;	// ボタンをショップ状態に（購入）

		//課金サービスの開始
		inAppPurcaseService.startService();

		//初期化処理を呼び出す
		onInit();
	}

	/// <summary>
	/// 初期化時
	/// </summary>
	protected void	onInit()
	{
		//絶対座標を代入できるように変更
		Vector3		point	= Vector3.zero;

		//リストの初期化
		buy_plates	= new List<ShopBuyPlate>();

		// Plates are stacked downward from local y 0. Each plate is placed at point, then point.y
		// drops by its sprite height plus 1, so plates 40 units tall land at 0, -41 and -82. An
		// instantiated plate without ShopBuyPlate is skipped before it is positioned or moves the
		// point.
		int index = 0;
		//バーを生成していく
		foreach ( pot.MstStoreInfo item in pot.MstData.LibraryStoreInfo.Data )
		{
			//プレハブ生成
			GameObject		_plate	= Instantiate( buyPlatePrefab, Vector3.zero, Quaternion.identity ) as GameObject;
			//子にする
			_plate.transform.parent	= plate_transform;
			//サイクルバーの取得
			ShopBuyPlate	plate	= _plate.GetComponent<ShopBuyPlate>();

			//取得できなかった場合
			if ( plate == null )
				continue;

			//値を代入
			plate.StoneNum.text	= item.Name;
			plate.Price.text	= string.Format( "￥{0}", item.Price );
			plate.SetBargain(index);
			// The store entry id becomes the button id. buttonSelect_onTaped receives it, uses it
			// to look up the entry and passes it as the shopStone request id.
			plate.Button.Id = item.Id;
			plate.Button.onTapedEvent = buttonSelect_onTaped;

			//絶対座標を代入し
			_plate.transform.localPosition	= point;
			//高さ分下に移動する
			point.y	+= -( _plate.GetComponent<SpriteRenderer>().bounds.size.y ) - 1;

			//追加を行う
			buy_plates.Add( plate );
		}

		// Setting the phase to init below makes the next onUpdate call Init, which starts the age
		// check.
		special_commercial_code.onTapedEvent = specialCommercialCode_onTaped;

		//スクロールを無効に
		scroll_pane.gameObject.SetActive( false );
		//初期フェーズに変更
		MainPhase	= Phase.init;
	}

	/// <summary>
	/// 更新
	/// </summary>
	protected override void onUpdate()
	{
		// Runs every frame to advance the phase machine.
		MainTaped();
	}

	/// <summary>
	/// フレームが選択された際の動作
	/// </summary>
	public void frame_onTaped( Control sender, int id, int status )
	{
	}

	/// <summary>
	/// 購入ボタンが選択された際の動作
	/// </summary>
	/// <param name="sender">送信元</param>
	/// <param name="id">識別ＩＤ</param>
	/// <param name="status">未定義</param>
	public void buttonSelect_onTaped( Control sender, int id, int status )
	{
		if( !busy ){

			pot.MstStoreInfo item = pot.MstData.LibraryStoreInfo[id];

			Debug.Log( string.Format( "{0}:{1}:{2}:{3}",item.Id,item.Name,item.Price,item.ProductId ) );

			// 値段を　sendPriceに格納
			sendPrice = item.Price;

			// 上限金額以下なら購入可能フラグ
			bool possible = true;
			// A cap applies only when an age-account entry exists with Money above 0. The purchase
			// is refused if the month's total plus this price would exceed it. Example: Money
			// 5000, monthlyAmount 4000 and price 1200 give 5200, so the warning phase is shown; a
			// sum of exactly 5000 is allowed.
			pot.MstAgeAccountData account = pot.MstData.LibraryAgeAccountData.Get(age_type);
			if(account != null){
				if(account.Money > 0){
					if( account.Money < monthlyAmount+item.Price ){
						possible = false;
					}
				}
			}
			// 購入可能か？
			if(!possible)
			{
				busy = false;
				MainPhase = Phase.warining;
				return;
			}

			// Set before the request, so repeat taps during the round trip are dropped.
			busy = true;
			pot.UsrData.shopStone( id, (s,result,usr_data)=>{
				// Status 1 is success and refreshes the cached monthly total. -100 changes
				// nothing, while -101 and any other status show the failure dialog. busy is
				// cleared afterwards in every case.
				switch(s){
				case 1:
					pot.UsrData.logMonthlyAmount( (status2,result2,usr_data2)=>{
						if( result2 != null ){
							monthlyAmount = (int)result2;
						}
					},null);
					break;
				case -100:
					break;
				case -101:
					MainPhase = Phase.trans_error;
					break;
				default:
					MainPhase = Phase.trans_error;
					break;
				}
				busy = false;
			},null);
		}
	}

	/// <summary>
	/// 選択した際の動作
	/// </summary>
	public void specialCommercialCode_onTaped( Control sender, int id, int status )
	{
		// Opens the page on specified commercial transactions, under the environment's web base
		// address.
		root.showUrl( pot.Env.wevBaseUrl + "/menu/others#tokushoho", "特定商取引法に関して",false );		// small Menu（特定商標取引条項）
	}

	/// <summary>
	/// ダイアログが選択した際の動作
	/// </summary>
	public void MainTaped()
	{
		// Called every frame. Only init, age_verification, minority, warining and trans_error do
		// work here; the other phases wait for callbacks or taps.
		switch( main_pahse )
		{
		case Phase.init:
			Init();
			break;
		case Phase.wait:
			break;
		case Phase.age_verification:
			ageDialog_taped();
			break;
		case Phase.minority:
			minorityDialog();
			break;
		case Phase.select:
			break;
		case Phase.complete:
			break;
		case Phase.error:
			break;
		case Phase.warining:
			// Closing takes two frames: the first destroys the ended dialog, and the next sees
			// null and returns to select.
			if ( text_dialog == null )
			{
				MainPhase = Phase.select;
			}
			else if ( text_dialog.isEnd )
			{
				text_dialog.destroy();
				text_dialog = null;
			}

			break;
		case Phase.trans_error:
			// Same two-frame close as warining.
			if (text_dialog == null)
			{
				MainPhase = Phase.select;
			}
			else if (text_dialog.isEnd)
			{
				text_dialog.destroy();
				text_dialog = null;
			}

			break;
		}
	}

	/// <summary>
	/// 初期化部分
	/// </summary>
	private void Init()
	{
		// Switching to wait first keeps Init from running again on later frames while ageCheck is
		// pending.
		MainPhase	= Phase.wait;

		pot.UsrData.ageCheck( (status,result,usr_data)=>{
			// Only status 1 proceeds. Any other status sets error, where MainTaped takes no action
			// and the list stays hidden.
			if ( status == 1 )
			{
				age_type = pot.UsrData.AgeCheckResult.AgeType;
				// An unset age type always shows the age dialog. Any other type shows it only when
				// the last access falls in a different calendar month, and never for free
				// accounts.
				switch(age_type){
				case pot.AgeAccountType._none_:
					// 年齢確認ダイアログ表示
					MainPhase	= Phase.age_verification;
					//ダイアログを表示に変更
					this.dialog	= CommonDialog.show( age_verification_dialog );
					this.dialog.transform.parent	= gameObject.transform;
					this.dialog.title_label.text	= pot.MstData.LibraryTextData["dt2401t"];
					this.dialog.text_label.text		= pot.MstData.LibraryTextData["dt2401"];
					scroll_pane.updateBounds();
					break;

				case pot.AgeAccountType.under16:
				case pot.AgeAccountType.under20:
				default:
					// 年齢確認ダイアログ表示
					// 月変わり初のストアページ表示時
					// フリーアカウント（20歳以上）は表示しない
					pot.UsrData.getTime(
						(sta,b,c)=>{
							bool age_dialog_on = false;
							if(sta == 1){
								// Both month and year are compared, so the same month of a
								// different year also counts as a new month.
								if( pot.UsrData.AccessTime.Month != root.GetNowTime().Month || pot.UsrData.AccessTime.Year != root.GetNowTime().Year)
								{
									if(pot.UsrData.AgeCheckResult.AgeType != pot.AgeAccountType.free){
										age_dialog_on = true;
									}
								}
							}
							if( age_dialog_on ){
								// 年齢確認ダイアログ表示
								MainPhase	= Phase.age_verification;
								//ダイアログを表示に変更
								this.dialog	= CommonDialog.show( age_verification_dialog );
								this.dialog.transform.parent	= gameObject.transform;
								this.dialog.title_label.text	= pot.MstData.LibraryTextData["dt2401t"];
								this.dialog.text_label.text		= pot.MstData.LibraryTextData["dt2401"];
								scroll_pane.updateBounds();
							}else{
								scroll_pane.updateBounds();
								MainPhase	= Phase.select;
							}
						},null
					);
					break;
				}
			}else{
				//エラーフェーズに変更
				MainPhase	= Phase.error;
			}
		},null);
	}

	private void ageDialog_taped()
	{
		if( this.dialog == null ){ return; }
		// Polled each frame. Nothing happens until the age dialog exists and has ended.
		if( !this.dialog.isEnd ){return;}

		age_type = pot.AgeAccountType._none_;
		// Answer ok maps to under16, cansel to under20 and yes to free; any other result leaves
		// _none_.
		switch(this.dialog.result){
		case CommonDialog.eResult.ok:
			age_type = pot.AgeAccountType.under16;
			break;
		case CommonDialog.eResult.cansel:
			age_type = pot.AgeAccountType.under20;
			break;
		case CommonDialog.eResult.yes:
			age_type = pot.AgeAccountType.free;
			break;
		}
		//あらかじめ結果を抜き出しておく
		tapresult	= this.dialog.result;

		//出来たら消しておく
		this.dialog.destroy();
		this.dialog	= null;
		// wait is set before branching, so nothing runs while ageRequest is pending. Both minor
		// answers go to minority for a confirmation dialog, while yes registers the free type at
		// once.
		MainPhase	= Phase.wait;
		switch( tapresult )
		{
		case CommonDialog.eResult.ok:
			MainPhase	= Phase.minority;
			break;
		case CommonDialog.eResult.cansel:
			MainPhase	= Phase.minority;
			break;
		case CommonDialog.eResult.yes:
			pot.UsrData.ageRequest((int)age_type,(status,result,usr_data)=>{
				if ( status == 1 )
				{
					MainPhase	= Phase.select;
				}else{
					//エラーフェーズに変更
					MainPhase	= Phase.error;
				}
			},null);
			break;
		}
	}

	private void minorityDialog()
	{
		// The first call after the age dialog closes opens the minority dialog. Later calls poll
		// it until it ends.
		if(this.dialog == null){
			this.dialog	= CommonDialog.show( minority_dialog );
			this.dialog.transform.parent	= gameObject.transform;
			this.dialog.title_label.text	= pot.MstData.LibraryTextData["dt2501t"];
			this.dialog.text_label.text		= pot.MstData.LibraryTextData["dt2501"];
		}else{
			if( !this.dialog.isEnd ){return;}
			// yes sends the age type chosen earlier (under16 or under20) and reaches select on
			// status 1. no closes the screen through hideMenu. The ended dialog is destroyed
			// whatever the answer.
			switch(this.dialog.result){
			case CommonDialog.eResult.yes:
				// はいを選択したので続ける
				MainPhase	= Phase.wait;
				// APIコール
				pot.UsrData.ageRequest((int)age_type,(status,result,usr_data)=>{
					if ( status == 1 )
					{
						MainPhase	= Phase.select;
					}else{
						//エラーフェーズに変更
						MainPhase	= Phase.error;
					}
				},null);
				break;
			case CommonDialog.eResult.no:
		 		// いいえを選択したので戻る
				root.hideMenu();
				break;
			}
			//出来たら消しておく
			this.dialog.destroy();
			this.dialog	= null;
		}
	}

	void sz( int status, object result, object usr_data )
	{
		if( result != null ){
			monthlyAmount = (int)result;
		}
	}


	public enum Phase
	{
		init,				// 初期化処理
		wait,				// 通信完了まで待つ
		age_verification,	// 年齢確認ダイアログ
		minority,			// 未成年ダイアログ
		select,				// 選択
		complete,			// 購入完了
		warining,			// 警告（月金額オーバー）
		error,				// エラー
		trans_error,		// 購入失敗エラー
	}
}
