/*
 * Mode dialog that turns on the text block chosen by the mode's enum value.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// モード切替ダイアログ
/// </summary>
public class ModeDialog : CommonDialog
{
	public enum eMode
	{
		_none_,
		change_day,
		box_limit,
		stamina_over,
	};

	[SerializeField]
	protected List<DialogShowText> dialog_show_text = new List<DialogShowText>();

	/// <summary>
	/// モードダイアログを表示
	/// </summary>
	/// <param name="prefab"></param>
	/// <param name="mode"></param>
	/// <returns></returns>
	public static ModeDialog show( GameObject prefab, ModeDialog.eMode mode )
	{

		GameObject obj = Instantiate( prefab ) as GameObject;
		ModeDialog dialog = obj.GetComponent<ModeDialog>();
		// The enum value is the list index, so _none_ maps to slot 0 and change_day to slot 1.
		DialogShowText show_text = dialog.GetDialogShowText( ( int )mode );
		if( show_text != null )
		{
			show_text.gameObject.SetActive( true );
			switch( mode )
			{
				case ModeDialog.eMode.box_limit:
					break;
			}
		}
		return dialog;
	}

	public DialogShowText GetDialogShowText( int i )
	{
		// A mode beyond the list gives null, and the dialog then shows no text block.
		if( dialog_show_text == null ||
			dialog_show_text.Count <= i )
		{
			return null;
		}

		return dialog_show_text[ i ];
	}
}
