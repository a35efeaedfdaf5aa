/*
 * Spreads a number over a list of single-digit displays, lowest digit first.
 */
using UnityEngine;
using System.Collections.Generic;



public class ShowValueNumberPrefab : MonoBehaviour {

	public int val = 0;

	bool show_hidden = false;
	/// <summary>
	/// Turns every digit object off when set to true, and back on when set to false.
	/// </summary>
	public bool ShowHidden
	{
		get{ return this.show_hidden; }
		set
		{
			this.show_hidden = value;
			if( this.show_hidden )
			{
				foreach( ShowValueNumber number in valueNumber )
				{
					number.gameObject.SetActive( false );
				}
			}
			else
			{
				foreach( ShowValueNumber number in valueNumber )
				{
					number.gameObject.SetActive( true );
				}
			}
		}
	}
	
	[SerializeField] List<ShowValueNumber> valueNumber = new List<ShowValueNumber>();
	
	//HPの表示のクラス
	public  bool zero_hidden = true;
	
	public void ValueChange(int num)
	{
		if( this.val == num )
		{
			return;
		}
		
		this.val = num;
		ShowUpdate();
	}
	
	public void SetValue(int num)
	{
		this.val = num;
		this.ShowSet();
	}
	
	/// <summary>
	/// Checks val, not the argument; if val has more decimal digits than there are slots, every
	/// slot shows 9 (1234 on three slots reads 999) and false is returned.
	/// </summary>
	public bool CheckValueDivision( int num )
	{
		string tempStr = this.val.ToString();
		
		if( tempStr.Length > valueNumber.Count )
		{
			foreach( ShowValueNumber number in valueNumber )
			{
				number.ValueChange( 9 );
			}
			
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// With val 42 on three slots, ketCheck 1 gives 2 and 10 gives 4, and at 100 the leading slot
	/// gets 0 if zero_hidden is set, otherwise -1, which clears it. The first slot always shows a
	/// digit, even for 0.
	/// </summary>
	public virtual void ShowUpdate()
	{
		int ketCheck = 1;
		foreach( ShowValueNumber number in valueNumber )
		{
			if( this.val < ketCheck && ketCheck > 1 )
			{
				if( zero_hidden == true )
				{
					number.ValueChange( 0 );
				}
				else
				{
					number.ValueChange( -1 );
				}
			}
			else
			{
				number.ValueChange( ( this.val/ketCheck ) % 10 );
				ketCheck *= 10;
			}
		}
	}

	/// <summary>
	/// Same digit split as ShowUpdate, but it calls SetValue so every slot redraws even when its
	/// digit is unchanged.
	/// </summary>
	public virtual void ShowSet()
	{
		int ketCheck = 1;
		foreach( ShowValueNumber number in valueNumber )
		{
			if( this.val < ketCheck && ketCheck > 1 )
			{
				if( zero_hidden == true )
				{
					number.SetValue( 0 );
				}
				else
				{
					number.SetValue( -1 );
				}
			}
			else
			{
				number.SetValue( ( this.val/ketCheck ) % 10 );
				ketCheck *= 10;
			}
		}
	}
}
