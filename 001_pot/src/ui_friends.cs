using UnityEngine;

/// <summary>
/// フレンド
/// </summary>
public class ui_friends : ui_template
{
	/// <summary>
	/// Slots 0 to 4 must all be assigned; onInit indexes them directly, so a shorter array throws
	/// there.
	/// </summary>
	[SerializeField]
	Control[] buttons;

	protected override bool onInit ()
	{
		root.telopBar.Text	= pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.Friend).Sentence;

		SceneBase.BGM("09_Select");
		commonButtons.show(commonButtons.eState.user);
		buttons[0].onTapedEvent = onTaped;
		buttons[1].onTapedEvent = onTaped;
		buttons[2].onTapedEvent = onTaped;
		buttons[3].onTapedEvent = onTaped;
		buttons[4].onTapedEvent = onTaped;

		return base.onInit ();
	}
	
	protected override bool onUpdate ()
	{
		return base.onUpdate ();
	}
	
	/// <summary>
	/// The id comes from the tapped control, not its array index; ids 1 to 5 each fade to one
	/// screen and any other id is ignored.
	/// </summary>
	void onTaped (Control sender, int id, int status)
	{
		switch(id)
		{
			case 1:
				//フレンド一覧画面
				fadeToEnd("ui_friends_list");
				break;
			case 2:
				//申請一覧
				fadeToEnd("ui_friends_apply");
				break;
			case 3:
				//フレンド検索
				fadeToEnd("ui_friends_search");
				break;
			case 4:
				//承認一覧
				fadeToEnd("ui_friends_approval");
				break;
			case 5:
				//フレンドあいさつ
				fadeToEnd("ui_friends_greet");
				break;
		}
	}
}
