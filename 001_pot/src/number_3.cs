/*
 * Displays a value of up to three digits with one sprite per digit from spriteSet, centred on the
 * object, and disables any leftover renderers.
 */
using UnityEngine;

//! 3桁数値表示
public class number_3 : MonoBehaviour {
	[SerializeField]
	private ResLevelSet spriteSet;
	[SerializeField]
	private SpriteRenderer[] numbers;
	
	private ResLevelSet res;

	[SerializeField]
	private int _value = 999;

	public int value
	{
		get
		{
			return _value;
		}

		set
		{
			setValue( value );
		}
	}

	public void setValue( int value )
	{
		_value = value;
	
		res = spriteSet;

		float length = 0;
		int num = 0;

		// Leading zeros are dropped, so 7 uses one renderer and 42 uses two. %10 keeps only the
		// last three digits, so 1234 shows 234.
		if (value >= 100)
		{
			numbers[ num ].sprite = res.spriteNumbers[value / 100 %10];
			length += numbers[ num ].sprite.bounds.size.x;
			num++;
		}
		if (value >= 10)
		{
			numbers[ num ].sprite = res.spriteNumbers[value / 10 %10];
			length += numbers[ num ].sprite.bounds.size.x;
			num++;
		}
		numbers[ num ].sprite = res.spriteNumbers[value %10];
		length += numbers[ num ].sprite.bounds.size.x;
		num++;

		// Two digits each 1 wide start at x -1 and get centres at -0.5 and 0.5.
		float x = -( (float)length / (float)2) ;
		
		for (int i = 0; i < num; i++)
		{
			float size = numbers[i].sprite.bounds.size.x;
			numbers[ i ].transform.localPosition = new Vector3( x + size / 2f, 0, 0);
			numbers[ i ].enabled = true;
			x += size;
		}

		for ( ; num < numbers.Length ; num++)
		{
			numbers[ num ].enabled = false;
		}


	}
}
