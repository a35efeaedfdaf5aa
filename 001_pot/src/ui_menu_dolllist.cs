using UnityEngine;
using pot;

/// <summary>
/// 図鑑 (その他メニュー 1): every unit of the master in a grid (bookBox), the ones the player has met
/// (collection/list, UsrData.Book) with their card, the others greyed by their master data.
/// </summary>
public class ui_menu_dolllist : ui_template
{
	[SerializeField]
	private bookBox book_box = null;

	protected override bool onLoad()
	{
		// 図鑑に載っているユニットのカード
		foreach (UsrBookUnitData unit in UsrData.Book.Data.Values)
		{
			if (unit.MstUnitData != null)
			{
				RuntimeData.requestLoadCard(unit.MstUnitData, null);
			}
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
		this.commonButtons.show(commonButtons.eState.menu);
		book_box.showBox(0, UsrData.LocalSettings.BookSortMode);
		return true;
	}
}
