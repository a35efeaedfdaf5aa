/*
 * A toggle button: each tap flips the checked state, which swaps the shown sprite, and then the
 * base tap handling runs.
 */
using UnityEngine;

public class Checkbox : TextButton
{
	[SerializeField]
	private Sprite	spriteChecked;
	[SerializeField]
	private Sprite	spriteNone;
	private bool	m_checked;

	public bool isChecked
	{
		get{
			return m_checked;
		}

		set{
			m_checked = value;
			if(value){
				text_image.sprite = spriteChecked;
			}else{
				text_image.sprite = spriteNone;
			}
		}
	}

	public override void onTaped(Control sender, Vector2 pos, Vector2 dif)
	{
		// Flipping first means the base handling runs after the state has already changed.
		isChecked = !isChecked;
		base.onTaped (sender, pos, dif);
	}
}
