/*
 * Subscribes a single tap handler to every button in the serialized array.
 */
using UnityEngine;

public class ui_shopAgeInfo : MonoBehaviour {

	[SerializeField]
	Control[]		buttons;

	public void setTapedEvent( Control.Event onTapedEvent ){
		foreach( Control item in buttons ){
			item.onTapedEvent += onTapedEvent;
		}
	}
}
