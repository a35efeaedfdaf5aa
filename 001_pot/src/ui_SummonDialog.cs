/*
 * Defines two summon UI pieces. sprite_summon_plate forwards its properties to a plate sprite
 * renderer, an optional number header and an optional text mesh. SummonDialog is an animated
 * confirmation dialog. show instantiates its prefab and records it in a static field, which hide
 * then uses. Start hooks every button to one handler, which stores the tapped ID as the result and
 * starts closing. Callers poll isEnd and result once the status reaches end.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// ガシャの説明プレートに使用
/// </summary>
/// <remarks>
/// ガシャの説明プレートの内容はウルトの説明をお使いください
/// </remarks>
public class sprite_summon_plate : MonoBehaviour
{
	


	[SerializeField]
	private headerNum	header_num;

	[SerializeField]
	private TextMesh	text_mesh = null;

	[SerializeField]
	private SpriteRenderer	plate = null;

	//========================================================================================
	//　商品レベルの指定
	//========================================================================================
	public Sprite sprite
	{
		// Unlike ShowNum and ShowText, this forwards to plate with no null check, so plate must be
		// assigned.
		set{ plate.sprite = value; }
		get{ return plate.sprite; } 
	}
	//========================================================================================
	//　プレートの指定
	//========================================================================================
	public SpriteRenderer Plate
	{
		set{ plate = value; }
		get{ return plate; }
	}

	//========================================================================================
	//　数値の指定
	//========================================================================================
	public int ShowNum
	{
		set
		{
			if( header_num == null )return;
			header_num.setValue( value );
		}
	}

	//========================================================================================
	//　文字列の指定
	//========================================================================================
	public string ShowText
	{
		set
		{
			if( text_mesh == null )return;
			text_mesh.text	= value;
		}
	}
}
/// <summary>
/// ガシャ回す時の使用
/// </summary>
/// <remarks>説明ダイアログ表示する際にお使いください</remarks>
public class SummonDialog : MonoBehaviour {

	public enum eResult
	{
		_none_			,
		no				,
		yes				,
        buy             ,
	}

	public enum eStatus
	{
		_none			,
		open_in			,
		stay			,
		close_out		,
		end				,
	}

	// ポイントタイプ
	public enum PointTypes
	{
		free			,		// 無料
		point			,		// ポイント
		stone			,		// 課金石
		ticket			,		// チケット
        payStone		,       // 有償石
	}

	[SerializeField]
	public TextMesh Summon_text;

	/// <summary>
	/// Holds the most recently shown dialog. hide acts on it rather than on the instance it is
	/// called on, so with two dialogs open, hide closes the newer one.
	/// </summary>
	static SummonDialog _dlg;
	eStatus		status;
	eResult		_result;
	public Animator	animator;

	[SerializeField]
	private SpriteRenderer 		continuity_text;
	[SerializeField]
	private List<Sprite>		continuity = new List<Sprite>();

	[SerializeField]
	private SpriteRenderer		warning;
	
	//残る数
	[SerializeField]
	private TextMesh		overUnit;


	[SerializeField]
	private List<TextButton>	buttons = new List<TextButton>();


	public eStatus AnimeState
	{
		set
		{
			// Setting the current status again does nothing, so the animator is driven only on a
			// change, and each change forces the animator speed back to 1.
			if( status == value )return;
			status	= value;
			if( animator.speed != 1.0f )
			{
				animator.speed	= 1.0f;
			}
			switch( status )
			{
				case eStatus._none:		animator.SetInteger( "state" , 0 );	break;
				case eStatus.open_in:	animator.SetInteger( "state" , 1 );	break;
				case eStatus.stay:		animator.SetInteger( "state" , 2 );	break;
				case eStatus.close_out:	animator.SetInteger( "state" , 3 );	break;
				// end sends 0, as _none does, while status stays end, so isEnd turns true.
				case eStatus.end:
					animator.SetInteger( "state" , 0 );
					break;
			}
		}
		get { return status; }
	}

	// 開冒事象
	public void Show() { AnimeState =  eStatus.open_in; }
	public void ShowEnd() { AnimeState =  eStatus.stay; }
	public void Close() { AnimeState =  eStatus.close_out; }
	public void CloseEnd() { AnimeState =  eStatus.end; status = eStatus.end; }

	public static SummonDialog show( GameObject prefab )
	{
		GameObject target = Instantiate( prefab ) as GameObject;
		SummonDialog dlg = target.GetComponent<SummonDialog>();
		_dlg = dlg;
		return dlg;
	}

	public static SummonDialog show( GameObject prefab, PointTypes point_type, int unit_price, int amount, int total_price, int havePoint , bool warningFlag = false )
	{
		GameObject target = Instantiate( prefab ) as GameObject;
		SummonDialog dlg = target.GetComponent<SummonDialog>();
		_dlg = dlg;

		// A prefab with no continuity sprites returns here, before any tutorial, warning or count
		// setup.
		if( dlg.continuity.Count < 1 )return dlg;
		if( pot.UsrData.LocalSettings.isTutorial )
		{
			// During the tutorial, the first button's collider is disabled so it cannot be tapped.
			dlg.buttons[ 0 ].gameObject.GetComponent<BoxCollider2D>().enabled	= false;
		}
		// 上限フラグ
		if( dlg.warning != null )
		{
			dlg.warning.enabled	= warningFlag;
		}
		// 上限フラグ
		if( dlg.overUnit != null )
		{
			// The remaining-count text is visible only together with the warning, and only then is
			// it set to amount. Without the warning it keeps its prefab text.
			dlg.overUnit.renderer.enabled	= warningFlag;		
			// 上限時
			if( warningFlag )
			{
				//ここに引いた数をれる
				dlg.overUnit.text	= amount.ToString();			
			}
		}
			

		return dlg;
	}

	public void hide()
	{
		// Sets the result to no before closing, so a caller polling result sees a cancel.
		_dlg._result = eResult.no;
		_dlg.AnimeState = eStatus.close_out;
	}
	public void destroy()
	{
		Destroy( this.gameObject );
	}

	public bool isEnd { get { return status == eStatus.end; } }
	public eResult result { get { return _result; } }

	void onTapedEvent( Control sender, int id, int status )
	{
		// Button IDs are cast to eResult: 1 means no, 2 yes and 3 buy. Any ID closes the dialog.
		_result = (eResult)id;
		AnimeState = eStatus.close_out;
	}

	void Start()
	{
		// Every button reports to the same handler. After that, the open animation starts from
		// Start, not from show.
		foreach( TextButton b in buttons )
		{
			b.onTapedEvent += onTapedEvent;
		}
		CommonDialog.ChildUnifyChk( this.gameObject );
        AnimeState = eStatus.open_in;
    }
}
