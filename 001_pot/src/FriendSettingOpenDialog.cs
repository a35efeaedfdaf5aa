/*
 * Pairs two option buttons as an on/off switch: tapping one shows its black overlay and hides the
 * other's, while each OptionButton also clears its own overlay when tapped.
 */
using UnityEngine;

public class ChangeButton : Control
{
	[SerializeField] OptionButton ON_button;
	[SerializeField] OptionButton OFF_button;

	private void Start()
	{
		ON_button.onTapedEvent += (sender, id, status) => {
			ON_button.Black = true;
			OFF_button.Black = false;
		};
		OFF_button.onTapedEvent += (sender, id, status) => {
			ON_button.Black = false;
			OFF_button.Black = true;
		};
	}
}


public class OptionButton : CtrlButton {
	[SerializeField] GameObject black;
	
	public override void onStart(){
		onTapedEvent += (sender, id, status) => {
			Black = false;
		};
		base.onStart ();
	}
	
	public bool Black{
		set {
			black.SetActive(value);
		}
	}
}
