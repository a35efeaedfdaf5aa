using UnityEngine;
using pot;

/// <summary>
/// Number shown on a unit card (a status value or a count) with the attribute's mark; _none_
/// shows the number alone. attribute_sprites is indexed by CharaAttributeKind.
/// </summary>
public class unitBoxCardStatusNumber : MonoBehaviour {

	[SerializeField] private TextMesh number_text;
	[SerializeField] private SpriteRenderer attribute_mark;
	[SerializeField] private Sprite[] attribute_sprites = new Sprite[0];

	public void setValue( CharaAttributeKind attribute, int value ) {
		number_text.text = value.ToString();
		int index = (int)attribute;
		bool mark = attribute != CharaAttributeKind._none_ && index >= 0 && index < attribute_sprites.Length;
		attribute_mark.gameObject.SetActive( mark );
		if( mark ) {
			attribute_mark.sprite = attribute_sprites[index];
		}
	}
}
