/*
 * Runs the doll menu scene. onInit fills the telop bar and routes taps from six controls to one
 * handler, which fades to the scene matching the tapped control's id. onUpdate refreshes the telop
 * text whenever the bar reports LoopChange.
 */
using UnityEngine;
using Calrivio;
using pot;

public class DollMenu : ui_template
{
	[SerializeField]
	private Control dollbox;
	[SerializeField]
	private Control party;
	[SerializeField]
	private Control strengthen;
	[SerializeField]
	private Control eveolution;
	[SerializeField]
	private Control sale;
	[SerializeField]
	private Control classChange;
	
	public override void dispose(){
		base.dispose ();
	}

	protected override bool onLoad ()
	{
		return base.onLoad ();
	}

	protected override bool onInit ()
	{
		root.telopBar.Text = MstData.LibraryTelopData.GetTelopData (MstLibraryTelopData.SecenKind.Doll).Sentence;

		this.dollbox.onTapedEvent += onTaped ;
		party.onTapedEvent += onTaped;
		strengthen.onTapedEvent += onTaped;
		eveolution.onTapedEvent += onTaped;
		sale.onTapedEvent += onTaped;
		classChange.onTapedEvent += onTaped;

		SceneBase.BGM ("08_Doll");

		return base.onInit ();
	}

	/// <summary>
	/// Frees every loaded card sprite and any unused assets before going back.
	/// </summary>
	public override void onBackTaped(){
		RuntimeData.unloadCardSpriteAll ();
		Resources.UnloadUnusedAssets ();
		base.onBackTaped ();
	}

	/// <summary>
	/// Ids 1 to 6 each map to one scene; any other id does nothing.
	/// </summary>
	private void onTaped(Control sender, int id, int status)
	{
		switch (id)
		{
			case 1:fadeToEnd("ui_dollbox");break;
			case 2:fadeToEnd("ui_dollmenu_party");break;
			case 3:fadeToEnd("ui_dollmenu_enhance");break;
			case 4:fadeToEnd("ui_dollmenu_evolve");break;
			case 5:fadeToEnd("ui_dollmenu_sale");break;
			case 6:fadeToEnd("ui_dollmenu_rebirth");break;
		}
	}

	protected override bool onUpdate ()
	{
		// Sets the same doll telop sentence again each time the bar reports a completed loop.
		if (root.telopBar.LoopChange)
		{
			root.telopBar.Text = MstData.LibraryTelopData.GetTelopData(MstLibraryTelopData.SecenKind.Doll).Sentence;
		}

		return base.onUpdate ();
	}
}
