/*
 * Flips a boolean on each tap and shows true_object or false_object to match.
 */
using UnityEngine;

public class DebugCheckBox : Control {

	[SerializeField]
	GameObject true_object;
	[SerializeField]
	GameObject false_object;
	[SerializeField]
	bool check = true;

	public bool Check
	{
		get{ return check; }
	}

	//タップイベント
	public override void onTaped( Control sender, Vector2 pos, Vector2 dif )
	{
		base.onTaped( sender, pos, dif );
		// Only taps switch the objects, so the scene must start with them matching the serialized
		// value of check.
		check = (check == true ? false : true );
		if (check) {
			true_object.SetActive(true);
			false_object.SetActive(false);
		} else {
			true_object.SetActive(false);
			false_object.SetActive(true);
		}
	}

}
