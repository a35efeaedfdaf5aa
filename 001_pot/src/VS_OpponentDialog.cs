using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// One row in the battle history with win/lose mark, rank, name, date, countdown and card.
/// </summary>
public class VS_OpponentDialog : MonoBehaviour {

	/// <summary>
	/// リベンジボタン
	/// </summary>
	[SerializeField]
	private TextButton revengeButton;

	/// <summary>
	/// リプレイボタン
	/// </summary>
	[SerializeField]
	private TextButton replayButton;

	/// <summary>
	/// 勝敗表示用画像（Spriteリソース）
	/// </summary>
	[SerializeField]
	private SpriteRenderer win_or_lose;

	/// <summary>
	/// 順位テキスト
	/// </summary>
	[SerializeField]
	private TextMesh rankText;

	/// <summary>
	/// 名前テキスト
	/// </summary>
	[SerializeField]
	private TextMesh nameText;

	/// <summary>
	/// 日テキスト
	/// </summary>
	[SerializeField]
	private TextMesh dateText;

	/// <summary>
	/// 時間テキスト
	/// </summary>
	[SerializeField]
	private TextMesh timeText;

	/// <summary>
	/// カードスプライト
	/// </summary>
	[SerializeField]
	private SpriteRenderer cardSprite;

	[SerializeField]
	private List<Sprite> win_sprite = new List<Sprite>();

	/// <summary>
	/// リベンジイベント
	/// 押したリベンジボタンのIDを渡して、どのリベンジボタンが押されたのか通知するのに使用
	/// </summary>
	/// <value>The revenge event.</value>
	public Control.Event RevengeEvent {
		set{ revengeButton.onTapedEvent = value; }
	}

	/// <summary>
	/// リプレイイベント
	/// 押したリプレイボタンのIDを渡して、どのリプレイボタンが押されたのか通知するのに使用
	/// </summary>
	/// <value>The replay event.</value>
	public Control.Event ReplayEvent {
		set{ replayButton.onTapedEvent = value; }
	}

	/// <summary>
	/// データのセット
	/// </summary>
	/// <param name="opp">表示したいデータ</param>
	/// <param name="id">ボタンのid</param>
	public void setData (pot.UsrOpponentData opp, int id)
	{
		revengeButton.Id = id;
		replayButton.Id = id;

		if (opp == null)	return;

		// 勝敗表示画像をセット
		if (win_or_lose != null) {
			if (opp.Win) {
				// win_sprite needs at least two entries: win at 0, lose at 1.
				win_or_lose.sprite = win_sprite [0];
			} else {
				win_or_lose.sprite = win_sprite [1];
			}
		}
		// 順位テキスト
		if (rankText != null) {
			rankText.text = opp.FriendStatus.Rank.ToString();
		}
		// 名前テキスト
		if (nameText != null) {
			nameText.text = opp.FriendStatus.PlayerName;
		}
		// 対戦日テキスト
		if (dateText != null) {
			dateText.text = opp.VsDate.ToString();
		}
		// 時間テキスト
		if (timeText != null) {
			// Counts down from 24 hours after VsDate to now; for example a battle 20 hours and 30
			// minutes ago shows "3時間".
			DateTime oneDayAfter = ui_root.instance.GetNowTime ();	//本来は対戦の合った時間を持ってきてそこから一日後
			TimeSpan betweenOneDay = oneDayAfter - opp.VsDate;		//今と対戦の合った時間の差分
			TimeSpan time = new TimeSpan (24, 0, 0);				//一日の開始時間と終了時間（24時間）
			time = time - betweenOneDay;							//残り時間を計算（一日の時間（24時間） - 差分）

			string endTimeStr = string.Empty;
			// Only the largest unit is shown, rounded down; for example 59 minutes 40 seconds
			// shows "59分".
			if (time.Hours >= 1) {
				endTimeStr = string.Format ("{0}時間", time.Hours);
			} else if (time.Minutes >= 1) {
				endTimeStr = string.Format ("{0}分", time.Minutes);
			} else if (time.Seconds >= 1) {
				endTimeStr = string.Format ("{0}秒", time.Seconds);
			} else {
				endTimeStr = string.Empty;

				if (revengeButton != null) {
					revengeButton.gameObject.SetActive (true);
				}
			}
			timeText.text = endTimeStr;
		}
		// カードスプライト
		if (cardSprite != null) {
			cardSprite.sprite = RuntimeData.GetCardSprite (opp.FriendStatus.Unit.MstID).Sprite;
		}
	}

	/// <summary>
	/// コンポーネントの破棄
	/// </summary>
	public void destroy ()
	{
		Destroy (this.gameObject);
	}

	void Start () {

	}
	
	void Update () {
	
	}
}
