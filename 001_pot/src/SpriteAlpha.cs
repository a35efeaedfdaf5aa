/*
 * Each frame scales the remembered base color's alpha by alpha and writes the result to a
 * SpriteRenderer on the same object, or else to a TextMesh.
 */
using UnityEngine;

/// <summary>
/// ダイアログのフェードに合わせて、スプライトまたはテキストの透明度を alpha に従わせる。
/// alpha はダイアログのアニメーションが動かす。
/// </summary>
public class SpriteAlpha : MonoBehaviour {
	public float alpha = 1.0f;

	private bool alpha_control = true;
	private SpriteRenderer sprite_renderer;
	private TextMesh text_mesh;
	private Color base_color = new Color(1.0f, 1.0f, 1.0f);

	public bool AlphaControl {
		get { return alpha_control; }
		set { alpha_control = value; }
	}

	/// <summary>
	/// 元の色を覚える
	/// </summary>
	public void Init() {
		// Until Init runs, both references are null, so setColor writes nothing and Update has no
		// visible effect.
		sprite_renderer = GetComponent<SpriteRenderer>();
		text_mesh = GetComponent<TextMesh>();
		if (sprite_renderer != null) {
			base_color = sprite_renderer.color;
		} else if (text_mesh != null) {
			base_color = text_mesh.color;
		}
	}

	/// <summary>
	/// 元の色に戻す
	/// </summary>
	public void resetColor() {
		setColor(base_color);
	}

	void Update() {
		// With AlphaControl off, the last written color stays as it is.
		if (!alpha_control) {
			return;
		}
		Color c = base_color;
		// For example, base alpha 0.8 and alpha 0.5 give 0.4. base_color itself is never changed
		// here, so repeated frames do not compound the fade.
		c.a = base_color.a * alpha;
		setColor(c);
	}

	private void setColor(Color c) {
		if (sprite_renderer != null) {
			sprite_renderer.color = c;
		} else if (text_mesh != null) {
			text_mesh.color = c;
		}
	}
}
