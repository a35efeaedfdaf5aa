/*
 * Holds at most one item, which AddItem creates under itemCreateOrigin when CanAddItem allows, and
 * drives it from doUpdate, which the owner calls each frame after Init. While an item is held, the
 * back_tenmetu sprite pulses. A press on this object's collider over the item opens an explanation
 * dialog. A following drag hands the item to onSelect through ItemHave, while a tap only returns
 * to waiting. ItemHave and ItemRelease set a have-phase that doUpdate applies by hiding or showing
 * itemCreateOrigin, and UsedItemEnd makes the next doUpdate destroy the item.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour 
{
	#region SerializeField

	[SerializeField] private GameObject itemObjPrefab;		
	[SerializeField] private SupportChara support_chara;	
	[SerializeField] private CharaSprite dami_chara_sprite;	
	[SerializeField] private Transform itemCreateOrigin;	
	[SerializeField] private SpriteRenderer back_tenmetu;	
	[SerializeField] private GameObject itemExplanationPrefab;
	[SerializeField] private Sprite[] itemExplanationSprite;

	#endregion

	#region Private Variable

	/// <summary>
	/// Alpha change per second for the pulse; tenmetu swings between 0.5 and 1.0, so at 1.5 one
	/// half-cycle of 0.5 takes about a third of a second.
	/// </summary>
	float tenmetu_speed = 1.5f;
	float tenmetu = 0.5f;
	bool tenmetu_add = true;
	ItemObj have_item_obj;
	CommonDialog item_explanation;
	eOperation _operation = eOperation.stay;
	bool focus = true ;
	float explanation_delay = 2.0f ;
	MeasureTimeStructure explanationMesureTime = new MeasureTimeStructure();
	#endregion

	#region Public Variable

	public delegate void SelectEvent(ItemObj io) ;
	public ItemObj HaveItemObj {
		get {
			return have_item_obj;
		}
	}
	public enum eMainPhase
	{
		_none_,
		stay,  
		have_item,
		delete_item,
	}

	public enum eHavePhase
	{
		_none_,
		have,
		release,
	}

	public SelectEvent onSelect;
	eMainPhase _phase;
	eHavePhase _have_pahse = eHavePhase._none_;
	eHavePhase _have_pahse_now = eHavePhase._none_;

	/// <summary>
	/// Write-only. have_item turns the pulsing sprite on and delete_item turns it off, while stay
	/// leaves it as it was.
	/// </summary>
	eMainPhase Phase {

		set {

			_phase = value;
			switch( _phase )
			{
			case eMainPhase.have_item:
				back_tenmetu.enabled = true;
				break;

			case eMainPhase.delete_item:
				back_tenmetu.enabled = false;
				break;
			}
		}
	}
	public Camera uiCamera
	{
		get
		{
			return ui_root.instance.controlCamera;
		}
	}

	#endregion

	#region Enum
	enum eOperation
	{
		_none_,
		stay,
		operation,
	}
	#endregion

	#region Public methods
	public void Init(int supportMstId)
	{
		support_chara.SupportCharaSprite.doUpdateSprite(0.3f);
		Phase = eMainPhase.stay;
		// chkTime is in milliseconds, so the 2.0 second delay becomes 2000.
		explanationMesureTime.chkTime = explanation_delay * 1000;
	}

	/// <summary>
	/// Returns false while an item is held. The first switch admits five kinds and the second
	/// refuses three of them, so only holy_water and smoke_ball return true.
	/// </summary>
	public bool CanAddItem(pot.ItemKind kind)
	{
		if(have_item_obj!=null)
			return false;
		
		switch( kind )
		{
		case pot.ItemKind.holy_water:
		case pot.ItemKind.smoke_ball:
		case pot.ItemKind.pitfall:
		case pot.ItemKind.power_booster:
		case pot.ItemKind.sc_full_ball:
			break;

		default:
			return false;
		}

		switch( kind )
		{
		case pot.ItemKind.pitfall:
		case pot.ItemKind.power_booster:
		case pot.ItemKind.sc_full_ball:
			return false;
		}
		return true;
	}

	public void AddItem(pot.ItemKind kind)
	{
		if(!CanAddItem(kind)) 
			return ;

		// Set before creating the object, so the pulse starts on the next doUpdate.
		Phase = eMainPhase.have_item;
		Vector3 create_pos = new Vector3 ( 0, 0, -0.1f ) ;
		have_item_obj = ItemObj.show( itemObjPrefab,kind ) ;
		have_item_obj.transform.parent = itemCreateOrigin;
		have_item_obj.transform.localPosition = create_pos;
		have_item_obj.transform.localScale = new Vector3(6.4f,6.4f,1.0f);
	}
	/// <summary>
	/// Explanation runs first, then the main phase, then the have-phase change.
	/// </summary>
	public void doUpdate()
	{
		doItemExplanation() ;
		switch( _phase )
		{
		case eMainPhase.stay:
			break;

		case eMainPhase.have_item:
			doItemOperation() ;
			doTenmetu() ;
			break;

		case eMainPhase.delete_item:
			doDeleteItem() ;
			break;
		}

		switch( _have_pahse )
		{
		case eHavePhase.have:
			break;
		case eHavePhase.release:
			break;
		}
		// Applies the have-phase only when it differs from the last applied one, so SetActive runs
		// once per transition.
		if( _have_pahse != _have_pahse_now )
		{
			switch( _have_pahse )
			{
			case eHavePhase.have:
				itemCreateOrigin.gameObject.SetActive(false);
				break;
			case eHavePhase.release:				
				itemCreateOrigin.gameObject.SetActive(true);
				break;
			}
			_have_pahse_now = _have_pahse;
		}
	}
	void doTenmetu()
	{
		var color = back_tenmetu.color;
		
		if( tenmetu_add )
		{
			// tenmetu can pass 1.0 or 0.5 by up to one frame's step before the direction flips.
			tenmetu += Time.deltaTime * tenmetu_speed ;
			if( tenmetu >= 1.0f )
			{
				tenmetu_add = false ;
			}
		}
		else
		{
			tenmetu -= Time.deltaTime * tenmetu_speed ;
			if( tenmetu <= 0.5f )
			{
				tenmetu_add = true ;		
			}
		}
		color.a = tenmetu;;
		back_tenmetu.color = color;

	}

	void doItemExplanation()
	{
	}
	#endregion

	#region Private methods

	void doItemOperation()
	{		
		switch( _operation )
		{
		case eOperation._none_:
			break;
			
		case eOperation.stay:
			doItemOperation_Pressed() ;
			break;
			
		case eOperation.operation:
			doItemOperation_Stay();
			break;
		}
	}

	void doItemOperation_Pressed()
	{			
		Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;
		// Acts only when onSelect is assigned and the press falls inside this object's own
		// collider.
		if( touch.isPressed(0) && onSelect != null) {			
            Vector2 p = uiCamera.ScreenToWorldPoint( touch.getPosition(0));            
			if(!gameObject.collider2D.OverlapPoint(p)) return;
			
			// This collider is switched off so that OverlapPoint finds the item's collider rather
			// than this one, and it is switched back on after the check.
			gameObject.collider2D.enabled = false ;
			focus = true;
			Collider2D col = Physics2D.OverlapPoint( p ) ;
			if ( col != null )
			{
				// Searches parents, so a collider on any child of the item counts.
				ItemObj go = col.gameObject.GetComponentInParent<ItemObj>() ;
				if( go != null )
				{
					if(item_explanation == null)
					{
						item_explanation = CommonDialog.show(
							itemExplanationPrefab,
							itemExplanationSprite[ItemObj.GetItemNumber(have_item_obj.ItemData.Kind)]
							);
						GameObjectCommon.ObjectParent(gameObject,item_explanation.gameObject);
					}
					else
					{
						// An open dialog is destroyed and rebuilt, so only one exists; its sprite
						// is indexed by the held item's kind number.
						item_explanation.destroy();
						item_explanation = null;
						item_explanation = CommonDialog.show(
							itemExplanationPrefab,
							itemExplanationSprite[ItemObj.GetItemNumber(have_item_obj.ItemData.Kind)]
							);
						GameObjectCommon.ObjectParent(gameObject,item_explanation.gameObject);
					}
					_operation = eOperation.operation;
				}
			}
			
			gameObject.collider2D.enabled = true;
        }		
	}

	void doItemOperation_Stay()
	{		
		Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;
		
		// A move takes precedence over a tap in the same frame. item_explanation is set whenever
		// _operation is operation, because that state is entered only after the dialog is shown.
		if( touch.isMoved(0) )
		{
			ItemHave(have_item_obj);
			_operation = eOperation.stay;
			item_explanation.AnimeState = CommonDialog.eStatus._none; 
			return ;
		}
		if( touch.isTaped(0) )
		{
			_operation = eOperation.stay;
			item_explanation.AnimeState = CommonDialog.eStatus._none; 
		}
	}

	void doDeleteItem()
	{		
		if( have_item_obj != null ){
			Destroy(have_item_obj.gameObject) ;
			have_item_obj = null;
		}		
		Phase = eMainPhase.stay;
	}
	#endregion

	/// <summary>
	/// A null item is ignored. onSelect is called directly, so it must be assigned before a
	/// non-null item arrives.
	/// </summary>
	public void ItemHave( ItemObj item )
	{		
		if( item != null ){			
			onSelect( item );
			_have_pahse = eHavePhase.have;
		}
	}
	public void ItemRelease()
	{
		_have_pahse = eHavePhase.release ;
		_operation = eOperation.stay;
	}

	/// <summary>
	/// Deletion happens on the next doUpdate, which also returns the phase to stay.
	/// </summary>
	public void UsedItemEnd()
	{
		Phase = eMainPhase.delete_item ;
	}
}
