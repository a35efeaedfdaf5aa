/*
 * Asks whether to restore stamina and carries out the chosen step through a chain of dialogs.
 * onInit opens the ask dialog, and each frame onUpdate calls MainTaped. MainTaped waits for the
 * open dialog to end, passes its result to button01Taped or button02Taped to get the next phase,
 * destroys the dialog and assigns that phase. The MainPhase setter does each phase's work: ok
 * spends a held stamina_max item or calls shopStamina and then shows a result dialog, while
 * no_soul and limit show their own dialogs. QuestSceneName, when set, is the scene to return to on
 * leaving and is cleared once used.
 */
using UnityEngine;
using pot.json;

public class ui_stamina_recovery : ui_template
{
	[SerializeField]
	protected GameObject		ask_dialog;	// 聖魂石を消費してスタミナを回復しますか？ダイアログ
	[SerializeField]
	protected GameObject		ok_dialog;	// スタミナを回復しました。ダイアログ
	[SerializeField]
	protected GameObject		no_soul_dialog;	// 聖魂石が足りません。ダイアログ
	[SerializeField]
	protected GameObject		mode_dialog_prefab;

	public enum Phase
	{
		_none_,
		ask,					//スタミナ回復に使用する聖魂石を購入しますか なら
		ok,						//購入を行えましたの?
		no_soul,				//購入を行うための聖魂石がありませんの?
		limit,
	}

	//現在の目的地
	public static string		QuestSceneName	= null;

	/// <summary>
	/// The single open dialog. MainTaped acts only while it is non-null, and the setter opens a new
	/// one only when it is null.
	/// </summary>
	private CommonDialog dialog	= null;
	/// <summary>
	/// Written directly in onInit and in the item-use callback, which skips the setter's actions.
	/// </summary>
	private Phase		main_pahse;

	protected Phase MainPhase
	{
		get
		{
			return main_pahse;
		}
		set
		{
			main_pahse	= value;

			switch(main_pahse){
			// The action is asynchronous: the result dialog appears in the callback, and MainTaped
			// has nothing to poll until then.
			case Phase.ok:{
				pot.UsrItemInfo item = pot.UsrData.Status.UsrItemData.getItemData(pot.ItemKind.stamina_max);
				if(item != null && item.Num>0){
					// When the item use does not return status 1, the ask dialog is opened again
					// so the player can retry or cancel.
					pot.UsrData.UsedItem( item.UseID,(status,result,usr_data)=>{
						if ( status == 1 ){
							//ダイアログを表示に変更
							if( this.dialog == null){
								this.dialog	= CommonDialog.show( ok_dialog );
								this.dialog.transform.parent	= gameObject.transform;
								this.dialog.title_label.text	= pot.MstData.LibraryTextData["dt2901t"];
								this.dialog.text_label.text		= pot.MstData.LibraryTextData["dt2902"];
							}
						}else{
							if( this.dialog == null ){
								main_pahse	= Phase.ask;
								this.dialog	= CommonDialog.show( ask_dialog );
								this.dialog.transform.parent	= gameObject.transform;
								this.dialog.title_label.text	= pot.MstData.LibraryTextData["dt2901t"];
								// The item's name replaces the stone word in the prompt, so the
								// retry dialog names the item that will be spent.
								this.dialog.text_label.text		= pot.MstData.LibraryTextData["dt2901"].Replace("聖魂石",item.Name);
							}
						}
					},null);
				}else{
					// Without a held item, the recovery is bought through shopStamina, and its
					// callback opens the ok dialog.
					pot.UsrData.shopStamina( (status,result,usr_data)=>{
						//ダイアログを表示に変更
						if( this.dialog == null ){
							this.dialog	= CommonDialog.show( ok_dialog );
							this.dialog.transform.parent	= gameObject.transform;
							this.dialog.title_label.text	= pot.MstData.LibraryTextData["dt2901t"];
							this.dialog.text_label.text		= pot.MstData.LibraryTextData["dt2902"];
						}
					},null);
				}
			}
				break;
			case Phase.no_soul: {
				//ダイアログを表示に変更
				if( this.dialog == null ){
					this.dialog	= CommonDialog.show( no_soul_dialog );
					this.dialog.transform.parent	= gameObject.transform;
				}
			}
				break;
			case Phase.limit: {
				//ダイアログを表示に変更
				if( this.dialog == null ){
					// limit uses a ModeDialog in stamina_over mode instead of a CommonDialog
					// prefab.
					this.dialog	= ModeDialog.show( mode_dialog_prefab, ModeDialog.eMode.stamina_over );
					this.dialog.transform.parent	= transform;
					this.dialog.text_label.text		= pot.MstData.LibraryTextData["dt2903"];
				}
			}
				break;
			default:
				break;
			}
		}
	}

	#region ApiTemplate

	override protected bool onRequest()
	{
		// Starts loading the player status before the screen begins.
		pot.UsrData.loadPlayerStatus(null,null);
		return base.onRequest();
	}

	override protected bool onRequesting()
	{
		// Returns false while ApiService is busy.
		return !ApiService.isBusy;
	}

	#endregion ApiTemplate

	#region Template
	override protected bool onInit()
	{
		root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.Shop).Sentence;
		SceneBase.BGM("09_Select");	// 　BGM09

		//ダイアログを表示に変更
		this.dialog	= CommonDialog.show( ask_dialog );
		this.dialog.transform.parent	= gameObject.transform;
		this.dialog.title_label.text	= pot.MstData.LibraryTextData["dt2901t"];
		pot.UsrItemInfo item = pot.UsrData.Status.UsrItemData.getItemData(pot.ItemKind.stamina_max);
		// When a stamina_max item is held, its name replaces the stone word in the prompt,
		// matching the item that button01Taped checks first.
		if(item != null && item.Num>0){
			this.dialog.text_label.text		= pot.MstData.LibraryTextData["dt2901"].Replace("聖魂石",item.Name);
		}else{
			this.dialog.text_label.text		= pot.MstData.LibraryTextData["dt2901"];
		}
		//メインフェーズを初期に変更
		main_pahse	= Phase.ask;

		return base.onInit();
	}

	override protected bool onUpdate()
	{
		MainTaped();
		if (root.telopBar.LoopChange)
		{
	    	root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.Shop).Sentence;
		}
		return base.onUpdate();
	}

	#endregion Template

	/// <summary>
	/// フェーズごとのメイン処理を呼び出す
	/// </summary>
	private void MainFunc()
	{
	}

	//---------------------------はいを選択した場合の処理↓

	/// <summary>
	/// スタミナ回復に使用する聖魂石を購入しますか　の「OK」を選択した場合の処理
	/// </summary>
	public Phase button01Taped()
	{
		switch (main_pahse)
		{
		// The checks run in order. With no stamina_max item, too few stones for SpendValue gives
		// no_soul; then stamina at or above max gives limit; otherwise the result is ok. Example:
		// no item, 3 stones and SpendValue 5 give no_soul even when stamina is full. A held item
		// skips the stone check.
		case Phase.ask:
			//使用する聖魂石を持っているかの確認
			pot.MstUseStoneData data	= pot.MstData.LibraryUseStoneData.Get(pot.UseStoneType.stamina_recovery);
			pot.UsrItemInfo item = pot.UsrData.Status.UsrItemData.getItemData(pot.ItemKind.stamina_max);
			if( item==null || item.Num <= 0 ){
				//使用する聖魂石が所持している聖魂石よりも多かった場合
				if( pot.UsrData.Status.Stone < data.SpendValue )
				{
					//聖魂石不足フェーズに移動する
					return Phase.no_soul;
				}
			}
			//所持スタミナと最大スタミナを取得し
			if(pot.UsrData.Status.StaminaMax <= pot.UsrData.Status.Stamina)
			{
				//スタミナ満タンフェーズに移動する
				return Phase.limit;
			}

			return Phase.ok;

		// In ok this tap dismisses the result dialog. The screen leaves to QuestSceneName if it is
		// set, else back.
		case Phase.ok:

			//目的地が指定されていた場合
			if ( QuestSceneName == null )
			{
				//メニューに戻る
				fadeToBack();
			}
			else
			{
				//目的地にもどるべき
				fadeToEnd( QuestSceneName );
				QuestSceneName = null;
			}

			break;

		case Phase.no_soul:
			// Returning ask makes MainTaped reopen the ask dialog while the fade to the purchase
			// scene starts.
			fadeToEnd("ui_shop_purchase_2");
			return Phase.ask;

		case Phase.limit:	// ホーム画面に戻る
			fadeToEnd("ui_home");
			break;
		}

		return Phase._none_;
	}

	//---------------------------はいを選択した場合の処理↑



	//---------↓いいえを選択した場合の処理

	/// <summary>
	/// スタミナ回復に使用する聖魂石を購入しますか　の「cancel」を選択した場合の処理
	/// </summary>
	public Phase button02Taped()
	{
		// Cancel on the ask or no-stone dialog leaves the screen. Every path returns _none_, which
		// opens no further dialog.
		switch (main_pahse)
		{
		case Phase.ask:
		case Phase.no_soul:
			//遷移先が無指定の場合
			if ( QuestSceneName == null )
			{
				fadeToBack();
			}
			else
			{
				//目的地が指定されていた場合
				fadeToEnd( QuestSceneName );
				QuestSceneName = null;
			}

			return Phase._none_;

		case Phase.ok:
			break;
		}

		return Phase._none_;
	}

	//---------------------------いいえを選択した場合の処理↑

	/// <summary>
	/// メインの操作部分
	/// </summary>
	private void MainTaped()
	{
		if( this.dialog == null ){return;}
		// The dialog is destroyed and nulled before MainPhase is assigned, because the setter
		// opens the next dialog only when none is present.
		if ( this.dialog.isEnd){
			// 選択結果で分岐
			Phase phase2 = Phase.ok;
			switch(this.dialog.result){
			case CommonDialog.eResult.ok:
				phase2 = button01Taped();
				break;
			case CommonDialog.eResult.cansel:
				phase2 = button02Taped();
				break;
			}
			//出来たら消しておく
			this.dialog.destroy();
			this.dialog	= null;
			MainPhase	= phase2;
			// ask has no case in the setter, so the ask dialog is rebuilt here with the same text
			// rules as onInit.
			if(MainPhase == Phase.ask){
				this.dialog	= CommonDialog.show( ask_dialog );
				this.dialog.transform.parent	= gameObject.transform;
				this.dialog.title_label.text	= pot.MstData.LibraryTextData["dt2901t"];
				pot.UsrItemInfo item = pot.UsrData.Status.UsrItemData.getItemData(pot.ItemKind.stamina_max);
				if(item != null && item.Num>0){
					this.dialog.text_label.text		= pot.MstData.LibraryTextData["dt2901"].Replace("聖魂石",item.Name);
				}else{
					this.dialog.text_label.text		= pot.MstData.LibraryTextData["dt2901"];
				}
			}
		}
	}
}
