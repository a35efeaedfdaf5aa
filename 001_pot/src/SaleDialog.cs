using UnityEngine;

/// <summary>
/// The frame of the sale confirmation (DollSaleDialog holds its content): yes sells, no goes back.
/// </summary>
public class SaleDialog : CommonDialog {

	[SerializeField] private TextButton yes_button;
	[SerializeField] private TextButton no_button;

	void Awake() {
		yes_button.Id = (int)eResult.yes;
		yes_button.onTapedEvent += onTapedEvent;
		no_button.Id = (int)eResult.no;
		no_button.onTapedEvent += onTapedEvent;
	}
}
