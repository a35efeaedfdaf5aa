/*
 * Setting SpriteShow applies the flag to the SpriteRenderers found on this object and its active
 * children at that moment.
 */
using UnityEngine;

/// <summary>
/// ドロップした魂の表示一式(子のスプライトをまとめて表示・非表示)。
/// </summary>
public class dropBoxSet : MonoBehaviour {
	private bool sprite_show = true;

	public bool SpriteShow {
		get { return sprite_show; }
		set {
			sprite_show = value;
			foreach (SpriteRenderer sr in GetComponentsInChildren<SpriteRenderer>()) {
				sr.enabled = value;
			}
		}
	}
}
