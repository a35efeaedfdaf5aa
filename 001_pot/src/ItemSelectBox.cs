/*
 * Fills one item plate. InitItemPlate maps the item's kind to an ImageKind value, uses that value
 * as the index of a sprite in item_image, and writes the item count to item_num. item_image is
 * indexed directly by the enum value, so its sprites must be in the same order as ImageKind.
 */
using UnityEngine;


using pot.Serialize;

public class ItemSelectBox : MonoBehaviour
{
    public enum ImageKind
    {
        seikonseki,
        ticket,
        ticket_snippet,
        stamina,
        resurrection,
        kit,
        exp_up,
        event_up,
        coin_up,
    }
    [SerializeField]
    Control button;

    [SerializeField]
    TextMesh nameLabel;
    [SerializeField]
    TextMesh numLabel;

    [SerializeField]
    SpriteRenderer item_icon;

    [SerializeField]
    headerNum item_num;

    [SerializeField]
    Sprite[] item_image;


    public Control Button {
        get {
            return button;
        }
        set {
            button = value;
        }
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// アイテム選択画面内のBoxの初期化
    /// </summary>
    /// <param name="item"></param>
    internal void InitItemPlate( pot.UsrItemInfo item )
    {
        // A kind not listed in the switch keeps 0, so it shows the first (seikonseki) sprite.
        int kind = 0;

        switch ( item.Kind )
        {
            case pot.ItemKind.holystone:
                kind =(int) ImageKind.seikonseki;
                break;
            case pot.ItemKind.gacha_ticket:
                kind =(int) ImageKind.ticket;
                break;
            case pot.ItemKind.gacha_ticket_piece:
                kind = (int)ImageKind.ticket_snippet;
                break;
            case pot.ItemKind.stamina_max:
                kind =(int) ImageKind.stamina;
                break;
            case pot.ItemKind.continue_item:
                kind =(int) ImageKind.resurrection;
                break;
            case pot.ItemKind.box_extend:
                kind =(int) ImageKind.kit;
                break;
            case pot.ItemKind.exp_up:
                kind =(int) ImageKind.exp_up;
                break;
            case pot.ItemKind.event_pt_up:
                kind =(int) ImageKind.event_up;
                break;
            case pot.ItemKind.coin_up:
                kind = (int)ImageKind.coin_up;
                break;
        }
        // Example: gacha_ticket_piece maps to ticket_snippet, which is 2, so item_image[2] is
        // shown.
        item_icon.sprite = item_image[kind];
        item_num.value = item.Num;
    }
}
