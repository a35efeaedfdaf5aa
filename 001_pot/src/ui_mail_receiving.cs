/*
 * Shows the mailbox screen. It loads the player's mail through UsrData, preloads card art for
 * mails sent by characters and builds the scrolling list. It also handles reading a single mail,
 * protecting and deleting it, deleting all mail and receiving all mail. Tap handlers or server
 * callbacks open the dialogs, and onUpdate then polls them through the Phase state machine. Each
 * phase's handler waits for its dialog's isEnd, reads the result, destroys the dialog and picks
 * the next phase. The waiting phase has nothing to poll until a server callback sets the next
 * phase.
 */
using UnityEngine;
using pot;

public class ui_mail_receiving : ui_template
{
	[SerializeField] private mail_receiving_list	mailList;
	[SerializeField] private ScrollPane				scroll_pane;
	[SerializeField] private GameObject				mailTextDialogPrefab;
	[SerializeField] private GameObject				mailProtectDialogPrefab;
	[SerializeField] private GameObject				mailViolationDialogPrefab;
	[SerializeField] private GameObject				mailDeleteDialogPrefab;

    [SerializeField] private GameObject             mailAllDeleteDialogPrefab;
    [SerializeField] private GameObject             mailAllDeleteOkDialogPrefab;
    [SerializeField] private GameObject             mailAllReciptDialogPrefab;
    [SerializeField] private GameObject             mailAllReciptOkDialogPrefab;

    [SerializeField] private Control				buttonRemove;
	[SerializeField] private Control				buttonRecept;

	private MailTextDialog							mail_text_dialog    = null;
	private CommonDialog							check_dialog        = null;
    private CommonDialog                            all_delete_dialog   = null;
	private CommonDialog                            all_recipt_dialog   = null;
    private UsrLibraryMailData                      mail_list           = null;

	public enum ePhase
	{
		main,
		text,
		check,
		all_delete,
        all_recipt_dialog,
		waiting
	}
	private ePhase _phase = ePhase.main;
	/// <summary>
	/// Assigning all_recipt_dialog also opens the receive-all dialog; any other value only records
	/// the phase.
	/// </summary>
	private ePhase Phase
	{
		get { return _phase; }
		set
		{
			_phase = value;
			switch( _phase )
			{
				case ePhase.all_recipt_dialog:		CreateReciptAllDialog();		break;
			}
		}
	}

	/// <summary>
	/// The choice made in the mail text dialog, kept so CheckMain knows which action its
	/// confirmation belongs to; cansel here means delete.
	/// </summary>
	private CommonDialog.eResult dialog_result = CommonDialog.eResult._none_;

	/// <summary>
	/// Id of the mail whose receive control was last tapped; the delete confirmation removes this
	/// mail.
	/// </summary>
	private	int receivingId = 0;

	/// <summary>
	/// The count from the last receive-all and the resulting message mode, both passed to
	/// MailReciptDialog when it opens.
	/// </summary>
	private int get_present = 1;
	private MailReciptDialog.eMode recipt_type = MailReciptDialog.eMode.all_recipt;

	private	static ApiService.API_EVENT mq;

	//requestが終わってるかどうか
	protected override bool onRequest()
	{
		// Starts the asynchronous load; on success it sets mail_list, which onRequesting waits
		// for.
		UsrData.loadMailbox(
			( int status, System.Object result, System.Object usr_data ) =>
			{
				if( status == 1 )
				{
					mail_list = (result as UsrLibraryMailData);
				}
				else
				{
					fadeToBack();
					Destroy(gameObject);
				}
			},
			null
		);

		return base.onRequest();
	}

	//request中かどうか
	protected override bool onRequesting()
	{
		// A failed load leaves the screen, which is then destroyed, with mail_list still null.
		return mail_list != null;
	}

	//初期化処理
	protected override bool onInit()
	{
		Init();
		return base.onInit();
	}

	protected override bool onLoad()
	{
		// Cards are requested only for senders with a nonzero SenderCharaID; the resource load
		// then runs as a coroutine that onLoading polls.
		foreach( var elem in mail_list.Data )
		{
			if( elem.SenderCharaID != 0 )
			{
				RuntimeData.requestLoadCard( MstData.GetUnit((int)elem.SenderCharaID), null );
			}
		}

		StartCoroutine( RuntimeData.loadResource() );
		return true;
	}

	protected override bool onLoading()
	{
		return RuntimeData.isLoading == false;
	}

	protected void Init()
	{
		// Rebuilds the list from mail_list and rebinds the handlers and buttons; it is called
		// again after each delete or receive-all so the list shows the change.
		mailList.MailListDestroy();
		mailList.MailListCreate( mail_list );
		mailList.setCardTapedEvent( card_onTaped );
		mailList.setReceivingTapedEvent( receiving_onTaped );

		scroll_pane.InitOriginUpdateBounds();

		buttonRemove.onTapedEvent = onRemove;
		buttonRecept.onTapedEvent = onReciptAll;
	}

	// 全削除Dialog表示
	private void onRemove( Control sender, int id, int status )
	{
		CreateAllDeleteDialog();

		scroll_pane.InitOriginUpdateBounds();
	}

	// 全受取ダイアログ表示
	private void onReciptAll( Control sender, int id, int status )
	{
		Phase = ePhase.waiting;

		// Read before the request and before the Init reload in its callback, so the choice below
		// uses the list as it was before receiving.
		bool already = mailList.NewAlreadyMail();

		// 全受信
		UsrData.reciptAllMail( (int eStatus, System.Object result, System.Object usr_data ) =>
		{
			if( eStatus == 1 )
			{
				int count = (int)result;

				get_present = count;

				// 再読込
				Init();

				// Example: 3 items received gives all_recipt with get_present 3; 0 received with
				// already true gives new_recipt; anything else, including a failed request, gives
				// no_recipt.
				if( count > 0 )
				{
					recipt_type = MailReciptDialog.eMode.all_recipt;
				}
				else if( already == true )
				{
					recipt_type = MailReciptDialog.eMode.new_recipt;
				}
				else
				{
					recipt_type = MailReciptDialog.eMode.no_recipt;
				}
			}
			else
			{
				recipt_type = MailReciptDialog.eMode.no_recipt;
			}

			// Setting this phase opens the result dialog, and ReciptAllMain returns to main once
			// that dialog ends.
			Phase = ePhase.all_recipt_dialog;
		},
		null );

		scroll_pane.InitOriginUpdateBounds();
	}

	protected override bool onUpdate()
	{
		switch( Phase )
		{
			case ePhase.main:
				break;

			case ePhase.text:
				TextMain();
				break;

			case ePhase.check:
				CheckMain();
				break;

			case ePhase.all_delete:
				AllDeleteMain();
				break;

			case ePhase.all_recipt_dialog:
				ReciptAllMain();
				break;
		}

		return base.onUpdate();
	}

	private void TextMain()
	{
		if( mail_text_dialog == null )
		{
			return;
		}

		if( mail_text_dialog.isEnd == false )
		{
			return;
		}

		GameObject create_prefab = null;

		dialog_result = mail_text_dialog.result;
		string title_label = string.Empty;
		string text_label = string.Empty;

		// ok just closes; cansel asks for confirmation before deleting; yes and no set the protect
		// flag both on the server and locally, then show a notice.
		switch( mail_text_dialog.result )
		{
			case CommonDialog.eResult.ok:
				break;

			case CommonDialog.eResult.cansel:
				create_prefab = mailDeleteDialogPrefab;
				title_label = MstData.LibraryTextData["dt1103t"];
				text_label = MstData.LibraryTextData["dt1103"];
				break;

			case CommonDialog.eResult.yes:
				UsrData.protectMail(
					mail_text_dialog.MailData.MailID,
					true,
					null,
					null
				);

				mail_text_dialog.MailData.Protect = true;
				create_prefab = mailProtectDialogPrefab;
				title_label = MstData.LibraryTextData["dt1301t"];
				text_label = MstData.LibraryTextData["dt1301"];
				break;

			case CommonDialog.eResult.no:
				UsrData.protectMail(
					mail_text_dialog.MailData.MailID,
					false,
					null,
					null
				);

				mail_text_dialog.MailData.Protect = false;
				create_prefab = mailViolationDialogPrefab;
				title_label = MstData.LibraryTextData["dt1301t"];
				text_label = MstData.LibraryTextData["dt1302"];
				break;
		}

		// For a delete, the text dialog is kept in stay so the confirmation can hand control back
		// to it; for any other result it is destroyed here.
		if ( dialog_result == CommonDialog.eResult.cansel )
		{
			mail_text_dialog.AnimeState = CommonDialog.eStatus.stay;
		}
		else
		{
			mail_text_dialog.destroy();
			mail_text_dialog = null;
		}

		if( create_prefab == null )
		{
			Phase = ePhase.main;
			return;
		}

		CreateCheckDialog( create_prefab , title_label , text_label );
		Phase = ePhase.check;
	}

	private void CreateCheckDialog( GameObject create_prefab , string title_label , string text_label )
	{
		if( check_dialog == null )
		{
			check_dialog = CommonDialog.show( create_prefab );

			check_dialog.title_label.text	= title_label;
			check_dialog.text_label.text	= text_label;

			// Parented to the screen and placed at z -20, apart from the -10 of the text dialog,
			// which may still be open.
			check_dialog.transform.parent = this.gameObject.transform;
			Vector3 pos = check_dialog.transform.localPosition;
			pos.z = -20.0f;
			check_dialog.transform.localPosition = pos;
		}
	}

	private void CheckMain()
	{
		// With no confirmation left, this waits for the text dialog that is closing after a
		// delete, then destroys it and returns to main.
		if( check_dialog == null )
		{
			if( mail_text_dialog != null )
			{
				if( mail_text_dialog.isEnd )
				{
					mail_text_dialog.destroy();
					mail_text_dialog = null;
					Phase = ePhase.main;
				}
			}

			return;
		}

		if( check_dialog.isEnd == false )
		{
			return;
		}

		switch( check_dialog.result )
		{
			case CommonDialog.eResult.ok:
			case CommonDialog.eResult.no:
				// Declining a delete sends control back to the text dialog, which is still open;
				// for the notices after protect or delete-all, nothing more happens here.
				switch( dialog_result )
				{
					case CommonDialog.eResult.cansel:
						Phase = ePhase.text;
						break;
				}
				break;

			case CommonDialog.eResult.yes:
				switch( dialog_result )
				{
					case CommonDialog.eResult.cansel:						//	delete
						if( mail_text_dialog != null )
						{
							mail_text_dialog.AnimeState = CommonDialog.eStatus.close_out;
						}

						// The result of the server delete is ignored; the local list drops the
						// mail at once and is rebuilt.
						UsrData.deleteMail(
							mailList.getMailData( receivingId ).MailID,
							( int status, System.Object result, System.Object usr_data ) =>
							{

							},
							null
						);

						mailList.DeleteMailData( receivingId );
						Init();
						break;
				}
				break;
		}

		check_dialog.destroy();
		check_dialog = null;

		// After a delete the text dialog is still closing, so the phase stays check until the
		// branch at the top of this method cleans it up.
		if( mail_text_dialog == null )
		{
			Phase = ePhase.main;
		}
	}

	private void AllDeleteMain()
	{
		if( all_delete_dialog == null )
		{
			return;
		}

		if( all_delete_dialog.isEnd == false )
		{
			return;
		}

		switch( all_delete_dialog.result )
		{
			case CommonDialog.eResult.yes:
				// The callback, not this method, moves on to the notice in the check phase; it
				// clears the local list without looking at the status.
				Phase = ePhase.waiting;

				UsrData.removeAllMail
				(
					( int status, System.Object result, System.Object usr_data ) =>
					{
						mailList.AllDeleteMailData();
						Init();

						string title_label = MstData.LibraryTextData["dt1101t"];
						string text_label = MstData.LibraryTextData["dt1101"];
						CreateCheckDialog( mailAllDeleteOkDialogPrefab , title_label , text_label );
						Phase = ePhase.check;
					},
					null
				);
				break;

			case CommonDialog.eResult.no:
				break;
		}

		// On no, the dialog is destroyed here and the phase stays all_delete with no dialog, so
		// this method returns early each frame after that.
		all_delete_dialog.destroy();
		all_delete_dialog = null;
	}

	private void ReciptAllMain()
	{
		if( all_recipt_dialog == null )
		{
			return;
		}

		if( all_recipt_dialog.isEnd == false )
		{
			return;
		}

		switch( all_recipt_dialog.result )
		{
			case CommonDialog.eResult.yes:
				break;
			case CommonDialog.eResult.no:
				break;
		}

		Phase = ePhase.main;
		all_recipt_dialog.destroy();
		all_recipt_dialog = null;
	}

	public void CreateReciptAllDialog()
	{
		if( all_recipt_dialog == null )
		{
			// The null guard means repeated assignments of the phase never open a second dialog.
			all_recipt_dialog = MailReciptDialog.show( mailAllReciptDialogPrefab , recipt_type , get_present );
			all_recipt_dialog.transform.parent = this.gameObject.transform;

			Vector3 pos = all_recipt_dialog.transform.localPosition;
			pos.z = -10.0f;
			all_recipt_dialog.transform.localPosition = pos;
		}
	}

	public void CreateAllDeleteDialog()
	{
		if( all_delete_dialog == null )
		{
			all_delete_dialog = CommonDialog.show( mailAllDeleteDialogPrefab );
			all_delete_dialog.transform.parent = this.gameObject.transform;

			Vector3 pos = all_delete_dialog.transform.localPosition;
			pos.z = -10.0f;
			all_delete_dialog.transform.localPosition = pos;
			all_delete_dialog.title_label.text = MstData.LibraryTextData["dt1101t"];
			all_delete_dialog.text_label.text = MstData.LibraryTextData["dt1102"];
		}

		Phase = ePhase.all_delete;
	}

	public void receiving_onTaped( Control sender, int id, int status )
	{
		if( mail_text_dialog == null )
		{
			// A second tap while a text dialog exists keeps the dialog already open but still
			// updates receivingId and the phase.
			mail_text_dialog = MailTextDialog.show_mailtext( mailTextDialogPrefab , mailList.getMailData( id ) );
			mail_text_dialog.transform.parent = this.gameObject.transform;

			Vector3 pos = mail_text_dialog.transform.localPosition;
			pos.z = -10.0f;
			mail_text_dialog.transform.localPosition = pos;
		}

		receivingId = id;
		Phase = ePhase.text;
		mailList.ReceivingTaped( id );
		Logger.Log( id + "番受信ボタンがタップされた" );

		// データ情報の再読込(受け取った内容の反映)
		UsrData.loadPlayerUnit( null, null, true);	// カード情報
		UsrData.loadPlayerDeck( null, null );		// デッキ
	}

	public void card_onTaped( Control sender, int id, int status )
	{

	}
}
