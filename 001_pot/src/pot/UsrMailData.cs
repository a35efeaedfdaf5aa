/*
 * Holds one mail from the mail list: its ids, sender, subject, body, send time and read and
 * protect flags, all filled from one JSON object.
 */
using System;
using System.Collections.Generic;

namespace pot
{
	/// <summary>
	/// メール1通 (mail/list "list" element).
	/// </summary>
	public class UsrMailData
	{
		private long mail_id = 0;
		private long sender_id = 0;
		private string sender_name = string.Empty;
		private long sender_chara_id = 0;	// 差出人キャラのマスタID
		private string subject = string.Empty;
		private string sentence = string.Empty;
		/// <summary>
		/// The send time starts at DateTime.MinValue and is read from the key "date_insert".
		/// </summary>
		private DateTime transmit_date = DateTime.MinValue;
		private bool already_read = false;
		private bool protect = false;

		public UsrMailData(Dictionary<string, object> json)
		{
			loadJson(json);
		}

		public long MailID { get { return mail_id; } }
		public long SenderID { get { return sender_id; } }
		public string SenderName { get { return sender_name; } }
		public long SenderCharaID { get { return sender_chara_id; } }
		public string Subject { get { return subject; } }
		public string Sentence { get { return sentence; } }
		public DateTime TransmitDate { get { return transmit_date; } }
		/// <summary>
		/// AlreadyRead and Protect are the only properties with setters, so the client can change
		/// them after loading; the other fields change only through loadJson.
		/// </summary>
		public bool AlreadyRead { get { return already_read; } set { already_read = value; } }
		public bool Protect { get { return protect; } set { protect = value; } }

		public void loadJson(Dictionary<string, object> json)
		{
			// Each read passes the field's current value as the default argument.
			mail_id = JsonValue.get<long>(json, "mail_id", mail_id);
			sender_id = JsonValue.get<long>(json, "sender_id", sender_id);
			sender_name = JsonValue.get<string>(json, "sender_name", sender_name);
			sender_chara_id = JsonValue.get<long>(json, "sender_chara_id", sender_chara_id);
			subject = JsonValue.get<string>(json, "subject", subject);
			sentence = JsonValue.get<string>(json, "sentence", sentence);
			transmit_date = JsonValue.get<DateTime>(json, "date_insert", transmit_date);
			// Both flags are read as bools under the keys "already_read" and "protect".
			already_read = JsonValue.get<bool>(json, "already_read", already_read);
			protect = JsonValue.get<bool>(json, "protect", protect);
		}
	}
}
