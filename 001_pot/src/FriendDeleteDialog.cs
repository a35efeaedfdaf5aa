using UnityEngine;

/// <summary>
/// Yes/no confirmation for a friend action (delete, approve, apply, refuse), showing a copy of the
/// friend's plate. popKind tells the caller which action was confirmed.
/// </summary>
public class FriendDeleteDialog : CommonDialog {

	public enum PopKind {
		_none_,
		delete,
		approval,
		apply,
		refusal,
	}

	public new enum eResult {
		_none_ = 0,
		yes = 3,
		no = 4,
	}

	[SerializeField] public TextMesh friendDelete_titleText;
	[SerializeField] public TextMesh friendDelete_text;
	[SerializeField] private TextButton yes_button;
	[SerializeField] private TextButton no_button;
	[SerializeField] private Transform plate_position;

	private PopKind pop_kind = PopKind._none_;

	public PopKind popKind {
		get { return pop_kind; }
	}

	public new eResult result {
		get { return (eResult)(int)_result; }
	}

	/// <summary>
	/// The plate is copied under plate_position; its collider is turned off so the copy takes no
	/// taps.
	/// </summary>
	public static FriendDeleteDialog show( GameObject prefab, GameObject plate, PopKind kind ) {
		GameObject obj = Instantiate( prefab ) as GameObject;
		FriendDeleteDialog dlg = obj.GetComponent<FriendDeleteDialog>();

		dlg.pop_kind = kind;
		dlg.yes_button.Id = (int)eResult.yes;
		dlg.yes_button.onTapedEvent += dlg.onTapedEvent;
		dlg.no_button.Id = (int)eResult.no;
		dlg.no_button.onTapedEvent += dlg.onTapedEvent;

		if( plate != null ) {
			GameObject copy = Instantiate( plate ) as GameObject;
			copy.transform.parent = dlg.plate_position;
			copy.transform.localPosition = Vector3.zero;
			BoxCollider2D collider = copy.GetComponent<BoxCollider2D>();
			if( collider != null ) {
				collider.enabled = false;
			}
		}

		return dlg;
	}
}
