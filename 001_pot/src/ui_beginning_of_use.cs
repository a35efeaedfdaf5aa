/*
 * Runs the first-use screen: onInit starts the music, disables the shared root's functions and
 * enters the agreement phase, and onUpdate then polls whichever dialog belongs to the current
 * phase. Agreeing moves to the push-notification confirmation, while the other two answers fade to
 * the terms-of-use or invitation-code scenes. Either answer to the push dialog sets the phase back
 * to agreement. The Phase setter builds each dialog, so changing phase is all it takes to show the
 * matching one.
 */
using UnityEngine;

public class ui_beginning_of_use : SceneBase
{
	[SerializeField]
	private GameObject	agreementDialogPrefab;			//利用約款&招待コード入力ダイアログ。
	[SerializeField]
	private GameObject	pushNoticeDialogPrefab;			//プッシュ通知許可確認ダイアログ。

	//ダイアログオブジェクト。
	private AgreementDialog	agreement_dialog = null;//利用約款&招待コード入力ダイアログ。
	private CommonDialog	push_notice_dialog = null;//プッシュ通知許可確認ダイアログ。

	//フェイズ。
	private enum ePhase
	{
		init,
		agreement,	//利用約款
		push,		//プッシュ通知許可確認
	}
	private ePhase	phase = ePhase.init;

	//セットフェイズ。
	private ePhase Phase
	{
		set
		{
			phase = value;
			switch( phase )
			{
				case ePhase.agreement://利用約款
					{
						// Any earlier agreement dialog is destroyed first, including the one that
						// was only closed when the flow moved on to the push phase.
						if( agreement_dialog != null )
						{
							agreement_dialog.destroy();
							agreement_dialog = null;
						}
						agreement_dialog = AgreementDialog.show( agreementDialogPrefab, pot.MstData.LibraryTextData["TI-1"], pot.MstData.LibraryTextData["TI-2"]);
						agreement_dialog.transform.parent = this.transform;
						agreement_dialog.transform.localPosition = Vector3.zero;
					}
					break;
				case ePhase.push://プッシュ通知許可確認
					{
						if( push_notice_dialog != null )
						{
							push_notice_dialog.destroy();
							push_notice_dialog = null;
						}
						push_notice_dialog = CommonDialog.show( pushNoticeDialogPrefab, pot.MstData.LibraryTextData["TI-4"] );
						push_notice_dialog.transform.parent = this.transform;
						push_notice_dialog.transform.localPosition = Vector3.zero;
					}
					break;
			}
		}
	}

	//初期化。
	override protected bool onInit()
	{
		SceneBase.BGM( "62_Stage_Select" );								//ＢＧＭを再生する。

		root.disableAll();												//共通ルートの各機能を無効にしておく。
		headerBar.onInit();												//ヘッダーはちょっとアレなので。

		Phase = ePhase.agreement;										//一番最初は利用約款ダイアログ。

		return base.onInit();
	}

	//更新。
	override protected bool onUpdate()
	{
		switch( phase )
		{
			case ePhase.init	:												break;
			case ePhase.agreement	: AgreementDialogFunc();					break;
			case ePhase.push	: PushDialog();								break;
		}

		return base.onUpdate();
	}

	//利用約款。
	private void AgreementDialogFunc()
	{
		if( agreement_dialog == null )											return;
		if( agreement_dialog.isEnd == false )									return;

		// This point is reached only after the dialog reports isEnd; until then each frame returns
		// early. The ok, cansel and yes results mean agree, terms of use and invitation code.
		switch( agreement_dialog.result )
		{
		case CommonDialog.eResult.ok:											//同意
			Phase = ePhase.push;
			// The push dialog is built before the agreement dialog closes, and the closed
			// agreement dialog stays referenced until the setter destroys it on the next entry to
			// the agreement phase.
			agreement_dialog.Close();
			break;

		case CommonDialog.eResult.cansel:										//利用規約
			fadeToEnd("ui_terms_of_use");
			break;
		
		case CommonDialog.eResult.yes:											//招待コード入力
			fadeToEnd("ui_invitation_code");
			break;
		}
	}


	//プッシュ通知確認。
	private void PushDialog()
	{
		if( push_notice_dialog == null )										return;
		if( push_notice_dialog.isEnd == false )									return;

		// Neither case does anything, so the dialog is torn down and the flow returns to the
		// agreement phase whichever button was pressed.
		switch( push_notice_dialog.result )
		{
		case CommonDialog.eResult.ok:											//「OK」が押された場合。
			break;

		case CommonDialog.eResult.cansel:										//「あとで」が押された場合。
			break;
		}

		push_notice_dialog.destroy();
		push_notice_dialog = null;

		//利用約款に戻る。
		Phase = ePhase.agreement;
	}
}
