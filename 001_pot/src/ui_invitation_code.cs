/*
 * Shows an invitation-code entry dialog and reacts to its outcome through the Phase setter, which
 * builds the dialog each phase needs. onUpdate moves init to main, polls the entry dialog in main
 * and the text dialog in ok or miss, and fades to the tutorial scene in exit. Confirming the entry
 * picks ok or miss. Cancel goes straight to exit, ok leads to exit, and miss returns to main with
 * a new entry dialog.
 */
using UnityEngine;

public class ui_invitation_code : ui_template
{
	[SerializeField] private GameObject invitiationCodePrefab;		//招待コードプレハブ
	[SerializeField] private GameObject dataMigrationOkDailogPrefab;

	private InvitationCodeDialog invitiation_code_dialog;
	private CommonDialog text_dialog;
	private MainPhase phase;
	
	public enum MainPhase{
		init,			//初期化
		main,			//・
		ok,				//確認
		miss,
		exit,
	}
	
	/// <summary>
	/// Setting Phase also creates dialogs. main and ok or miss first destroy any existing dialog of
	/// that kind, so going back to main after miss never leaves two entry dialogs. onUpdate reads
	/// the plain field, so writing the field alone would skip that setup.
	/// </summary>
	private	MainPhase	Phase {
		set {
			phase = value;
			switch( phase ) {
				case MainPhase.init:				break;
				case MainPhase.main:
					if( invitiation_code_dialog != null ) {
						invitiation_code_dialog.destroy();
						invitiation_code_dialog = null;
					}
					invitiation_code_dialog = InvitationCodeDialog.createDialog(invitiationCodePrefab);
					invitiation_code_dialog.transform.parent = gameObject.transform;
					break;
				case MainPhase.ok:
					if( text_dialog != null ) {
						text_dialog.destroy();
						text_dialog = null;
					}
					text_dialog = CommonDialog.show(dataMigrationOkDailogPrefab, "招待コードがあっている");
					text_dialog.transform.parent = gameObject.transform;
					break;
				case MainPhase.miss:
					if( text_dialog != null ) {
						text_dialog.destroy();
						text_dialog = null;
					}
					text_dialog = CommonDialog.show(dataMigrationOkDailogPrefab, "招待コードが違います");
					text_dialog.transform.parent = gameObject.transform;
					break;
				case MainPhase.exit:				break;
			}
		}
	}
	
	protected override bool onInit()
	{
		// base.onInit runs first, then the bars are hidden. The method returns true without using
		// the base result.
		base.onInit();
		headerBar.hide(); // ヘッダー非表示
		commonButtons.hide(); // 共通ボタン非表示
		// 共通ボタン非表示
		{
			commonButtons.gameObject.SetActive(false);
		}
		shortcutBar.hide(); // ショートカットバー非参照
		telopBar.hide(); // ページ共通テロップバー非表示
		fader.fadeIn();
		return true;
	}
	
	protected override bool onStart()
	{
		base.onStart();
		
		// The bars are hidden again after base.onStart has run.
		headerBar.hide(); // ヘッダー非表示
		commonButtons.hide(); // 共通ボタン非表示
		shortcutBar.hide(); // ショートカットバー非参照
		telopBar.hide(); // ページ共通テロップバー非表示
		
		return true;
	}
	
	
	protected override bool onUpdate()
	{		
		switch(phase){
			case MainPhase.init:
				Phase=MainPhase.main;
				break;
			
			case MainPhase.main:
				main_phase();
				break;

			case MainPhase.ok:
			case MainPhase.miss:
				ok_phase();
				break;

			case MainPhase.exit:
				// fadeToEnd is called again on every frame spent in exit.
				fadeToEnd("ui_tutorial_step1_1");
				break;
		}
		return base.onUpdate();
	}
	
//	メインフェーズ	---------- 中身 ー-----===
	void main_phase()
	{
		if( invitiation_code_dialog == null )
			return;
		if( !invitiation_code_dialog.isEnd )
			return;
		
		switch( invitiation_code_dialog.result ) {
			case CommonDialog.eResult.ok:
				//招待コードなどなど。
				bool isOK = false;
				if(isOK){
					Phase=MainPhase.ok;
				}else{
					Phase=MainPhase.miss;
				}

				break;
			
			case CommonDialog.eResult.cansel:
				// マイページ画面へ戻る
				Phase=MainPhase.exit;
				break;
		}
		// The entry dialog is destroyed after either choice. A new one exists only once Phase is
		// set back to main.
		invitiation_code_dialog.destroy();
		invitiation_code_dialog = null;
	}

	void ok_phase()
	{
		Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;

		// A tap anywhere closes the text dialog. Once it reports isEnd, ok leads to exit and miss
		// leads back to main.
		if (touch.isTaped(0)){
			text_dialog.Close();
		}

		if( text_dialog == null )
			return;

		if( !text_dialog.isEnd )
			return;
			
		text_dialog.destroy();
		text_dialog = null;
		switch(phase){
			case MainPhase.ok:
				Phase=MainPhase.exit;
				break;
			case MainPhase.miss:
				Phase=MainPhase.main;
				break;

		}
	}
}
