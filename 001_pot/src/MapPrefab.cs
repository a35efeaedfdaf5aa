/*
 * Represents one map tile. Init decodes a packed place value into the tile's kind, its occupancy
 * flags and an optional special effect. It then spawns a placement cursor under the tile and hides
 * it. Callers then use CheckCharaPutShow, ItemPutShow and PutHidden to show or hide that cursor
 * according to the flags, and WidePut switches the cursor's animation. Init must run before the
 * show, hide or WidePut members that reach the cursor are used.
 */
using UnityEngine;
using pot;

/// <summary>
/// マップチップの値・見た目を管理するクラス
/// </summary>
public class MapPrefab : MonoBehaviour
{
    // 置ける対象Dollが増えてきたら以下のpublic変数にて変更可能に
    public MapConst.PlaceKind placeKind;
    public int MapNumber;
    public SpriteRenderer nomal;
    public SpriteRenderer select;
    [SerializeField] private Transform dollSetTransform;
    [SerializeField] private GameObject dollSetObject;
    private DollSetCursor doll_set_cursor;
    bool doll_set_show;
    /// <summary>
    /// Write-only; setting it toggles dollSetTransform, or the cursor itself when the cursor
    /// was parented to the tile.
    /// </summary>
    bool DollSetShow
    {
        set
        {
            doll_set_show = value;
            // Uses dollSetTransform's object when one is assigned, because Init parents the cursor
            // there and toggling the holder hides the cursor with it; otherwise the cursor object
            // itself is toggled.
            GameObject target = dollSetTransform != null ? dollSetTransform.gameObject : doll_set_cursor.gameObject;
            if (doll_set_show)
            {
                target.SetActive(true);
            }
            else
            {
                target.SetActive(false);
            }
        }
    }

    private bool base_chara_put;
    public bool BaseCharaPut { get { return base_chara_put; } }
    private bool chara_put;
    public bool CharaPut
    {
        get { return chara_put; }
        set
        {
            chara_put = value;
        }
    }

    private bool item_put;
    public bool ItemPut
    {
        get { return item_put; }
        set
        {
            item_put = value;
        }
    }

    private bool wide_put;
    public bool WidePut
    {
        get { return wide_put; }
        set
        {
            // Returns early when the value is unchanged, so the cursor animation is only
            // reassigned on a real change; before Init creates the cursor, only the flag is
            // stored.
            if (wide_put == value)
            {
                return;
            }
            wide_put = value;
            if (doll_set_cursor == null)
            {
                return;
            }
            if (wide_put)
            {
                doll_set_cursor.AnimeState = DollSetCursor.eStatus.wide_stay;
            }
            else
            {
                doll_set_cursor.AnimeState = DollSetCursor.eStatus.stay;
            }
        }
    }

    public int PosX
    {
        get { return (int)(gameObject.transform.localPosition.x); }
    }

    public int PosY
    {
        get
        {
            // Truncates toward zero and then subtracts one, e.g. a local y of 4.7 gives 3 and a
            // local y of -0.5 gives -1.
            return (int)(gameObject.transform.localPosition.y) - 1;
        }
    }

    private pot.MstMapSpecialEffect map_special_effect;
    public pot.MstMapSpecialEffect MapSpecialEffect
    {
        get
        {
            return map_special_effect;
        }
    }


    /// <summary>
    /// placeからのキャラクターの配置・アイテムの配置
    /// animeControllerからのエフェクトの発火もここで行う
    /// </summary>
    public void Init(int place, int num,MainBattleChara.BattleEffectCreator onBattleEffectCreator)
    {
        bool enemy = false;
        this.placeKind = MapConst.PlaceKind.Wall;
        // Decoding examples: 0 gives Wall; 0x00010200 has the enemy bit and a non-zero 0x0F00
        // field, giving Floot; 0x00010000 gives SetTower; 0x00000023 has no enemy bit, so its low
        // byte 0x23 is cast straight to PlaceKind.
        if (place == 0)
        {
            this.placeKind = MapConst.PlaceKind.Wall;
        }
        else if ((place & 0x00010000) == 0x00010000)
        {
            // Enemyビット検査
            enemy = (place & 0x00010000) == 0x00010000;
            if ((place & 0x00000F00) != 0)
            {
                this.placeKind = MapConst.PlaceKind.Floot;
            }
            else
            {
                this.placeKind = MapConst.PlaceKind.SetTower;
            }
        }else{

            this.placeKind = (MapConst.PlaceKind)(place & 0x000000FF);
        }

        // The effect lookup uses only the 0xF0 bits, whichever branch chose the kind, so
        // 0x00000023 is looked up with 0x20. When an effect is found and a creator is supplied,
        // its AlwaysEffectId is spawned on this tile.
        this.map_special_effect = pot.MstData.LibraryMapSpecialEffect.Get(place & 0x000000F0);

        if (this.map_special_effect != null)
        {
            // 生成
            if (onBattleEffectCreator != null)
            {
                onBattleEffectCreator(this.gameObject, map_special_effect.AlwaysEffectId, CharaAttributeKind.Fire, Vector3.zero, false);
            }
        
        }
        


        this.MapNumber = num;
        // All three flags start from the enemy bit. BaseCharaPut has no setter, so it keeps this
        // initial value while CharaPut can be changed later.
        this.chara_put = enemy;
        this.base_chara_put = enemy;
        this.item_put = enemy;

        // アイテムは常に置けるようにする
        if (this.placeKind == MapConst.PlaceKind.Treasure)
        {
            this.item_put = true;
        }

        // Size is set before center because Rect.center moves the rect while keeping its size; a
        // tile at local (3, 4) ends with x 2.5, y 3.5, width 1 and height 1.
        this._boundLayout.width = 1;
        this._boundLayout.height = 1;

        Vector2 pos = this.location;
        this._boundLayout.center = pos;

        this.doll_set_cursor = DollSetCursor.show(dollSetObject);
        // When no cursor comes back, the editor is paused and Init stops here, before the cursor
        // is parented and hidden.
        if (doll_set_cursor == null)
        {
            Debug.Log("なぜかnull");
            Debug.Break();
            return;
        }
        if (dollSetTransform != null)
        {
            doll_set_cursor.transform.parent = dollSetTransform;
        }
        else
        {
            doll_set_cursor.transform.parent = this.transform;
        }
        // Zeroing the local position after reparenting centres the cursor on its holder, and the
        // next call passes the tile's layer to the cursor's hierarchy.
        doll_set_cursor.transform.localPosition = Vector3.zero;
        GameObjectCommon.ChildLayerUnifyAll(this.doll_set_cursor.gameObject, this.gameObject.layer);
        this.DollSetShow = false;
    }

    public virtual Rect boundLayout
    {
        get { return _boundLayout; }
    }

    private Rect _boundLayout = new Rect(0, 0, 1, 1);


    public virtual Vector2 location
    {
        get
        {
            Vector3 pos = this.gameObject.transform.localPosition;
            return new Vector2(pos.x, pos.y);
        }
    }



    /// <summary>
    /// GameObject の座標を取得
    /// </summary>
    public Vector3 getPosition()
    {
        return gameObject.transform.localPosition;
    }

    /// <summary>
    /// Shows the cursor only when CharaPut is set, and reports whether it did.
    /// </summary>
    public bool CheckCharaPutShow()
    {
        if (CharaPut)
        {
            PutShow();
            return true;
        }
        return false;
    }

    public void ItemPutShow()
    {
        if (ItemPut)
        {
            PutShow();
        }
    }

    public void PutShow()
    {
        // The select renderer is toggled only in MainUpdate.debug_area mode; the cursor is shown
        // either way.
        if (MainUpdate.debug_area)
        {
            select.gameObject.SetActive(true);
        }

        DollSetShow = true;

    }



    public void PutHidden()
    {
        if (MainUpdate.debug_area)
        {
            select.gameObject.SetActive(false);
        }

        DollSetShow = false;
    }




    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

}
