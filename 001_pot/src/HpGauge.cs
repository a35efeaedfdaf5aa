/*
 * The value is clamped to 0..1 and written as the bar's x scale, so 0.5 shows a half-width bar.
 */
using UnityEngine;

/// <summary>
/// HP ゲージ。value (0〜1) をバーの横幅に反映する。
/// </summary>
public class HpGauge : MonoBehaviour {
	[SerializeField]
	private Transform bar;

	private float _value = 1.0f;

	public float value {
		get { return _value; }
		set {
			_value = Mathf.Clamp(value, 0f, 1f);
			if (bar != null) {
				Vector3 scale = bar.localScale;
				scale.x = _value;
				bar.localScale = scale;
			}
		}
	}
}
