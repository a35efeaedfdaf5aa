/*
 * Shows one reward line: an AcquireCard under card_parent and a text description of the item. show
 * instantiates the prefab and calls Init. The static getItemText builds the description and can
 * also be used without a bar.
 */
using UnityEngine;

public class RewardRankingBar : MonoBehaviour {

    [SerializeField]
    TextMesh text;
    [SerializeField]
    GameObject acquireCardPrefab;
    [SerializeField]
    Transform card_parent;

    public static RewardRankingBar show(GameObject prefab, pot.UsrItemContainer item)
    {
        GameObject rarityChoiceBar_go = Instantiate(prefab) as GameObject;
        RewardRankingBar rarityChoiceBar = rarityChoiceBar_go.GetComponent<RewardRankingBar>();

        rarityChoiceBar.Init(item);
        return rarityChoiceBar;
    }


    public void Init(pot.UsrItemContainer item)
    {
        // A null item leaves the prefab's card slot and text untouched.
        if (item == null) return;

        AcquireCard card = AcquireCard.show(acquireCardPrefab, item, null);
        if (card != null)
        {
            // The card's button is turned off so the card acts only as an icon.
            card.ButtonEntable = false;
        }
        card.transform.parent = card_parent;
        card.transform.localPosition = Vector3.zero;
        card.transform.localScale = Vector3.one;
        GameObjectCommon.ChildLayerUnifyAll(card.gameObject, gameObject.layer);

        text.text = getItemText(item);
        
    }


    //アイテム描写データのひとつを返す
         public static string getItemText(pot.UsrItemContainer item)
         {
             // A null item, a unit without unitData, or a kind without a case each return a fixed
             // fallback message instead of throwing. For example, gacha_ticket_piece and
             // box_extend fall to default.
             if (item == null)return "アイテムデータnullです";

             switch(item.itemKind){
                 case pot.ItemKind.coin:
                     return string.Format("コイン {0}枚", item.itemAmount);

                 case pot.ItemKind.gacha_ticket:
                     return string.Format("レアチケット {0}枚", item.itemAmount);
                 case pot.ItemKind.gacha_point:
                     return string.Format("ガチャポイント {0}", item.itemAmount);
                 case pot.ItemKind.stone:
                     return string.Format("聖魂石 {0}個", item.itemAmount);
                 case pot.ItemKind.cc_material:
                     return string.Format("{0} {1}個",pot.GetValueEnum.GetCcMaterialName(item.CcMaterialType), item.itemAmount);
                 // Units and all spirit kinds share one format: rarity name, unit name and level.
                 // An SR unit at level 12, for example, ends in Lv12.
                 case pot.ItemKind.unit:
                 case pot.ItemKind.spirit_N:
                 case pot.ItemKind.spirit_R:
                 case pot.ItemKind.spirit_HR:
                 case pot.ItemKind.spirit_SR:
                 case pot.ItemKind.spirit_SP:
                     if (item.unitData == null) return "ユニットデータなし";
                     return string.Format("{0} {1} Lv{2}", pot.GetValueEnum.GetRarityName(item.unitData.Rarity), item.unitData.MstUnitData.Name, item.unitData.Level);
                
                 default:
                     return "うまくよみとれません";
                }

         }

}
