using UnityEngine;
using System.Collections.Generic;
using pot;

/// <summary>
/// The mail rows of the mail box, one MailReceivingPrefab a mail, top to bottom. Row buttons carry
/// the mail's index as Id.
/// </summary>
public class mail_receiving_list : MonoBehaviour {

	[SerializeField] private GameObject mailPrefab;
	[SerializeField] private Transform list_parent;
	[SerializeField] private float row_pitch = 7f;

	private UsrLibraryMailData mail_list;
	private List<MailReceivingPrefab> rows = new List<MailReceivingPrefab>();

	public void MailListCreate( UsrLibraryMailData list ) {
		mail_list = list;
		for( int i = 0; i < list.Data.Count; i++ ) {
			GameObject obj = Instantiate( mailPrefab ) as GameObject;
			obj.transform.parent = list_parent;
			obj.transform.localPosition = new Vector3( 0f, -i * row_pitch, 0f );
			GameObjectCommon.ChildLayerUnifyAll( obj, list_parent.gameObject.layer );

			MailReceivingPrefab row = obj.GetComponent<MailReceivingPrefab>();
			row.MailData = list.Data[i];
			row.receivingButton.Id = i;
			row.cardButton.Id = i;
			rows.Add( row );
		}
	}

	public void MailListDestroy() {
		foreach( MailReceivingPrefab row in rows ) {
			Destroy( row.gameObject );
		}
		rows.Clear();
	}

	public void setCardTapedEvent( Control.Event taped ) {
		foreach( MailReceivingPrefab row in rows ) {
			row.cardButton.onTapedEvent = taped;
		}
	}

	public void setReceivingTapedEvent( Control.Event taped ) {
		foreach( MailReceivingPrefab row in rows ) {
			row.receivingButton.onTapedEvent = taped;
		}
	}

	public UsrMailData getMailData( int id ) {
		return mail_list.Data[id];
	}

	/// <summary>
	/// Removes the mail from the list; the caller rebuilds the rows.
	/// </summary>
	public void DeleteMailData( int id ) {
		mail_list.Data.RemoveAt( id );
	}

	/// <summary>
	/// Removes every mail but the protected ones.
	/// </summary>
	public void AllDeleteMailData() {
		mail_list.Data.RemoveAll( mail => !mail.Protect );
	}

	/// <summary>
	/// True while some mail is still unread.
	/// </summary>
	public bool NewAlreadyMail() {
		foreach( UsrMailData mail in mail_list.Data ) {
			if( !mail.AlreadyRead ) {
				return true;
			}
		}
		return false;
	}

	public void ReceivingTaped( int id ) {
		rows[id].ReadFlag = true;
	}
}
