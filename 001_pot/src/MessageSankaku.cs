/*
 * Reparents this object under a given window and places it at a fixed local offset.
 */
using UnityEngine;

public class MessageSankaku : MonoBehaviour
{
	public void WindowPosSet(GameObject obj)
	{
		this.gameObject.transform.parent = obj.transform;
		this.gameObject.transform.localPosition = new Vector3(24.8f, -4.0f, -1f);
	}
}
