/*
 * Instantiates a mail-receipt dialog prefab and fills its inherited text label with a master-data
 * text chosen by the mode. Only the bulk-receipt text is formatted, with the count of received
 * presents.
 */
using UnityEngine;

public class MailReciptDialog : CommonDialog {

	public enum eMode
	{
		_none_			,
		all_recipt		,	// 一括受取
		new_recipt		,	// 新規受け取り
		no_recipt		,	// プレゼントなし
	}

	// ダイアログの中身を変更する
	eMode	_type;
	

	//========================================================================================
	//　生成
	//========================================================================================
	public static MailReciptDialog show( GameObject prefab, eMode type, int get_present = 1 )
	{
		GameObject target = Instantiate( prefab ) as GameObject;
		MailReciptDialog dig = target.GetComponent<MailReciptDialog>();

		// Any other mode, such as _none_, leaves the label with its prefab text. Example:
		// all_recipt with get_present 3 puts 3 into the dt1204 format string.
		switch( type )
		{
			case eMode.all_recipt:	dig.text_label.text = string.Format( pot.MstData.LibraryTextData[ "dt1204" ], get_present );	break;
			case eMode.new_recipt:	dig.text_label.text = pot.MstData.LibraryTextData[ "dt1201" ];	break;
			case eMode.no_recipt:	dig.text_label.text = pot.MstData.LibraryTextData[ "dt1202" ];	break;
		}

		return dig;
	}
};
