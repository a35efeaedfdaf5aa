/*
 * Draws an integer as a row of digit sprites, each a child instance of numberPrefab, with optional
 * thousands commas and a 'left/right' fraction form. Every public setter first clears the old
 * digits with ValueClear. setValueFunc then builds sprites from the lowest digit upward, using the
 * sprite set chosen by disposition, and lays them out from the end of the list back to the start
 * according to the anchor. The numbers list is the shared state, read by the colour helpers and by
 * the edge queries.
 */
using System.Collections.Generic;
using UnityEngine;
using pot;

/**
 * ヘッダー用の数値スプライトを表示するサンプル
 * */

public class headerNum : MonoBehaviour {
	public enum Anchor
	{
		left, center, right
	}

	public enum ValueResSet
	{
		/// <summary>
		/// These values equal the sprite indices setValueFunc uses for the comma (10) and slash
		/// (11) glyphs.
		/// </summary>
		comma = 10,
		slash
	}

	// スプライトに割り当てる数字の配列
	[SerializeField]
	ResLevelSet[] spriteSets;

	[SerializeField]
	GameObject numberPrefab;		// 数値インスタンスを生成するプレハブ
	ResLevelSet res;

	[SerializeField]
	CharaAttributeKind disposition = CharaAttributeKind.Fire;
	
	[SerializeField]
	int _value = 12345;
	// 色を扱うオブジェクトたち
	List<SpriteRenderer> numbers = new List<SpriteRenderer>();

	public void numbersTransparency(float a)
	{
		if (numbers == null) return;
		foreach (var item in numbers)
		{
			item.color = new Color(item.color.r, item.color.g, item.color.b, a);
		}
	}

	public void numbersColor(Color color)
	{
		if (numbers == null) return;
		foreach (var item in numbers)
		{
			item.color = new Color(color.r, color.g, color.b, item.color.a);
		}
	}

    public int value
    {
        get
        {
            return this._value;
        }
        set
        {
			if (this._value != value) setValue(value);
        }
    }

	[SerializeField]
	Anchor _anchor = Anchor.right;

	public Anchor TextAnchor {
		set {
			_anchor = value;
		}
	}

	public float RightWidthPos
	{
		get
		{
			// Returns the right edge of the sprite whose bounds centre lies furthest right; with
			// no digits it returns -9999, because the default Bounds has zero size.
			float pos = -9999f;
			Bounds bounds = new Bounds();
			foreach (var item in this.numbers)
			{
				Bounds	b = item.bounds;
				if (pos < b.center.x) {
					pos = b.center.x;
					bounds = b;
				}
			}
			pos += (bounds.size.x * 0.5f);
			return pos;
		}
	}
	
	public float LeftWidthPos
	{
		get
		{
			float pos = 9999f;
			Bounds bounds = new Bounds();
			foreach (var item in this.numbers)
			{
				Bounds	b = item.bounds;
				if (pos > b.center.x) {
					pos = b.center.x;
					bounds = b;
				}
			}
			pos -= (bounds.size.x * 0.5f);
			return pos;
		}
	}

	public void setSlashValue(int left, int right)
	{
		ValueClear();

		// The right-hand number is built first and ends with the '/' sprite without being laid
		// out. Its width is then carried into the left-hand call, which positions every sprite, so
		// the reversed layout loop shows left before right.
		float width = setValueFunc(right, 20, false, true, 0f, _anchor);
		width = setValueFunc(left, 20, false, false, width, _anchor);
	}

	public void setValue(int value)
	{
		ValueClear();

		setValueFunc(value, 20, false, false, 0f, _anchor);
	}

	public void setValue(int value, Anchor anchor)
	{
		_anchor = anchor;
		ValueClear();

		setValueFunc(value, 20, false, false, 0f, _anchor);
	}


	public void setValue(int value, int digit, bool comma)
	{
		ValueClear();

		setValueFunc(value, digit, comma, false, 0f, _anchor);
	}

	public void ValueClear()
	{
		foreach (var item in numbers)
		{
			if (item == null) {
				continue;
			}
			Destroy (item.gameObject);
		}
		numbers.Clear ();
	}

	// value : 数値
	// digit : 桁数
	// comma : 3桁毎に","を表示
	private float setValueFunc( int value, int digit, bool comma, bool slash, float setWidth, Anchor anchor ){
		_value = value;

		int index = (int)disposition;
		if (index < 0 || index >= spriteSets.Length) {
			index = 0;
		}

		res = spriteSets [index];

		float	width = setWidth;
		int count = numbers.Count;
		int number = 1;

		digit = (digit <= 0)? 0: digit;
		int fig = 0;

		// Digits are appended least significant first: 12345 with comma gives the list 5,4,3,
		// comma, 2,1. A value of 0 adds one '0' sprite; a negative value adds none.
		for( int i=0; i<digit; i++ ){
			if( value < number ){
				if( value == 0 ){
					if( CreateNumberObject(0) ){
						numbers[count].sprite = res.spriteNumbers[0];
						width+= numbers[count].sprite.bounds.size.x;
						count ++;
					}
				}
				break;
			}

			// カンマ表示
			if( comma && fig >= 3 ){
				if( CreateNumberObject(10) ){
					numbers[count].sprite = res.spriteNumbers[10];
					width+= numbers[count].sprite.bounds.size.x;
					count ++;
					fig = 0;
				}
			}

			// 数値の表示
			if( value >= number ){
				if( CreateNumberObject( value / number % 10 ) ){
					numbers[count].sprite = res.spriteNumbers[ value / number % 10 ];
					width+= numbers[count].sprite.bounds.size.x;
					count ++;
				}
			}

			fig ++;
			number *= 10;
		}

		// 桁数の溢れ表示
		if( value >= number ){
			// 9で埋める
			fig = 0;
			width = setWidth;
			foreach(var item in numbers)
			{
				if( comma && fig >= 3 ){
					width += item.sprite.bounds.size.x;
					fig = 0;
				}else{
					item.sprite = res.spriteNumbers[9];
					width += item.sprite.bounds.size.x;
					fig ++;
				}
			}
		}

		// 分数扱いなら'/'を追加して幅を返す
		if( slash ){
			// slash -> '/' は11番目にある
			if( CreateNumberObject(11) ){
				numbers[count].sprite = res.spriteNumbers[11];
				width+= numbers[count].sprite.bounds.size.x;
				count ++;
				fig = 0;
			}

			return width;
		}

		GameObjectCommon.ChildLayerUnifyAll(gameObject, gameObject.layer);

		float posX = -width;

		switch (anchor) {
		case Anchor.left:
			posX = 0;
			break;
		case Anchor.center:
			posX = -width/2;
			break;
		case Anchor.right:
			posX = -width;
			break;
		}

		for( int i=count-1; i>-1; i-- ){
			float add = numbers[i].sprite.bounds.size.x;
			if (anchor == Anchor.left) {
				add = 0;
			} else if (anchor == Anchor.center) {
				add /= 2;
			}

			// Except for the first sprite placed, each step moves by half the previous sprite's
			// width plus half its own. For 12 drawn with two 1-unit digits and the right anchor,
			// '1' lands at x=-1 and '2' at x=0.
			if( numbers.Count > i+1 )
				add = numbers[i+1].sprite.bounds.size.x * 0.5f + numbers[i].sprite.bounds.size.x * 0.5f;
			
			numbers[i].transform.localPosition = new Vector3(posX + add, 0f, 0f );
			posX += add;
		}

		return width;
    }

	// 数字用SpriteRendererオブジェクトの作成
	private bool	CreateNumberObject( int num ){
		// A missing glyph creates nothing and returns false, so the caller neither sets a sprite
		// nor adds width; callers index numbers[count] because the new renderer is appended last.
		if( res.spriteNumbers.Length <= num || res.spriteNumbers[ num ] == null ) return false;

		GameObject obj = (GameObject)Instantiate(numberPrefab);
		obj.transform.parent = this.gameObject.transform;
		obj.transform.localScale = Vector3.one;

		numbers.Add( obj.GetComponent<SpriteRenderer>() );

		return true;
	}


	public void setNumberColor(Color color)
	{
		foreach (var item in numbers)
		{
			item.color = color;
		}
	}

}
