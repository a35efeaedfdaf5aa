/*
 * Keeps the picked cards in select_cards in pick order; the numbers shown on the cards and the
 * price on the sale bar both come from that list. Card taps, the sale bar's buttons and the sort
 * button go to callbacks set in onInit, while the sort and confirmation dialogs are polled in
 * onUpdate until they end. A yes starts the sale request, and sale_wait blocks further picks and
 * OKs until its callback runs; on success the callback clears the picks and rebuilds the box.
 */
using System.Collections.Generic;
using UnityEngine;
using pot;

/// <summary>
/// ドール売却
/// Dolls are picked in the box (ui_sale_select; favourites and dolls in a party are greyed and
/// cannot be picked), the sale bar shows how many and the price, OK opens the confirmation
/// (DollSaleDialog: the picked dolls and the price), yes sells them (sale/result): the coins rise
/// and the dolls leave the box.
/// </summary>
public class ui_dollmenu_sale : ui_template
{
	[SerializeField]
	private ui_sale_select sale_select = null;

	[SerializeField]
	private SaleBar sale_bar = null;

	[SerializeField]
	private GameObject dollSaleDialogPrefab = null;

	[SerializeField]
	private GameObject sortDialogPrefab = null;

	/// <summary>
	/// 一度に売却できる数（確認ダイアログの2列分）
	/// </summary>
	private const int SelectMax = 10;

	private SortDialog sortDialog = null;
	private DollSaleDialog sale_dialog = null;
	/// <summary>
	/// Picked cards in pick order; a card's index in this list is the number it shows.
	/// </summary>
	private List<unitBoxCard> select_cards = new List<unitBoxCard>();
	/// <summary>
	/// True from the sale request until its callback runs, whatever the result.
	/// </summary>
	private bool sale_wait = false;

	protected override bool onLoad()
	{
		foreach (UsrUnitData unit in UsrData.GetUnitBox(0))
		{
			RuntimeData.requestLoadCard(unit.MstUnitData, null);
		}
		StartCoroutine(RuntimeData.loadResource());
		return true;
	}

	protected override bool onLoading()
	{
		return RuntimeData.isLoading == false;
	}

	protected override bool onInit()
	{
		base.onInit();
		root.telopBar.Text = MstData.LibraryTelopData.GetTelopData(MstLibraryTelopData.SecenKind.DollBox).Sentence;
		SceneBase.BGM("08_Doll");
		this.commonButtons.show(commonButtons.eState.doll_box);
		this.commonButtons.onSortEvent = delegate(Control sender, int a, int b)
		{
			if (sortDialog == null)
			{
				sortDialog = SortDialog.show(sortDialogPrefab, this.commonButtons.SortMode);
				sortDialog.transform.parent = gameObject.transform;
			}
		};
		sale_bar.okButton.onTapedEvent = okButton_onTaped;
		sale_bar.clearButton.onTapedEvent = clearButton_onTaped;
		sale_select.showUnitBox();
		sale_select.setUnitBoxEvent(card_onTaped, unitBox.DollSaleLineCards);
		BarUpdate();
		return true;
	}

	protected override bool onUpdate()
	{
		if (sortDialog != null && sortDialog.isEnd)
		{
			sale_select.unitBox.sort(sortDialog.result);
			this.commonButtons.SortMode = sortDialog.result;
			UsrData.LocalSettings.UsrCardSortMode = sortDialog.result;
			sortDialog.destroy();
			sortDialog = null;
		}

		if (sale_dialog != null && sale_dialog.Dialog.isEnd)
		{
			// The answer is read before the dialog is destroyed.
			bool yes = sale_dialog.Dialog.result == CommonDialog.eResult.yes;
			sale_dialog.destroy();
			Destroy(sale_dialog.gameObject);
			sale_dialog = null;
			if (yes)
			{
				Sale();
			}
		}
		return base.onUpdate();
	}

	private void card_onTaped(long idCard, unitBoxCard card)
	{
		if (sale_dialog != null || sale_wait)
		{
			return;
		}
		// A second tap on a picked card removes it from the picks.
		if (select_cards.Contains(card))
		{
			select_cards.Remove(card);
			card.SelectNumberHidden();
		}
		else
		{
			// お気に入り・パーティ中のドールは選べない
			if (card.Grayed || select_cards.Count >= SelectMax)
			{
				// A pick past SelectMax, the eleventh, is refused in the same way, without any
				// message.
				return;
			}
			select_cards.Add(card);
		}
		// All picks are renumbered after each change so the numbers stay contiguous; removing the
		// second of three picks makes the third show index 1.
		for (int i = 0; i < select_cards.Count; i++)
		{
			select_cards[i].SelectNumberShow(i);
		}
		BarUpdate();
	}

	private void clearButton_onTaped(Control sender, int id, int status)
	{
		foreach (unitBoxCard card in select_cards)
		{
			card.SelectNumberHidden();
		}
		select_cards.Clear();
		BarUpdate();
	}

	private void okButton_onTaped(Control sender, int id, int status)
	{
		if (select_cards.Count == 0 || sale_dialog != null || sale_wait)
		{
			return;
		}
		List<UsrUnitData> units = select_cards.ConvertAll(card => card.UnitData);
		GameObject obj = Instantiate(dollSaleDialogPrefab) as GameObject;
		obj.transform.parent = gameObject.transform;
		obj.transform.localPosition = new Vector3(0, 0, -60);
		sale_dialog = obj.GetComponent<DollSaleDialog>();
		sale_dialog.Init(units);
		sale_dialog.setValue(SalePrice);
	}

	/// <summary>
	/// 売却額：レアリティごとの基本額＋レベルごとの加算額
	/// </summary>
	private int SalePrice
	{
		get
		{
			int coin = 0;
			foreach (unitBoxCard card in select_cards)
			{
				// A rarity with no row adds nothing; for example, BaseCoin 100, LevelGainCoin 10
				// and level 5 give 100 + 10 × 4 = 140.
				MstSaleCoinData row = MstData.LibrarySaleCoinData.Get(card.UnitData.Rarity);
				if (row != null)
				{
					coin += row.BaseCoin + row.LevelGainCoin * (card.UnitData.Level - 1);
				}
			}
			return coin;
		}
	}

	private void BarUpdate()
	{
		sale_bar.selectVal_text.value = select_cards.Count;
		sale_bar.salePricel_text.value = SalePrice;
		sale_bar.unitVal_text.text = string.Format("{0}/{1}", UsrData.Unit.Data.Count, UsrData.Status.MainboxSize);
	}

	private void Sale()
	{
		sale_wait = true;
		long[] ids = select_cards.ConvertAll(card => card.UnitData.UnitID).ToArray();
		UsrData.unitSale(ids, delegate(int status, object result, object usr_data)
		{
			sale_wait = false;
			if (status != 1)
			{
				// On a failed sale the picks and their numbers stay as they were.
				return;
			}
			// 売れたドールの消えたボックスを作り直す
			select_cards.Clear();
			headerBar.refresh();
			// The rebuilt box needs its tap callback bound again.
			sale_select.showUnitBox();
			sale_select.setUnitBoxEvent(card_onTaped, unitBox.DollSaleLineCards);
			BarUpdate();
		}, null);
	}

	public override void dispose()
	{
		this.commonButtons.onSortEvent = null;
		// showUnitBox builds the first box with no parent (sale_select had none before it): it goes with the screen.
		Destroy(sale_select.unitBox.gameObject);
		UsrData.kickServerData();
		base.dispose();
	}
}
