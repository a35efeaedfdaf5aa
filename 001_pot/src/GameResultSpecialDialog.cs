/*
 * Instantiates the special-result dialog from a prefab and passes the earned point value to its
 * GameResultSpecial child. Returns null when the prefab has no such component.
 */
using UnityEngine;

public class GameResultSpecialDialog : CommonDialog
{

	[SerializeField]
	private GameResultSpecial result_special;

	public static CommonDialog show(
		GameObject prefab
	,	int getPoinValue
	)
	{
		GameObject obj = GameObject.Instantiate(prefab) as GameObject;
		GameResultSpecialDialog dialog = obj.GetComponent<GameResultSpecialDialog>();
		
		if (dialog != null) {
			dialog.init( 		
				getPoinValue);
		}
		
		return (dialog);
	}
	
	private void init(
		int getPoinValue
	)
	{
		result_special.init(
			getPoinValue
		);
	}
}
