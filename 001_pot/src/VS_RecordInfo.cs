/*
 * Fills five record texts from master text templates. ReplaceText swaps named placeholders for
 * fixed numbers. The file also shows the card sprite of the first unit in the current deck.
 */
using UnityEngine;

public class VS_RecordInfo : MonoBehaviour {

	//	総合戦績表示用テキスト
	[SerializeField]
	private TextMesh total_record = null;

	//	攻撃戦績表示用テキスト
	[SerializeField]
	private TextMesh attack_record = null;

	//	防御戦績表示用テキスト
	[SerializeField]
	private TextMesh defence_record = null;

	//	攻撃戦績表示用テキスト
	[SerializeField]
	private TextMesh week_attack_record = null;

	//	 防御戦績表示用テキスト
	[SerializeField]
	private TextMesh week_defence_record = null;

	//	フレンドカードのスプライト
	[SerializeField]
	private SpriteRenderer unit_card = null;

	/// <summary>
	///  表示するデータを更新する仮関数
	/// </summary>
	//	仮データはハードコーディング
	public void Init(pot.UsrPlayerStatusData player)
	{
		//	これより下は仮データのディスプレイ
		total_record.text = ReplaceText(pot.MstData.LibraryTextData["fi-14"]);
		attack_record.text = ReplaceText(pot.MstData.LibraryTextData["fi-15"]);
		defence_record.text = ReplaceText(pot.MstData.LibraryTextData["fi-16"]);
		week_attack_record.text = ReplaceText(pot.MstData.LibraryTextData["fi-17"]);
		week_defence_record.text = ReplaceText(pot.MstData.LibraryTextData["fi-18"]);

		// Reads Units[0], so the current deck must hold at least one unit.
		unit_card.sprite = RuntimeData.GetCardSprite(pot.UsrData.currentDeck.Units[0].MstID).Sprite;
	}

	/// <summary>
	/// 文字列差し替え
	/// </summary>
	public string ReplaceText( string str )
	{
		//対戦勝利数
		str = str.Replace( "{対戦勝利数}" ,  string.Format("{0}", 200 ));
		//対戦敗北数
		str = str.Replace( "{対戦敗北数}" ,  string.Format("{0}", 100 ));
		//対戦攻撃勝利数
		str = str.Replace( "{対戦攻撃勝利数}" ,  string.Format("{0}", 150 ));
		//対戦攻撃敗北数
		str = str.Replace( "{対戦攻撃敗北数}" ,  string.Format("{0}", 60 ));
		//対戦防衛勝利数
		str = str.Replace( "{対戦防衛勝利数}" ,  string.Format("{0}", 50 ));
		//対戦防衛敗北数
		str = str.Replace( "{対戦防衛敗北数}" ,  string.Format("{0}", 40 ));
		//今週の対戦攻撃勝利数
		str = str.Replace( "{今週の対戦攻撃勝利数}" ,  string.Format("{0}", 4 ));
		//今週の対戦攻撃敗北数
		str = str.Replace( "{今週の対戦攻撃敗北数}" ,  string.Format("{0}", 3 ));
		//今週の対戦防衛勝利数
		str = str.Replace( "{今週の対戦防衛勝利数}" ,  string.Format("{0}", 3 ));
		//今週の対戦防衛敗北数
		str = str.Replace( "{今週の対戦防衛敗北数}" ,  string.Format("{0}", 3 ));
		// Replace swaps every occurrence of a token, and tokens a template lacks leave it
		// unchanged, so one method serves all five templates. For example, {対戦勝利数} becomes 200
		// wherever it appears.
		return str;
	}
}
