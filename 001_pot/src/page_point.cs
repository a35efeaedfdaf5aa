/*
 * A page indicator mark that swaps its SpriteRenderer between spriteOn and spriteOff whenever
 * isMarked is set.
 */
using UnityEngine;

public class page_point : MonoBehaviour {
	[SerializeField]
	private Sprite spriteOn;
	[SerializeField]
	private Sprite spriteOff;

	private bool marked = false;

	public bool isMarked
	{
		get
		{
			return marked;
		}

		set
		{
			marked = value;
			if( value ){
				gameObject.GetComponent<SpriteRenderer>().sprite = spriteOn;
			}else{
				gameObject.GetComponent<SpriteRenderer>().sprite = spriteOff;
			}
		}
	}
}
