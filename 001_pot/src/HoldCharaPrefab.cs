/*
 * Stands for the character or item the player is holding and dragging on the map. The character
 * Init takes a TowerCharaPrefab, an optional card and a hold kind, and sets the sprite, the Red
 * scale, the bound layout and the range circles. The item Init swaps the sprite for the item's
 * animation and hides the circles. TouchPositon offsets by revCharaPos, which both Init methods
 * capture, so one of them must run first.
 */
using UnityEngine;
using calrivio;

/// <summary>
/// HOLD中キャラクタの画像を描画するPrefabの基底クラス
/// </summary>
public class HoldCharaPrefab : MonoBehaviour {
	public delegate void Event();
	public Event onDelete;

    public int cardNumber = 0;
	public SpriteRenderer Red;
    public CharaSprite charaSprite;
	public TowerCharaPrefab holdCharaPrefab;
    private CharaParameter charaPara;
    /// <summary>ビルド対象のTowerCharaPrefab</summary>
    public CharaParameter CharaPara
    {
        get { return charaPara; }
    }

    /// <summary>アイテム生成フラグ</summary>
	public ItemObj itemObj;

    /// <summary>ホールド種別</summary>
	public ObjectHoldKind charaHoldKind;

	virtual public Rect boundLayout {
		get {
			return _boundLayout;
		}
	}
	private Rect _boundLayout = new Rect( 0, 0, 1, 1 );

	public GameObject gameScreenPoint;

	[SerializeField]
	private GameObject circle_parent;
	[SerializeField]
	private SpriteRenderer attack_circle;
	[SerializeField]
	private SpriteRenderer skill_circle;

	private Vector2 revCharaPos;
	private BattleCardPrefab hold_card;

    /// <summary>
    /// ビルド対象のTowerCharaPrefabに関連するStrageDataのパラメータ一式を返す
    /// </summary>
    public CharaParameter HoldCharaParameter
    {
        get
        {
            // Prefers the card's data and builds a new CharaParameter on each read. Without a card
            // or card data, it asks the held TowerCharaPrefab.
            if (hold_card == null || hold_card.charaData == null)
            {
                return holdCharaPrefab.getCharaParameter();
            }
            else
            {
                return new CharaParameter(hold_card.charaData);
            }
        }
    }

	virtual public Rect boundArea {
		get {
			// Takes a point 8.5 units below this object, projects it through allCamera to the
			// screen and back into the world through MapCamera, then reads it as a position local
			// to gameScreenObj by reparenting gameScreenPoint for a moment.
			Rect ret = new Rect();

			Vector3 tmp = base.gameObject.transform.position;
			tmp.y -= 8.5f;
			gameScreenPoint.transform.position = base.gameObject.transform.position;
			Transform t = gameScreenPoint.transform;
			Transform oldParent = t.parent;
			t.position = GameObjectCommon.allCamera.WorldToScreenPoint( tmp );
			t.position = GameObjectCommon.MapCamera.ScreenToWorldPoint( t.position );
			t.parent = GameObjectCommon.gameScreenObj.transform;

			// Rect is a struct, so editing ret leaves _boundLayout unchanged.
			ret = _boundLayout;
			tmp = t.localPosition;
			ret.center = tmp;
			t.parent = oldParent;

			// Doubles the size and shifts the centre by (size - 1) / 2: a 1x1 layout becomes 2x2
			// with its centre moved by -0.5 on both axes.
			ret.width *= 2;
			ret.height *= 2;

			Vector2 p = ret.center;
			p.x -= ( ret.width - 1 ) * 0.5f;
			p.y -= ( ret.height - 1 ) * 0.5f;
			ret.center = p;
			return ret;
		}
	}

	public bool Grayed {
		set {
			// Tints the sprite 70% grey when true and white when false. Nothing happens without a
			// sprite.
			if( value ){
				if( charaSprite != null ){
					charaSprite.spriteRenderer.color = new Color( 0.7f, 0.7f, 0.7f, 1 );
				}
			} else {
				if( charaSprite != null ){
					charaSprite.spriteRenderer.color = new Color( 1,1,1,1 );
				}
			}
		}
	}

	/// <summary>
	/// コストを取得
	/// </summary>
	/// <value>The cost.</value>
	public int Cost {
		get {
            // An item hold has no card and costs 0.
            if (hold_card == null)
            {
                return 0;
            }
			return hold_card.Cost;
		}
	}

	#region CHARA PREFAB
	/// <summary>
	/// タワーキャラクタ基本クラスを初期化する
	/// </summary>
	/// <param name="holdChara">Hold chara.</param>
	public void Init(TowerCharaPrefab holdChara, BattleCardPrefab card, ObjectHoldKind hold) {
		//オフセット画像を取得
		revCharaPos = CommonFunction.revCharaPos;

		holdCharaPrefab = holdChara;
        charaPara = holdChara.getCharaParameter();
        charaSprite.ResSprite = RuntimeData.GetUnitSprite( holdChara.getCharaParameter().mstUnit.Id );
        charaSprite.AnimId = ResUnitSprite.EAnim.PICK_ANIM;

		charaHoldKind = hold;

		itemObj = null;

		hold_card = card;

		// Multiplies Red's current scale by the layout size, so a 2x1 layout doubles its x scale.
		Vector3 scale = this.Red.transform.localScale;
		scale.x *= holdChara.boundLayout.width;
		scale.y *= holdChara.boundLayout.height;
		this.Red.transform.localScale = scale;

		this._boundLayout = holdChara.boundLayout;

		switch( hold ){
		case ObjectHoldKind.TowerDelete:
            charaSprite.trasparency = 0.5f;
			break;
		}

        // Circles scale to one third of the range, so a range of 6 gives scale 2. A unit with an
        // empty skill name gets no skill circle.
        attack_circle.transform.localScale = new Vector3(charaPara.attackRange / 3, charaPara.attackRange / 3, 1f);
        if (charaPara.mstUnit.SkillData.SkillName == string.Empty)
        {
            skill_circle.gameObject.SetActive(false);
        }
        else
        {
            skill_circle.transform.localScale = new Vector3(charaPara.mstUnit.SkillData.Range / 3, charaPara.mstUnit.SkillData.Range / 3, 1f);
        }
	}

	/// <summary>
	/// Inits the item.
	/// </summary>
	/// <param name="io">Io.</param>
	public void Init(ItemObj io) {
		//オフセット画像を取得
        revCharaPos = CommonFunction.revCharaPos;

        holdCharaPrefab = null;
		charaHoldKind = ObjectHoldKind.ItemCreate;
		
		// Unity defers Destroy to the end of the frame, so the lines below can still use
		// charaSprite. Afterwards it compares equal to null, and Update skips it.
		GameObject.Destroy( charaSprite );
		if ( io != null ) {
            charaSprite.sprite = null;
            ItemAnime anime = io.ItemAnimeClone();
            anime.transform.parent = charaSprite.transform;
            anime.transform.localPosition = Vector3.zero;
            anime.transform.localScale = Vector3.one;

			GameObjectCommon.ChildLayerUnifyAll(anime.gameObject, this.gameObject.layer );
		}
		itemObj = io;

		Vector3 newScale = this.Red.transform.localScale;
		newScale.x *= 1f;
		newScale.y *= 1f;
		this.Red.transform.localScale = newScale;

		this._boundLayout = new Rect( 0,0,1,1 );

        circle_parent.SetActive(false);
	}
	#endregion 

	/// <summary>
	/// hold時にはなくなる。
	/// </summary>
	public void Del() {
		// Deactivates at once, because Destroy only takes effect at the end of the frame.
		this.gameObject.SetActive( false );
		GameObject.Destroy( this.gameObject );
	}

	/// <summary>
	/// KampGUI側制御用位置情報
	/// </summary>
	/// <value>The chara position.</value>
	public Vector3 CharaPosition {
		get {
			return this.transform.position;
		}
	}

	/// <summary>
	/// MapTouchで使う値。
	/// </summary>
	/// <value>The touch positon.</value>
	public Vector3 TouchPositon {
		get {
			Vector3 p = this.transform.position;
			p.x -= revCharaPos.x;
			p.y -= revCharaPos.y;
			p.z = this.transform.position.z;
			return p;
		}
		set {
			Vector3 p = value;
			p.x += revCharaPos.x;
			p.y += revCharaPos.y;
			p.z = this.transform.position.z;
			this.transform.position = p;
		}
	}
	
	/// <summary>
	/// 自分自身のインスタンスを返す
	/// </summary>
	/// <returns>自分自身のインスタンス</returns>
	public HoldCharaPrefab SelfCopy() {
		return this;
	}

    void Update()
    {
        if (charaSprite != null)
        {
            charaSprite.doUpdateSprite(Time.deltaTime);
            // Hides the sprite once the held character's HP is 0 or below, but only while onDelete
            // is set. holdCharaPrefab must be non-null here.
            if (holdCharaPrefab.getCharaParameter().Hp <= 0 && onDelete != null)
            {
                charaSprite.visible = false;
            }
        }
    }
}
