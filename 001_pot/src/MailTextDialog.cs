/*
 * Shows one mail in a dialog. show_mailtext instantiates the prefab, and init copies the subject
 * and body into the text meshes and applies the protect state to the mark and buttons. init then
 * sends the mail ID to pot.UsrData.reciveMail with a callback that does nothing. A tap on an
 * inherited button stores its ID as the result, then either starts the close animation or ends the
 * dialog at once.
 */
using UnityEngine;

public class MailTextDialog : CommonDialog {

	[SerializeField]
	private TextMesh	subject  = null;
	[SerializeField]
	private TextMesh	sentence = null;

	[SerializeField]
	private SpriteRenderer		protect_mark;		// 保護マーク


	pot.UsrMailData	mail_data;

	//========================================================================================
	//　メール取得
	//========================================================================================
	public pot.UsrMailData MailData
	{
		get{ return mail_data; }
	}

	//========================================================================================
	//　プロテクトマーク変更
	//========================================================================================
	public bool Protect
	{
		// Protected mail hides buttons 2 and 3 and shows buttons 4 and 100; unprotected mail does
		// the reverse. Button 1 and buttons with any other ID are left as they are.
		set{
			if( protect_mark != null )protect_mark.enabled	= value;
			foreach( TextButton b in buttons )
			{
				switch( b.Id )
				{
					case 1:	break;		// 1:OK
					case 2:	b.gameObject.SetActive( !value );	break;		// 2:お気に入り
					case 3:	b.gameObject.SetActive( !value );	break;		// 3:削除
					case 4:	b.gameObject.SetActive( value );	break;		// 4:残す
					// 100番ジュエル確認用
					case 100:	b.gameObject.SetActive( value );	break;	// 100:ジュエル確認用
				}
			}
		}
	}

	void init( pot.UsrMailData mail )
	{
		mail_data = mail;
		// With null mail the dialog keeps its prefab texts and protect state, and no server call
		// is made.
		if( mail_data == null )return;

		// 件名
		if( subject != null ) subject.text  = mail_data.Subject;
		// 本文
		if( sentence != null ) sentence.text = mail_data.Sentence;
		// プロテクトマーク
		Protect = mail_data.Protect ;

		// API送信
		pot.UsrData.reciveMail( mail_data.MailID , delegate( int status, object result, object usr_data )
			{
				return;
			}, null );
	}

	public static MailTextDialog show_mailtext( GameObject prefab, pot.UsrMailData mail )
	{
		GameObject target = Instantiate( prefab ) as GameObject;
		MailTextDialog dig = target.GetComponent<MailTextDialog>();

		dig.init( mail );
		return dig;
	}

	protected override void onTapedEvent( Control sender, int id, int status )
	{
		// The button ID is cast straight to eResult, so button IDs must match its values. Any ID
		// other than ok, yes or no skips the close animation and sets end immediately.
		_result = (eResult)id;

		switch (_result)
		{
		case eResult.ok:
		case eResult.yes:
		case eResult.no:
			AnimeState = eStatus.close_out;
			break;
		default:
			_status = eStatus.end;
			break;
		}
		
	}
};
