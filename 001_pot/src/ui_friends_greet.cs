using UnityEngine;

/// <summary>
/// フレンドあいさつ
/// </summary>
public class ui_friends_greet : ui_template
{
	protected override bool onInit ()
	{
		// Only shows the shared user buttons; this screen has no content of its own.
		commonButtons.show(commonButtons.eState.user);
		return base.onInit ();
	}
	
	protected override bool onUpdate ()
	{
		return base.onUpdate ();
	}
}
