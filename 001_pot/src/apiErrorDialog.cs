using UnityEngine;

/// <summary>
/// The battle's result-send error box. Its OK button retries through the battle scene's
/// errorDialogOkButton, which then removes the box with isDestroy.
/// </summary>
public class apiErrorDialog : MonoBehaviour {

	[SerializeField] private TextButton ok_button;

	void Awake() {
		ok_button.onTapedEvent = ok_onTaped;
	}

	void ok_onTaped( Control sender, int id, int status ) {
		GameObject main = GameObject.Find( "main" );
		if( main != null ) {
			main.GetComponent<MainUpdate>().errorDialogOkButton();
		}
	}

	public void isDestroy() {
		Destroy( gameObject );
	}
}
