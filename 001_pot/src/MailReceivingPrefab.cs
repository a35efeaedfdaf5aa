/*
 * Shows one received mail as a list entry: assigning MailData fills the sender, subject and
 * elapsed-time texts, then applies the read state, which swaps the frame and receive-button
 * sprites and toggles the new mark. ReadFlag works on the stored mail data, so MailData must be
 * assigned first.
 */
using UnityEngine;
using System.Collections.Generic;

public class MailReceivingPrefab : MonoBehaviour
{
	
	/// <summary>
	/// メールフレーム画像
	/// </summary>
	public SpriteRenderer	frame;
	/// <summary>
	/// 受信ボタンの画像
	/// </summary>
	public SpriteRenderer	receiving;
	/// <summary>
	/// カードの画像
	/// </summary>
	public SpriteRenderer	card;
	/// <summary>
	/// ユーザー名
	/// </summary>
	public TextMesh	playerName_text;
	/// <summary>
	/// 件名
	/// </summary>
	public TextMesh		subject_text;
	/// <summary>
	/// 受信日時
	/// </summary>
	public TextMesh		anterior_text;

	/// <summary>
	/// 受信ボタン
	/// </summary>
	public Control		receivingButton;
	/// <summary>
	/// カード
	/// </summary>
	public Control		cardButton;
	/// <summary>
	/// 戻る
	/// </summary>
	public Control		back;
	
	[SerializeField]
	private SpriteRenderer protect_mark;
	[SerializeField]
	private SpriteRenderer new_mark;
	
	private pot.UsrMailData mail_data;
	
	[SerializeField]
	private List<Sprite>	frameSprites			= new List<Sprite>();
	[SerializeField]
	private List<Sprite>	receivingButtonSprites	= new List<Sprite>();
	
	/// <summary>
	/// Values double as indexes into frameSprites and receivingButtonSprites (alreadyRead 0, unread
	/// 1), so each list needs both sprites in that order.
	/// </summary>
	public enum ReadSprite {
		alreadyRead,
		unread,
	};

	public pot.UsrMailData MailData{
		get{
			return this.mail_data;
		}
		set{
			this.mail_data = value;
			
			this.playerName_text.text = value.SenderName;
			this.subject_text.text = value.Subject;
			// Goes through the ReadFlag setter so the sprites and new mark match the mail.
			this.ReadFlag = value.AlreadyRead;
			//受信日を計算して日数等を返す
			int state = ui_root.instance.GetNowTime().Subtract(value.TransmitDate).Days;
			// Whole days pick the unit: sent 30 hours ago gives Days 1 and shows 1日前; sent 5 hours
			// ago gives Days 0, so the hour part, 5, shows as 5時間前.
			if(state > 0){
				anterior_text.text = string.Format ("{0}日前", state);
			}else{
				int Hour = ui_root.instance.GetNowTime().Subtract(value.TransmitDate).Hours;
				anterior_text.text = string.Format ("{0}時間前", Hour);
			}
		}
	}
	
	public	bool ReadFlag {
		get {
			return mail_data.AlreadyRead;
		}
		set {
			this.mail_data.AlreadyRead = value;
			
			if (this.new_mark != null) {
				this.new_mark.enabled = !this.mail_data.AlreadyRead;
			}
			
			if (this.mail_data.AlreadyRead) {
				frame.sprite = frameSprites [(int)ReadSprite.alreadyRead];
				receiving.sprite = receivingButtonSprites [(int)ReadSprite.alreadyRead];
				
			}else{
				frame.sprite = frameSprites [(int)ReadSprite.unread];
				receiving.sprite = receivingButtonSprites [(int)ReadSprite.unread];
			}
		}
	}

	/// <summary>
	/// ユーザーデータをセット
	/// </summary>
	public void	Init(){

		cardButton.onHoldedEvent += card_onHolded;

	}

	public void card_onHolded(Control sender, int id, int status)
	{
	}
}
