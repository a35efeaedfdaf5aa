/*
 * Holds the parts of one shop purchase plate, namely the buy button, the price text and the
 * stone-count text, for callers to fill in. It also swaps the bargain sprite by index.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopBuyPlate : MonoBehaviour {

	[SerializeField]
	private Control 	button;		// 購入ボタン
	[SerializeField]
	private TextMesh	price;		// 値段

	[SerializeField]
	private TextMesh	stone_num;	// もらえる石の数
	
	[SerializeField]
	private SpriteRenderer	bargain;	// スプライト
	[SerializeField]
	private List<Sprite>	res_sprite;

	//========================================================================================
	//　ボタン取得
	//========================================================================================
	public Control Button
	{
		set{ button = value; }
		get{ return button; }
	}

	//========================================================================================
	//　値段取得
	//========================================================================================
	public TextMesh Price
	{
		set{ price = value; }
		get{ return price; }
	}
	//========================================================================================
	// もらえる石の数取得
	//========================================================================================
	public TextMesh StoneNum
	{
		set{ stone_num = value; }
		get{ return stone_num; }
	}

	/// <summary>
	/// cnt indexes res_sprite directly, with no range check, so it must lie between 0 and the list
	/// count minus one. For example, 2 picks the third sprite.
	/// </summary>
	public void SetBargain( int cnt )
	{
		bargain.sprite = res_sprite[ cnt ];
	}
}
