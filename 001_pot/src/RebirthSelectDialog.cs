using UnityEngine;
using pot;

/// <summary>
/// The material row of the rebirth screen. eCond.ok shows OK (choosing materials); otherwise the
/// rebirth button shows. Each material costs the base unit's rebirth coin.
/// </summary>
public class RebirthSelectDialog : EnhanceSelectDialog {

	[SerializeField] private TextButton rebirth_button;

	public Control.Event onRebirthTaped;

	public int SpendCoin {
		get { return spend_coin; }
	}

	public new static RebirthSelectDialog CreateDialog( GameObject prefab, eCond cond ) {
		GameObject obj = Instantiate( prefab ) as GameObject;
		RebirthSelectDialog dlg = obj.GetComponent<RebirthSelectDialog>();
		dlg.Init( cond );
		return dlg;
	}

	public override void Init( eCond cond ) {
		base.Init( cond );
		rebirth_button.onTapedEvent = delegate( Control sender, int id, int status ) {
			if( onRebirthTaped != null ) {
				onRebirthTaped( sender, id, status );
			}
		};
		rebirth_button.gameObject.SetActive( cond != eCond.ok );
	}

	protected override int CalcCoin() {
		int count = 0;
		foreach( UsrUnitData unit in UnitList ) {
			if( unit != null ) {
				count++;
			}
		}
		return count * StatusCalculate.RebirthCoin( base_unit );
	}

	public void Show() {
		gameObject.SetActive( true );
	}

	public void Hide() {
		gameObject.SetActive( false );
	}
}
