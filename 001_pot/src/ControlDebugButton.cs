/*
 * Debug panel that gathers its child text buttons and cycles an orb attribute and an item kind
 * shown on two of them. Init must run before ButtonShow or ButtonCollision, as it fills the list
 * both walk. DebugInit stores seven preset positions for ButtonPos and hooks up the main debug,
 * orb and item handlers.
 */
using UnityEngine;
using System.Collections.Generic;


public class ControlDebugButton : MonoBehaviour {
	public TextButton slow;
	public TextButton hiSpeed;
	public TextButton hpFull;
	public TextButton cost;
	public TextButton show;
	public TextButton put_area;
	public TextButton effect_chk;
	public TextButton contract;
	public TextButton expand;
	public TextButton main_debug;
	public TextButton enhance_doll;

	public TextButton item_add;

	public TextButton orb_add;
	public TextButton orb_attribute;
	public TextButton orb_clear;

	public TextButton hand_reset;
	public TextButton item_att;

	public TextButton all_view;

	private List<TextButton> all_button;

	public TextButton fastForwarding;
	public TextButton testHandCard;

	/// <summary>
	/// 子のボタンを一覧に登録.
	/// </summary>
	public void Init()
	{
		all_button = new List<TextButton>();
		TextButton[] list = GetComponentsInChildren<TextButton>();

		foreach( TextButton tb in list )
		{
			// The test hand card button stays out of the list, so showing, hiding and collision
			// changes leave it alone.
			if( testHandCard == tb ){
				continue;
			}

			all_button.Add( tb );
		}
	}

	private List<Vector3> vec = new List<Vector3>();
	public int PosCnt{ get{ return vec.Count; } }

	private pot.CharaAttributeKind orb_att = pot.CharaAttributeKind.Fire;

	private pot.ItemKind item_kind = pot.ItemKind.holy_water;

	/// <summary>
	/// Each call appends the seven positions again, so PosCnt grows with repeated calls.
	/// </summary>
	public void DebugInit()
	{
		vec.Add( new Vector3( -8,14,0 ) );
		vec.Add( new Vector3( 0,14,0 ) );
		vec.Add( new Vector3( 8,14,0 ) );

		vec.Add( new Vector3( 0,6,0 ) );

		vec.Add( new Vector3( -8,-2,0 ) );
		vec.Add( new Vector3( 0,-2,0 ) );
		vec.Add( new Vector3( 8,-2,0 ) );

		if( main_debug != null ){
			main_debug.onTapedEvent = on_main_debug;
		}

		if( orb_attribute != null ){
			orb_attribute.onTapedEvent = on_orb_attribute;
		}

		if( item_att != null )
		{
			item_att.onTapedEvent = on_item_att;
		}
	}

	void Start () {
	
	}
	
	void Update () {
	
	}

	/// <summary>
	/// 全ボタンの表示非表示を切り替え
	/// </summary>
	/// <param name="flag">If set to <c>true</c> flag.</param>
	public void ButtonShow( bool flag )
	{
		foreach( TextButton tb in all_button )
		{
			// 高速化ボタンと表示ボタンは除く
			if( fastForwarding == tb || show == tb ){
				continue;
			}

			// イベントを持たないボタンは除く
			if( tb.controlOnTaped == null && tb.onTapedEvent == null && tb.controlOnPressed == null ){
				continue;
			}

			tb.gameObject.SetActive(flag);
		}
	}

	/// <summary>
	/// 全ボタンの当たり判定を切り替え
	/// </summary>
	public void ButtonCollision( bool flag ){
		foreach( TextButton tb in all_button )
		{
			// Each listed button must have a BoxCollider2D.
			tb.gameObject.GetComponent<BoxCollider2D>().enabled = flag;
		}
	}

	/// <summary>
	/// 番号指定でボタン座標を返却.
	/// </summary>
	/// <returns>The pos.</returns>
	/// <param name="i">The index.</param>
	public Vector3 ButtonPos(int i)
	{
		// Indexes past the stored positions return the zero vector.
		if (vec.Count <= i)
		{
			return Vector3.zero;
		}

		return vec [i];
	}

	/// <summary>
	/// on_main_debug
	/// </summary>
	/// <param name="sender">Sender.</param>
	/// <param name="id">Identifier.</param>
	/// <param name="status">Status.</param>
	public void on_main_debug( Control sender, int id, int status )
	{
		ui_root.instance.fadeToEnd( "debug_menu", false );
	}

	#region orb

	public pot.CharaAttributeKind OrbAtt{ get{ return orb_att; } }

	/// <summary>
	/// on_orb_attribute
	/// </summary>
	public void on_orb_attribute( Control sender, int id, int status )
	{
		// The attribute's integer value is stepped by one and wrapped into 1 to 6, then the button
		// label is rewritten to match; values outside the six listed cases leave an empty label.
		int att = (int)orb_att;
		att++;

		if (att < 1)
			att = 6;

		if (att > 6)
			att = 1;

		orb_att = (pot.CharaAttributeKind)att;

		if( orb_attribute != null )
		{
			orb_attribute.Text = string.Empty;

			string str = string.Empty;

			switch (orb_att)
			{
				case pot.CharaAttributeKind.Fire:
					str = "Orb\n火";
					break;
				case pot.CharaAttributeKind.Water:
					str = "Orb\n水";
					break;
				case pot.CharaAttributeKind.Wood:
					str = "Orb\n木";
					break;
				case pot.CharaAttributeKind.Light:
					str = "Orb\n光";
					break;
				case pot.CharaAttributeKind.Darkness:
					str = "Orb\n闇";
					break;
				case pot.CharaAttributeKind.Rainbow:
					str = "Orb\n虹";
					break;
			}

			orb_attribute.Text = str;
		}
	}

	#endregion

	#region item

	public pot.ItemKind ItemKind{ get{ return item_kind; } }

	public void on_item_att( Control sender, int id, int status )
	{
		// The item kind is turned into an index, stepped by one and wrapped into 0 to 5, then
		// turned back into a kind through ItemObj before the label is rewritten.
		int att = ItemObj.GetItemNumber( item_kind );
		att++;

		if (att < 0)
			att = 5;

		if (att > 5)
			att = 0;

		item_kind = ItemObj.GetItemKind (att);

		if( item_att != null )
		{
			item_att.Text = string.Empty;

			string str = string.Empty;

			switch (item_kind)
			{
				case pot.ItemKind.holy_water:
					str = "item\nholy";
					break;
				case pot.ItemKind.smoke_ball:
					str = "item\nsmok";
					break;
				case pot.ItemKind.pitfall:
					str = "item\npit";
					break;
				case pot.ItemKind.power_booster:
					str = "item\npower";
					break;
				case pot.ItemKind.sc_full_ball:
					str = "item\nSC";
					break;
				case pot.ItemKind.vigor_ball:
					str = "item\nvigo";
					break;
			}

			item_att.Text = str;
		}
	}

	#endregion
}
