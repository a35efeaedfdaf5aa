using UnityEngine;
using pot;

/// <summary>
/// ドールボックス
/// Every doll of the box in the unit box, sorted by the saved sort mode (the common sort button
/// opens SortDialog). A tap on a doll opens its status (ui_dollstatus), where the favourite mark
/// is set; the marks go to the server when a screen is left (kickServerData).
/// </summary>
public class ui_dollbox : ui_template
{
	[SerializeField]
	private unitBox unit_box = null;

	[SerializeField]
	private GameObject sortDialogPrefab = null;

	private SortDialog sortDialog = null;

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

		unit_box.onSelectCardEvent = delegate(long idCard, unitBoxCard objCard)
		{
			// ドールの詳細へ（お気に入りはそこで設定する）
			dollstatus.show(objCard.UnitData);
		};
		unit_box.showBox(unitBox.DollBoxLineCards, 0);
		return true;
	}

	protected override bool onUpdate()
	{
		if (sortDialog != null && sortDialog.isEnd)
		{
			unit_box.sort(sortDialog.result);
			this.commonButtons.SortMode = sortDialog.result;
			UsrData.LocalSettings.UsrCardSortMode = sortDialog.result;
			sortDialog.destroy();
			sortDialog = null;
		}
		return base.onUpdate();
	}

	/// <summary>
	/// Back from the doll's status: the cards show the favourite marks set there, and the common
	/// buttons (hidden on leaving it) come back.
	/// </summary>
	public override bool onFocus(bool value)
	{
		if (value)
		{
			unit_box.FavoriteChk();
			this.commonButtons.show(commonButtons.eState.doll_box);
		}
		return base.onFocus(value);
	}

	public override void dispose()
	{
		this.commonButtons.onSortEvent = null;
		UsrData.kickServerData();
		base.dispose();
	}
}
