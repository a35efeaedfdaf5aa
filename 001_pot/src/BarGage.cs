using UnityEngine;

/// <summary>
/// Horizontal gauge: value 0 to 1 scales the bar's x from its left end.
/// </summary>
public class BarGage : MonoBehaviour {

	[SerializeField]
	private Transform bar;

	private float _value = 1f;

	/// <summary>
	/// Values outside 0 to 1 are clamped, so an over-full gauge shows full.
	/// </summary>
	public float value {
		get { return _value; }
		set {
			_value = Mathf.Clamp( value, 0f, 1f );
			if( bar == null ) {
				return;
			}
			Vector3 scale = bar.localScale;
			scale.x = _value;
			bar.localScale = scale;
		}
	}
}
