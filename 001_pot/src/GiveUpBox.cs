/*
 * Shows a box sprite for a container kind, using the kind's numeric value directly as the index
 * into res_sprite.
 */
using Calrivio;
using UnityEngine;
using mx4;
using pot;

public class GiveUpBox : MonoBehaviour
{

    [SerializeField]
    SpriteRenderer box_sprite;
    [SerializeField]
    Sprite[] res_sprite;

	public ContainerKind Container {
		set
		{
			if ( box_sprite == null || res_sprite == null)
			{
				return;
			}
			// The array order must follow the ContainerKind numbering, since no offset is applied.
			box_sprite.sprite = res_sprite[(int)value];
		}
	}
}
