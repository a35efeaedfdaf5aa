/*
 * Instantiates a summon button prefab and, when menu data is given, sends its taps to the caller's
 * handler with the gacha ID as the button Id.
 */
using UnityEngine;
using pot;

public class EventSummonButton : MonoBehaviour
{
	[SerializeField] TextButton button;
	
	[SerializeField] SpriteRenderer back;
	
	public static EventSummonButton show(GameObject prefab,UsrSummonMenuItem data, Control.Event onTaped)
	{
		GameObject obj = GameObject.Instantiate(prefab) as GameObject;
		EventSummonButton dialog = obj.GetComponent<EventSummonButton>();
		
		if(data != null) {
			dialog.button.onTapedEvent = new Control.Event(onTaped.Invoke);
			dialog.button.Id = data.GachaID;
		}
		
		return dialog;
	}
	
}
