/*
 * Shows attack and defence battle results as a scrolling list of opponent dialogs. Init registers
 * the page buttons and their sprites, stores both data sets and builds the attack list. Setting
 * Page destroys the current dialogs, builds the other set and highlights the matching page button.
 * Each dialog gets its row index as its button ID, and its revenge and replay taps only log the
 * current page together with that index.
 */
using UnityEngine;
using System.Collections.Generic;

public class VS_OpposeResult : MonoBehaviour {

	public enum PageMode
	{
		attack,	//攻撃
		defence,	//防御

	}

	//	対戦相手用ダイアログ
	[SerializeField]
	private GameObject VS_opponentDialogPrefab;

	[SerializeField]
	private ScrollPane clip;

	// 対戦相手の情報
	pot.UsrLibraryOpponentData opp_attack;
	pot.UsrLibraryOpponentData opp_defence;

	// 攻撃結果かの防御結果か
	PageMode page;

	//	対戦相手のダイアログのリスト
	private List<VS_OpponentDialog> resultList = new List<VS_OpponentDialog>();
	private List<SpriteRenderer>	buttonSprites = new List<SpriteRenderer>();

	/// <summary>
	/// 攻防結果画面のボタン登録
	/// </summary>
	[SerializeField]
	private List<TextButton> buttons = new List<TextButton>();

	/// <summary>
	/// 切り替えボタンの画像を格納
	/// 相対参照の為ナンバリング厳重注意！
	/// </summary>
	[SerializeField]
	private List<Sprite> select = new List<Sprite>();

	/// <summary>
	/// 用途に合わせて攻防結果ページの切り替えを行うインターフェイス
	/// </summary>
	public PageMode Page
	{
		set {

			//ページの切り替えがない場合、切り替えを行わない
			if(page == value){
				// page starts at attack, the enum default, which matches what Init builds. Tapping
				// the attack button right after Init therefore rebuilds nothing.
				return;
			}

			//現在のページを登録
			page = value;

			//ページに合わせて分岐
			switch(page){
				//攻撃ページの場合
				case PageMode.attack:	ClearOpponentList();
										CreateOpponentList(opp_attack);
										break;

				//防御ページの場合
				case PageMode.defence:	ClearOpponentList();
										CreateOpponentList(opp_defence);
										break;
			}
			// Every button sprite is reset to select[1], and the one at index (int)page gets
			// select[0]. buttonSprites must therefore be in PageMode order, with the attack button
			// first.
			foreach(SpriteRenderer spr in buttonSprites)
			{
				 spr.sprite = select[1];
			}
			buttonSprites[(int)page].sprite = select[0];
		}
	}

	/// <summary>
	/// 初期化関数
	/// </summary>
	/// <param name="attack">攻撃データの格納クラス</param>
	/// <param name="defence">防御データの格納クラス</param>
	public void Init(pot.UsrLibraryOpponentData attack, pot.UsrLibraryOpponentData defence)
	{

		//ボタンの登録
		foreach( TextButton button in buttons ) {

			// Null entries are skipped, so buttonSprites counts only the non-null buttons, and the
			// index used by Page is counted over those alone.
			if(button == null)
			{

				continue;
			}
			buttonSprites.Add(button.GetComponent<SpriteRenderer>());

			button.onTapedEvent = buttons_onTaped;
		}

		// データの引渡し
		opp_attack = attack;
		opp_defence = defence;

		//攻撃結果から作成
		CreateOpponentList(attack);
	}

	public void CreateOpponentList(pot.UsrLibraryOpponentData opp_data)
	{
		if(opp_data == null)
		{
			return;
		}

		// コーナーがグレーアウトするので座標を少しずらす
		clip.client.localPosition = new Vector3(0f,0f,-0.01f);

		// Rows are spaced 12 units apart, starting at y 3 (a quarter of the height) and going
		// down: 3, -9, -21 and so on. z is -1.
		float height = 12f;
		Vector3 pos = new Vector3 (0f, height / 4f, -1f);

		int id = 0;
		foreach (pot.UsrOpponentData opp in opp_data.Data) {
			CreateOpponentDialog (opp, pos, id);
			pos.y -= height;

			id++;
		}

		// Called once after every row exists, so the pane's bounds are updated from the complete
		// list.
		clip.updateBounds();

	}
	
	//	対戦相手ダイアログ生成関数
	private void CreateOpponentDialog (pot.UsrOpponentData opp, Vector3 pos, int id)
	{
		GameObject target = Instantiate (VS_opponentDialogPrefab, pos, Quaternion.identity) as GameObject;
		// The dialog is parented to the scroll client and its local position is set to pos, so pos
		// is relative to the client. Its child layers are then unified with the client's layer.
		target.transform.parent = this.clip.client;
		target.transform.localPosition = pos;

		GameObjectCommon.ChildLayerUnifyAll (target, clip.client.gameObject.layer);

		VS_OpponentDialog dialog = target.GetComponent<VS_OpponentDialog>();
		dialog.setData (opp, id);
		dialog.RevengeEvent = revenge_onTaped;
		dialog.ReplayEvent = replay_onTaped;
		resultList.Add (dialog);
	}

	// 対戦相手ダイアログを破棄
	public void ClearOpponentList()
	{
		foreach (VS_OpponentDialog opp in resultList)
		{
			opp.destroy();
		}
		resultList.Clear ();
	}

  	void buttons_onTaped( Control sender, int id, int status )
	{
		// Page button IDs are 1-based: ID 1 selects attack (0) and ID 2 selects defence (1).
		Page = (PageMode)(id-1);
	} 

	//	リプレイボタン押下イベント
	void replay_onTaped(Control sender, int id, int status)
	{
		//	ログ用変数
		string log = string.Empty;

		//	攻防状態でログを変更
		switch(page)
		{
		case PageMode.attack:
			log = "攻撃";
			break;
		case PageMode.defence:
			log = "防御";
			break;
		}

		//	実際のログ
		Debug.Log(string.Format("{0} : {1}番目のリプレイボタン", log,id));
	}

	// リベンジボタン押下イベント
	void revenge_onTaped(Control sender, int id, int status)
	{
		// Logs which page was showing and the tapped row index; nothing else happens on a revenge
		// tap here.
		string log = string.Empty;

		switch(page)
		{
		case PageMode.attack:
			log = "攻撃";
			break;
		case PageMode.defence:
			log = "防御";
			break;
		}

		Debug.Log(string.Format("{0} : {1}番目のリベンジボタン", log,id));
	}
}
