/*
 * Shows one digit by swapping sprites: ValueChange skips the work when the value is unchanged,
 * SetValue always redraws, and numbers outside 0 to 10 clear the sprite.
 */
using UnityEngine;

public class ShowValueNumber : MonoBehaviour {
	
	[SerializeField] public SpriteRenderer nomal;
	
	public int value = 0;

	[SerializeField]public Sprite[] numberSprite = new Sprite[10];

	public virtual void ValueChange(int	num)
	{
		if(value == num)
		{
			return;
		}
		
		SetValue(num);
	}
	
	public virtual void SetValue(int num)
	{
		value = num;
		ShowUpdate(value);
	}
	
	public virtual void ShowUpdate(int num)
	{
		if(0 > num || 10 < num)//数字表示が１足りない対策
		{
			nomal.sprite = null;
			return;
		}
		nomal.sprite = numberSprite[num];
	}
}
