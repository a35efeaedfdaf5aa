/*
 * Builds one event ranking reward row: a rank or percentile label and up to two reward cards. show
 * skips null info, instantiates the prefab and calls Init. Init picks the label and builds each
 * reward slot whose RewardType is non-zero through createEventRankingItem, passing true for slot 1
 * and false for slot 2. It then sizes the cards by whether the row is the player's own.
 */
using UnityEngine;
using pot;

public class RankingRewardPlate : MonoBehaviour {

    [SerializeField]
    GameObject eventResultCardPrefab;
    [SerializeField]
    Transform item_icon1;
    [SerializeField]
    Transform item_icon2;
    [SerializeField]
    TextMesh rank_text;
    [SerializeField]
    TextMesh item_value1_text;
    [SerializeField]
    TextMesh item_value2_text;
    [SerializeField]
    SpriteRenderer plate_renderer;
    [SerializeField]
    Sprite[] plate_image;


    public static RankingRewardPlate show(GameObject prefab, pot.UsrEventRewardInfo ranking_info, bool my)
    {
        if (ranking_info == null) return null;
        GameObject plate_go = Instantiate(prefab) as GameObject;
        RankingRewardPlate plate = plate_go.GetComponent<RankingRewardPlate>();

        plate.Init(ranking_info, my);

        return plate;
    }


    public void Init(pot.UsrEventRewardInfo ranking_info, bool my)
    {
        string rankWord = "不参加";
        // Rank bounds take priority over ratio bounds; the ratio pair is read only when both rank
        // bounds are 0 or less. For example, RankBegin 4 and RankEnd 10 give 4～10位, while 3 and 3
        // give 3位. If all four values are 0 or less, the non-participation label stays.
        if (ranking_info.RankBegin > 0 || ranking_info.RankEnd > 0)
        {
            if (ranking_info.RankBegin != ranking_info.RankEnd)
            {
                rankWord = string.Format("{0}～{1}位", ranking_info.RankBegin, ranking_info.RankEnd);
            }
            else
            {
                rankWord = string.Format("{0}位", ranking_info.RankBegin);
            }
        }
        else if (ranking_info.RatioBegin > 0 || ranking_info.RatioEnd > 0)
        {
            if (ranking_info.RatioBegin != ranking_info.RatioEnd)
            {
                // For example, RatioBegin 1 and RatioEnd 5 give 1～5％, while equal bounds give a
                // single percentage.
                rankWord = string.Format("{0}～{1}％", ranking_info.RatioBegin, ranking_info.RatioEnd);
            }
            else
            {
                rankWord = string.Format("{0}％", ranking_info.RatioBegin);
            }
        }

        rank_text.text = rankWord;
  



        eventResultCard card1 = null;
        // A RewardType1 of 0 means there is no first reward: no card is made and the amount text
        // is cleared.
        if (ranking_info != null && ranking_info.RewardType1 != 0)
        {
            pot.UsrItemContainer item;
            item = pot.UsrItemContainer.createEventRankingItem(ranking_info, true);


            card1 = eventResultCard.show(eventResultCardPrefab, item);
            card1.transform.parent = item_icon1;
            card1.transform.localPosition = Vector3.zero;
            GameObjectCommon.ChildLayerUnifyAll(card1.gameObject, gameObject.layer);

            // RewardType 5 shows the unit's rarity word instead of an amount, so item.unitData
            // must be set in that case.
            if (ranking_info.RewardType1 == 5)
            {
                item_value1_text.text = GetRarityWord(item.unitData.Rarity);
            }
            else
            {
                item_value1_text.text = item.itemAmount.ToString();
            }

        }
        else
        {
            item_value1_text.text = string.Empty;
        }




        eventResultCard card2 = null;
        if (ranking_info != null && ranking_info.RewardType2 != 0)
        {
            pot.UsrItemContainer item;
            item = pot.UsrItemContainer.createEventRankingItem(ranking_info, false);
            card2 = eventResultCard.show(eventResultCardPrefab, item);
            card2.transform.parent = item_icon2;
            card2.transform.localPosition = Vector3.zero;
            GameObjectCommon.ChildLayerUnifyAll(card2.gameObject, gameObject.layer);

            if (ranking_info.RewardType2 == 5)
            {
                item_value2_text.text = GetRarityWord(item.unitData.Rarity);
            }
            else
            {
                item_value2_text.text = item.itemAmount.ToString();
            }
        }
        else
        {
            item_value2_text.text = string.Empty;
        }


        // The player's own row uses plate_image[0] and 0.5-scale cards, with the first card moved
        // 0.5 left of item_icon1. Other rows keep the prefab's plate sprite and use 0.4-scale
        // cards.
        if (my)
        {
            plate_renderer.sprite = plate_image[0];
            if(card1 != null) {
                card1.gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
                Vector3 shitline = card1.gameObject.transform.localPosition;
                shitline.x -= 0.5f;
                card1.gameObject.transform.localPosition = shitline;
            }

            if(card2 != null) {
                card2.gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
            }
        }
        else
        {
            if(card1 != null)
            {
                card1.gameObject.transform.localScale = new Vector3(0.4f, 0.4f, 1.0f);
            }
            if (card2 != null)
            {
                card2.gameObject.transform.localScale = new Vector3(0.4f, 0.4f, 1.0f);
            }
        }
    }

    string GetRarityWord(pot.RarityKind rerity)
    {
        // Uses the same rarity mapping as EventWeekBounsPlate; unlisted rarities give an empty
        // string.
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
