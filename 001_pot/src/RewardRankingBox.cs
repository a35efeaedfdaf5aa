/*
 * Builds a box with a ranking caption and a vertical column of RewardRankingBar rows under
 * reward_parent, one row for each non-null item.
 */
using UnityEngine;
using System.Collections.Generic;

public class RewardRankingBox : MonoBehaviour {

    
    [SerializeField]
    GameObject rewardRankingBarPrefab;
    [SerializeField]
    Transform reward_parent;
    [SerializeField]
    TextMesh ranking_text;

    public static RewardRankingBox show(GameObject prefab, List<pot.UsrItemContainer> item, string ranking_text)
    {
        GameObject RewardRankingBox_go = Instantiate(prefab) as GameObject;
        RewardRankingBox RewardRankingBox = RewardRankingBox_go.GetComponent<RewardRankingBox>();

        RewardRankingBox.Init(item, ranking_text);
        return RewardRankingBox;
    }


    public void Init(List<pot.UsrItemContainer> item, string ranking_text)
    {
        // A null list returns before the caption is set, so the prefab's text remains.
        if (item == null) return;
        this.ranking_text.text = ranking_text;
        float item_y = -3.0f;
        Vector3 item_start_pos = new Vector3(0.0f, 0.0f, 0.0f);




        List<RewardRankingBar> items = new List<RewardRankingBar>();
        foreach (pot.UsrItemContainer item_data in item)
        {
            if (item_data == null) continue;



            RewardRankingBar go = RewardRankingBar.show(rewardRankingBarPrefab, item_data);
            go.transform.parent = reward_parent;
            go.transform.localPosition = item_start_pos;
            GameObjectCommon.ChildLayerUnifyAll(go.gameObject, gameObject.layer);

            // Rows are placed 3 units apart going down: 0, -3, -6 and so on. Skipped null entries
            // leave no gap.
            item_start_pos.y += item_y;
            items.Add(go);
        }
    }

}
