using UnityEngine;
using pot;

/// <summary>
/// Top HUD: player name, rank with its exp gauge, stamina, coins and stones.
/// </summary>
public class HeaderBar : MonoBehaviour {

	[SerializeField] private TextMesh name_text;
	[SerializeField] private TextMesh rank_text;
	[SerializeField] private TextMesh stamina_text;
	[SerializeField] private TextMesh coin_text;
	[SerializeField] private TextMesh stone_text;
	[SerializeField] private BarGage exp_gauge;

	/// <summary>
	/// Layer the bar had before LayerDown, put back by LayerUp.
	/// </summary>
	private int base_layer = -1;

	public BarGage GaugeExp {
		get { return exp_gauge; }
	}

	public string PlayerName {
		set { name_text.text = value; }
	}

	public int Rank {
		set { rank_text.text = value.ToString(); }
	}

	public int CoinText {
		set { coin_text.text = value.ToString(); }
	}

	public int StoneText {
		set { stone_text.text = value.ToString(); }
	}

	public int Stone {
		set { StoneText = value; }
	}

	/// <summary>
	/// Called from each scene's init: shows the bar with the current status.
	/// </summary>
	public void onInit() {
		show();
		refresh();
	}

	/// <summary>
	/// Rewrites every value from UsrData.Status.
	/// </summary>
	public void refresh() {
		UsrPlayerStatusData status = UsrData.Status;
		if( status == null ) {
			return;
		}
		PlayerName = status.PlayerName;
		Rank = status.Rank;
		CoinText = status.Coin;
		StoneText = status.Stone;
		stamina_text.text = string.Format( "{0}/{1}", status.Stamina, status.StaminaMax );
		if( exp_gauge != null ) {
			exp_gauge.value = StatusCalculate.PlayerExpRate( status );
		}
	}

	public void show() {
		gameObject.SetActive( true );
	}

	public void hide() {
		gameObject.SetActive( false );
	}

	/// <summary>
	/// Moves the bar to the given layer so a screen drawn on that layer's camera covers it.
	/// </summary>
	public void LayerDown( int layer ) {
		if( base_layer < 0 ) {
			base_layer = gameObject.layer;
		}
		GameObjectCommon.ChildLayerUnifyAll( gameObject, layer );
	}

	/// <summary>
	/// Puts the bar back on its own layer; does nothing if it was never lowered.
	/// </summary>
	public void LayerUp() {
		if( base_layer < 0 ) {
			return;
		}
		GameObjectCommon.ChildLayerUnifyAll( gameObject, base_layer );
		base_layer = -1;
	}
}
