using UnityEngine;

/// <summary>
/// Opened on a tapped unit card: choose it (select), see its status (information) or go back. For a
/// friend it also offers Delete, which keeps the dialog waiting (wait_back) while the caller asks
/// for confirmation. The animator int "state" follows eStatus; its clips call ShowEnd and CloseEnd.
/// </summary>
public class UnitSelectDialog : MonoBehaviour {

	public enum eResult {
		_none_ = 0,
		select = 1,
		information = 2,
		back = 3,
		Delete = 4,
	}

	public enum eStatus {
		_none = 0,
		open_in,
		stay,
		close_out,
		end,
		wait_back,
	}

	public Animator animator;

	[SerializeField] private CardPrefab unit_card;
	[SerializeField] private TextMesh name_label;
	[SerializeField] private TextButton select_button;
	[SerializeField] private TextButton information_button;
	[SerializeField] private TextButton back_button;
	[SerializeField] private TextButton delete_button;

	private eStatus _status = eStatus._none;
	private eResult _result = eResult._none_;

	/// <summary>
	/// Going back to stay from wait_back clears a Delete result, so the dialog can be used again.
	/// </summary>
	public eStatus AnimeState {
		get { return _status; }
		set {
			if( _status == value ) {
				return;
			}
			if( _status == eStatus.wait_back && value == eStatus.stay ) {
				_result = eResult._none_;
			}
			_status = value;
			if( animator != null ) {
				animator.SetInteger( "state", (int)value );
			}
		}
	}

	public eResult result {
		get { return _result; }
	}

	public bool isEnd {
		get { return _status == eStatus.end; }
	}

	public static UnitSelectDialog show( GameObject prefab, pot.UsrUnitData unit ) {
		UnitSelectDialog dlg = create( prefab );
		dlg.unit_card.Init( unit, false );
		dlg.delete_button.gameObject.SetActive( false );
		return dlg;
	}

	public static UnitSelectDialog show( GameObject prefab, pot.UsrFriendStatus friend ) {
		UnitSelectDialog dlg = create( prefab );
		dlg.unit_card.Init( friend.Unit, false );
		dlg.name_label.text = friend.PlayerName;
		dlg.select_button.gameObject.SetActive( false );
		return dlg;
	}

	static UnitSelectDialog create( GameObject prefab ) {
		GameObject obj = Instantiate( prefab ) as GameObject;
		UnitSelectDialog dlg = obj.GetComponent<UnitSelectDialog>();

		dlg.select_button.Id = (int)eResult.select;
		dlg.information_button.Id = (int)eResult.information;
		dlg.back_button.Id = (int)eResult.back;
		dlg.delete_button.Id = (int)eResult.Delete;
		dlg.select_button.onTapedEvent = dlg.onTapedEvent;
		dlg.information_button.onTapedEvent = dlg.onTapedEvent;
		dlg.back_button.onTapedEvent = dlg.onTapedEvent;
		dlg.delete_button.onTapedEvent = dlg.onTapedEvent;
		dlg.AnimeState = eStatus.open_in;

		return dlg;
	}

	/// <summary>
	/// In the tutorial only select is offered.
	/// </summary>
	public void TutorialMode() {
		information_button.gameObject.SetActive( false );
		back_button.gameObject.SetActive( false );
	}

	public void ShowEnd() {
		AnimeState = eStatus.stay;
	}

	public void CloseEnd() {
		AnimeState = eStatus.end;
	}

	public void destroy() {
		Destroy( gameObject );
	}

	/// <summary>
	/// Taps count only while open and not waiting; Delete leaves the dialog open.
	/// </summary>
	void onTapedEvent( Control sender, int id, int status ) {
		if( _status != eStatus.open_in && _status != eStatus.stay ) {
			return;
		}
		_result = (eResult)id;
		if( _result != eResult.Delete ) {
			AnimeState = eStatus.close_out;
		}
	}
}
