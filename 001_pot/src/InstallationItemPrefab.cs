/*
 * Represents an item placed on the map that acts on nearby characters until its effect time runs
 * out. show instantiates the prefab. Init loads the item and skill data, plays the spawn effect
 * and animation, builds the hit circle and enters stay. The owner then calls doUpdateCondition
 * each frame. In stay, the timer advances and onItemSearchEvent supplies targets that log this
 * item's damage. Once the effect time is exceeded, the state becomes erase, which frees the
 * occupied MapRect and makes isErase true.
 */
using UnityEngine;
using System.Collections.Generic;
using calrivio;

/// <summary>
/// 設置系アイテム
/// </summary>
public class InstallationItemPrefab : MonoBehaviour
{
	public enum ECond
	{
		none = 0,
		stay,	//表示位置に固定状態
		erase,	//消去
	}
	[SerializeField]
	private GameObject[] res_prefab;
    [SerializeField]
    private ItemAnime item_anime;
    [SerializeField]
    private Transform item_anime_parent;
    private pot.MstItemData item_data;
    private pot.MstSkillData skill_data;
    private pot.PlaceType place_target = pot.PlaceType.ground;
    private List<BaseCharaPrefab> attack_target = null;

    private List<long> already_effect = new List<long>();

    // サーバ通信用
    private long serial_id;

	protected Rect _boundLayout = new Rect( 0, 0, 1, 1 );
	
	protected calrivio.math.Circle2D _hitBound;
	
	private ECond _cond = ECond.none;

    private MapRect occupy_map = null;

    /// <summary>
    /// Holds the effect duration, taken from EffectTime in Init. timer counts up towards it.
    /// </summary>
    private float delay = 0; //消えるまでの時間
    private float timer = 0; //消えるまでの時間

    public MainBattleChara.ItemSearchEvent onItemSearchEvent;

    public MainBattleChara.BattleEffectCreator onBattleEffectCreator;

    public pot.MstItemData ItemData
    {
        get
        {
            return item_data;
        }
    }

    public pot.MstSkillData SkillData
    {
        get
        {
            return skill_data;
        }
    }

    /// <summary>
    /// 設置先
    /// </summary>
    /// <value>The place target.</value>
    public pot.PlaceType PlaceTarget
    {
        get
        {
            return place_target;
        }
    }
	
    public long SerialId
    {
        get
        {
            return serial_id;
        }
    }
    
	/// <summary>
	/// 状態遷移中の情報
	/// </summary>
	/// <value>The cond.</value>
	public ECond Cond
	{
		get { return _cond; }
		set
		{
			// Only erase has a side effect, marking the occupied MapRect with CharaPut = true.
			// Setting stay or none just stores the state.
			this._cond = value;
			switch (this._cond)
			{
                case ECond.erase:
                    if (this.OccupyMap != null)
                    {
                        OccupyMap.CharaPut = true;
                    }
                    break;
			}
		}
	}

	public calrivio.math.Circle2D hitBound
	{
		get {
			return _hitBound;
		}
	}
	
	/// <summary>
	/// キャラの表示範囲（視界範囲として参照する）
	/// </summary>
	/// <value>The bound layout.</value>
	public Rect boundLayout
	{
		get {
			return _boundLayout;
		}
	}
	
	/// <summary>
	/// 位置
	/// </summary>
	/// <value>The location.</value>
	public virtual Vector2 location
	{
		get {
			Vector3 p = this.gameObject.transform.localPosition;
			return new Vector2( p.x, p.y );
		}
		set {
			// The z draw order is computed from the position before the move, not from the new x
			// and y.
			float z = GameObjectCommon.ItemDrawOrder( this.gameObject.transform.localPosition );
			this.gameObject.transform.localPosition = new Vector3( value.x, value.y, z );
		}
	}
	

	/// <summary>
	/// 所属しているMapRect
	/// </summary>
	/// <value>たぶんnull.</value>
	public MapRect OccupyMap
	{
		set { occupy_map = value; }
		get { return occupy_map; }
	}
	
	
	/// <summary>
	/// アイテムを生成
	/// </summary>
	/// <returns></returns>
	/// <param name="prefab">Prefab.</param>
	/// <param name="position">Position.</param>
	public static InstallationItemPrefab show( GameObject prefab, Vector3 position ) {
		GameObject tmp = GameObject.Instantiate(prefab, position, Quaternion.identity ) as GameObject;
		InstallationItemPrefab instance = tmp.GetComponent<InstallationItemPrefab>();
		return instance;
	}

    public void Init(pot.MstItemData item_data, long serial_id)
    {
		// Centres the layout on the current position, so the object must be placed before Init.
		_boundLayout.center = this.location;

			this.item_data = item_data;
			delay = item_data.EffectTime;
			skill_data = pot.MstData.LibrarySkill[item_data.SkillId];
        this.serial_id = serial_id;

		//エフェクト出現
		if( this.item_data.EffectId != 0 ){
			// onBattleEffectCreator must be assigned when EffectId is non-zero.
			onBattleEffectCreator( this.gameObject, this.item_data.EffectId, pot.CharaAttributeKind.Fire, new Vector3(0f, 0f, -100f), false);
		}
        // アニメ表示
        SetItemAnime(item_data.Kind);

		//当たり判定は配置場所にキャラが来ると、それを処理する
		//画像の中心から現在地の下半分に合わせる（地面にアイテム設置）
		float circle_r = 0.5f;
		// The circle has radius 0.5 and is centred half a unit above location, so it rests on the
		// ground point: location (2, 3) gives centre (2, 3.5).
		_hitBound = new calrivio.math.Circle2D( new Vector2( location.x, location.y + circle_r ), circle_r );
		
		this.Cond = ECond.stay;
	}

    /// <summary>
    /// アイテムアニメのセット
    /// </summary>
    private void SetItemAnime(pot.ItemKind kind)
    {
        // GetItemNumber maps the item kind to an index into res_prefab.
        item_anime = ItemAnime.show(res_prefab[ItemObj.GetItemNumber(kind)]);

        item_anime.transform.parent = item_anime_parent;
        GameObjectCommon.ChildLayerUnifyAll(item_anime.gameObject, item_anime_parent.gameObject.layer);
        item_anime.transform.localPosition = Vector3.zero;
    }

	
    private void onConditionStay()
    {
		// The check runs before this frame's time is added. Erase therefore begins on the first
		// frame after the total exceeds delay, and the target search still runs on that frame.
		if( timer > delay ) {
			timer = 0f;
			this.Cond = ECond.erase;
		}
	else{
			timer += UnityEngine.Time.deltaTime;
	}
        //周辺キャラにダメージを与える
        attack_target = onItemSearchEvent(this);
        // A null list and null entries are skipped. Each remaining target records this item
        // through ItemDamageLogAppend on every stay frame.
        if (attack_target != null)
        {
            foreach (BaseCharaPrefab target in attack_target)
            { 
                if( target == null ){
                    continue;
                }
                target.ItemDamageLogAppend(this);
            }
        }
    }
	
	private void onConditionErase()
	{
	}
    
	public void doUpdateCondition()
	{
		switch (_cond)
		{
		case ECond.stay:
			this.onConditionStay();
			break;
		case ECond.erase:
			this.onConditionErase();
			break;
		}
	}
	
	public void doUpdateReference()
	{
	}

	public bool isErase
	{
		get{ return _cond == ECond.erase; }
	}
}
