/*
 * Builds one event reward row. show instantiates the prefab and Init fills it from a
 * UsrEventReachingInfo. Init writes the threshold text and turns the info into a UsrItemContainer
 * through createEventRankingItem. It then labels the reward by item kind, places an
 * eventResultCard under item_icon, and sets the blackObj overlay from IsReached.
 */
using UnityEngine;

public class EventWeekBounsPlate : MonoBehaviour {

    [SerializeField]
    GameObject eventResultCardPrefab;
    [SerializeField]
    Transform item_icon;
    [SerializeField]
    TextMesh condition_text;
    [SerializeField]
    TextMesh reward_text;
    [SerializeField]
    GameObject blackObj;




    /// <summary>
    /// Returns null without instantiating when ranking_info is null. The prefab must carry an
    /// EventWeekBounsPlate component.
    /// </summary>
    public static EventWeekBounsPlate show(GameObject prefab, pot.UsrEventReachingInfo ranking_info)
    {
        if(ranking_info == null) return null;
        GameObject plate_go = Instantiate(prefab) as GameObject;
        EventWeekBounsPlate plate = plate_go.GetComponent<EventWeekBounsPlate>();

        plate.Init(ranking_info);

        return plate;
    }


    public void Init(pot.UsrEventReachingInfo ranking_info)
    {
        // A ClearType of 1 shows Value as a point threshold. Any other ClearType shows it as a
        // clear count.
        if (ranking_info.ClearType == 1)
        {
            condition_text.text = string.Format("{0}pt踏破報酬", ranking_info.Value);
        }
        else
        {
            condition_text.text = string.Format("{0}回クリア報酬", ranking_info.Value);
        }


        pot.UsrItemContainer item;
        item = pot.UsrItemContainer.createEventRankingItem(ranking_info);
       
 
        reward_text.text = string.Empty;
        // Kinds without a case, such as cc_material, keep the empty text set above.
        switch (item.itemKind)
        {
            case pot.ItemKind.coin:
                reward_text.text = string.Format("{0}コイン", item.itemAmount);
                break;
            case pot.ItemKind.gacha_ticket:
            case pot.ItemKind.gacha_ticket_piece:
                reward_text.text = string.Format("{0}枚", item.itemAmount);
                break;
            case pot.ItemKind.gacha_point:
                reward_text.text = string.Format("{0}GP", item.itemAmount);
                break;
            case pot.ItemKind.stone:
            case pot.ItemKind.box_extend:
                reward_text.text = string.Format("{0}個", item.itemAmount);
                break;
            case pot.ItemKind.unit:
                // Units show their rarity word instead of an amount.
                reward_text.text = GetRarityWord(item.unitData.Rarity);
                break;
              
        }



        eventResultCard card = eventResultCard.show(eventResultCardPrefab, item);
        // Setting the parent before zeroing localPosition centres the card on item_icon. The 0.6
        // scale is applied after the layer call.
        card.transform.parent = item_icon;
        card.transform.localPosition = Vector3.zero;
        GameObjectCommon.ChildLayerUnifyAll(card.gameObject, gameObject.layer);
        card.gameObject.transform.localScale = new Vector3(0.6f, 0.6f, 1.0f);


        // An IsReached of 1 turns the blackObj overlay on. Any other value turns it off, so the
        // overlay never keeps the prefab's state.
        if (ranking_info.IsReached== 1)
        {
            blackObj.SetActive(true);
        }
        else
        {
            blackObj.SetActive(false);
        }
    }

    string GetRarityWord(pot.RarityKind rerity)
    {
        // Rarities outside the five listed cases return an empty string.
        string word = string.Empty;
        switch (rerity)
        {
            case pot.RarityKind.N: word = "N"; break;
            case pot.RarityKind.HN: word = "HN"; break;
            case pot.RarityKind.R: word = "R"; break;
            case pot.RarityKind.SR: word = "SR"; break;
            case pot.RarityKind.SSR: word = "SSR"; break;
        }
        return word;
    }

}
