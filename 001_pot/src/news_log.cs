using UnityEngine;

/// <summary>
/// Information log dialog that loads the user's information text on start and refreshes the scroll
/// bounds to fit it.
/// </summary>
public class news_log : CommonDialog
{
	[SerializeField]
	private ScrollPane scroll;

	public string Text
	{
		get
		{
			return ValueText.text;
		}

		set
		{
			ValueText.text = value;
			// Bounds are refreshed after each text change so the pane can scroll the new length.
			scroll.updateBounds();
		}
	}

	protected override void onStart()
	{
		if( pot.UsrData.Infomation != null )
		{
			Text = pot.UsrData.Infomation.Text;
		}
		base.onStart();
	}
}
