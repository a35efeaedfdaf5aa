/*
 * A collectable orb tagged with a character attribute: show creates it from a prefab, and Init
 * sets its sprite for that attribute and puts it in the stay state.
 */
using UnityEngine;

public class SkillOrb : MonoBehaviour {

	public enum eCond
	{
		_none_ = 0,
		stay,               // 配置
		erase,              // 精霊スキル用に消費されたとき
	}

	[SerializeField]
	UnityEngine.Sprite[]	resSprite;

	[SerializeField]
	SpriteRenderer orb;

	eCond	_cond;
	pot.CharaAttributeKind attribute;

	public eCond Cond
	{
		get{ return this._cond; }
		set{
			this._cond = value;
			switch( this._cond )
			{
			case eCond._none_:

				break;

			case eCond.stay:
				
				break;
				
			case eCond.erase:
				
				break;
			}
		}
	}

	/// <summary>
	/// False only in the erase state; every other state gives true.
	/// </summary>
	public bool isSpend
	{
		get{
			switch( this.Cond )
			{
			case SkillOrb.eCond.erase:
				return false;
			default:
				break;
			}
			
			return true;
		}
	}

	public pot.CharaAttributeKind Attribute
	{
		get{
			return this.attribute;
		}
	}

	/// <summary>
	/// Size of the orb renderer's world-space bounds, with only x and y kept.
	/// </summary>
	public Vector2 OrbSize
	{
		get{
			return orb.bounds.size;
		}
	}

	/// <summary>
	/// True only when the renderer exists and has a sprite.
	/// </summary>
	public bool OrbSpriteNull
	{
		get{
			if( orb == null ){
				return false;
			}
			
			if( orb.sprite == null ){
				return false;
			}
			
			return true;
		}
	}

	/// <summary>
	/// Changes only the alpha channel and keeps the current colour; a missing renderer is skipped.
	/// </summary>
	public void OrbTransparency(float a)
	{
		if( orb == null ){
			return;
		}
			
		orb.color = new Color( orb.color.r , orb.color.g , orb.color.b , a );
	}


	public static SkillOrb show( GameObject prefab , pot.CharaAttributeKind zokusei )
	{
		var orbGO = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;

		var orb = orbGO.GetComponent<SkillOrb>();

		orb.Init( zokusei );

		return orb;
	}

	public void Init( pot.CharaAttributeKind zokusei )
	{
		// Sprites are indexed by attribute value minus one, so attribute 1 uses element 0; a
		// missing sprite logs an error and pauses the editor instead of assigning.
		if( this.resSprite[((int)zokusei - 1)] == null ){
			Debug.LogError( "errorNumber3:オーブが不正です" );
			Debug.Break();
		}else{
			this.orb.sprite = this.resSprite[((int)zokusei - 1)];
		}

		this.attribute = zokusei;
		this._cond = eCond.stay;
	}
}
