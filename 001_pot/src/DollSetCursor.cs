using UnityEngine;

/// <summary>
/// Cursor on a map tile where a doll can be set; wide_stay is the cursor of a wide (2x) doll. The
/// animator int "state" follows eStatus.
/// </summary>
public class DollSetCursor : MonoBehaviour {

	public enum eStatus {
		_none = 0,
		stay,
		wide_stay,
	}

	public Animator animator;

	private eStatus _status = eStatus._none;

	public eStatus AnimeState {
		get { return _status; }
		set {
			_status = value;
			animator.SetInteger( "state", (int)value );
		}
	}

	public static DollSetCursor show( GameObject prefab ) {
		GameObject obj = Instantiate( prefab ) as GameObject;
		DollSetCursor cursor = obj.GetComponent<DollSetCursor>();
		cursor.AnimeState = eStatus.stay;
		return cursor;
	}
}
