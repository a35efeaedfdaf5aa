using UnityEngine;

/// <summary>
/// Download progress on the boot screen: a gauge and a "value / max" text.
/// </summary>
public class progressBar : MonoBehaviour {

	[SerializeField]
	private BarGage gauge;

	[SerializeField]
	private TextMesh value_text;

	private float max = 1f;
	private float val = 0f;

	public float Max {
		get { return max; }
		set {
			max = value;
			refresh();
		}
	}

	public float Value {
		get { return val; }
		set {
			val = value;
			refresh();
		}
	}

	/// <summary>
	/// A max of 0 or less shows an empty gauge.
	/// </summary>
	void refresh() {
		if( gauge != null ) {
			gauge.value = ( max > 0f ) ? val / max : 0f;
		}
		if( value_text != null ) {
			value_text.text = string.Format( "{0} / {1}", (long)val, (long)max );
		}
	}
}
