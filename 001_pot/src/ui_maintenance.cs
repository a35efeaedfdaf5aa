/*
 * Maintenance screen that puts master text into a serialized dialog and refreshes a scroll pane's
 * bounds. It destroys the dialog once it closes with cancel; an ok result leaves the dialog in
 * place.
 */
using UnityEngine;
using pot;

/// メンテナンス画面
public class ui_maintenance : ui_template
{
	[SerializeField]
	private CommonDialog common_dialog = null;	///< 戻るボタンで表示
    [SerializeField]
    private ScrollPane scroll_pane = null;

	//	ライフサイクル	-------------------------------==

	// 初期
	protected override bool onInit()
	{
		if( common_dialog != null ) {
			common_dialog.ValueText.text = pot.MstData.LibraryTextData[ "TI-19" ];
		}
        if (scroll_pane!=null) {
            scroll_pane.updateBounds();
        }
		return base.onInit();
	}
	
//	メインフェーズ	---------- 中身 ー-----===

	// 毎フレーム更新
	protected override bool onUpdate()
	{
		// Every early exit still calls base.onUpdate, so the base lifecycle keeps running while
		// the dialog is missing or open.
		if( common_dialog == null )				return base.onUpdate();
		if( !common_dialog.isEnd )				return base.onUpdate();
		switch ( common_dialog.result ) {
			case CommonDialog.eResult.ok:
				break;
			case CommonDialog.eResult.cansel:
				common_dialog.destroy();
				common_dialog = null;
				break;
		}

		return base.onUpdate();
	}
}
