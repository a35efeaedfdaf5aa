/*
 * Plays the princess_win animation state on this object's Animator.
 */
using UnityEngine;

public class princess : MonoBehaviour
{
	public void win()
	{
		GetComponent<Animator>().Play("princess_win");
	}
}
