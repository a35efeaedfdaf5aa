/*
 * Shows a mail count. Setting Value writes the number to the display and shows the badge only
 * above zero, so 0 hides it and 3 shows it.
 */
using UnityEngine;

public class ctrlMailIcom : MonoBehaviour {

	[SerializeField]
	SpriteRenderer mailBadge = default;
	[SerializeField]
	headerNum mailNum = default;
	[SerializeField]
	Control mailIcon = default;

	public int Value {
		get { return this.mailNum.value; }
		set {
			// 1以上のときのみ表示
			if (value > 0)
				this.mailBadge.gameObject.SetActive(true);
			else
				this.mailBadge.gameObject.SetActive(false);

			this.mailNum.value = value;
		}
	}
}
