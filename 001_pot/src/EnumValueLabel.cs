/*
 * A label that shows one sprite from a list, chosen by an integer clamped into the list's range.
 * It can also be tinted or faded.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnumValueLabel : MonoBehaviour {

		[SerializeField] List<Sprite> res_sprite = null;
		[SerializeField] private Transform left = null;
		[SerializeField] private SpriteRenderer text = null;
		[SerializeField] private int _value = 0;
    	/// <summary>
    	/// The setter only stores the number; the sprite changes only through setValue.
    	/// </summary>
    	public int Value {
			get { return _value; }
			set {	_value = value; }
		}

    	public void textTransparency(float a) {
			if(text == null) {
				return;
			}
        	text.color = new Color(text.color.r, text.color.g, text.color.b, a);
    	}
    	public void textColor(Color color) {
			if(text == null) {
				return;
			}
        	text.color = new Color(color.r, color.g, color.b, text.color.a);
    	}

		public void setValue(int emun_number) {
				_value = emun_number;
				if(_value < 0) {
					_value = 0;
				}
				// Out-of-range values show the nearest end sprite. Example: 7 with five sprites
				// shows sprite 4, and -2 shows sprite 0.
				if(_value >= res_sprite.Count) {
					_value = res_sprite.Count - 1;
				}
				text.sprite = res_sprite[_value];
		}
}
