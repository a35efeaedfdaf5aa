/*
 * Creates an item object for a given ItemKind, loads its master data and attaches an animation
 * made from the matching res_prefab entry under item_anime_parent. show instantiates the prefab
 * and calls Init. Init must run before ItemAnimeClone, because the clone reads the kind from the
 * stored data. GetItemNumber and GetItemKind convert between kinds and prefab indices 0 to 5.
 */
using UnityEngine;
using pot;

public class ItemObj : MonoBehaviour{

    public MstItemData ItemData{ get{ return item_data; } }

    [SerializeField]
    private GameObject[] res_prefab;

    [SerializeField]
    private ItemAnime item_anime;

    [SerializeField]
    private Transform item_anime_parent;

    [SerializeField]
    private BoxCollider2D hit_collider;

    public BoxCollider2D HitCollider{ get{ return hit_collider; } }

    MstItemData item_data;

    public static ItemObj show(GameObject prefab, ItemKind kind)
    {

        var tmp = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
        var obj = tmp.GetComponent<ItemObj>();

        obj.Init(kind);
        return obj;
    }


    public void Init(ItemKind kind)
    {
        item_data = MstData.LibraryItemData.Get(kind);

        SetItemAnime(kind);
    }

    private void SetItemAnime(ItemKind kind)
    {
        // The kind's index selects the prefab, so res_prefab needs an entry at every index
        // GetItemNumber returns (0 to 5).
        item_anime = ItemAnime.show(res_prefab[GetItemNumber(kind)]);
        item_anime.transform.parent = item_anime_parent;
        GameObjectCommon.ChildLayerUnifyAll(item_anime.gameObject, item_anime_parent.gameObject.layer);

        item_anime.transform.localPosition = Vector3.zero;

    }

    public ItemAnime ItemAnimeClone()
    {
        // Unlike SetItemAnime, the copy is not stored in item_anime and its layer is not set to
        // the parent's.
        var anim = ItemAnime.show(res_prefab[GetItemNumber(item_data.Kind)]);
        anim.transform.parent = item_anime_parent;
        anim.transform.localPosition = Vector3.zero;
        return anim;
    }


    public static int GetItemNumber(ItemKind kind)
    {
        switch (kind)
        {
            case ItemKind.smoke_ball:
                return 0;
            case ItemKind.pitfall:
                return 1;
            case ItemKind.holy_water:
                return 2;
            case ItemKind.power_booster:
                return 3;
            case ItemKind.vigor_ball:
                return 4;
            case ItemKind.sc_full_ball:
                return 5;
            // Kinds not listed fall back to index 0, the smoke_ball prefab.
            default:
                return 0;
        }
    }

    public static ItemKind GetItemKind(int i)
    {
        switch (i)
        {
            case 0:
                return ItemKind.smoke_ball;
            case 1:
                return ItemKind.pitfall;
            case 2:
                return ItemKind.holy_water;
            case 3:
                return ItemKind.power_booster;
            case 4:
                return ItemKind.vigor_ball;
            case 5:
                return ItemKind.sc_full_ball;
            default:
                // Indices outside 0 to 5 give holy_water, and unlisted kinds come back from
                // GetItemKind(GetItemNumber(k)) as smoke_ball rather than as k.
                return ItemKind.holy_water;
        }
    }


    // Use this for initialization
    void Start () {
		
	}

    // Update is called once per frame
    void Update () {
		
	}
}
