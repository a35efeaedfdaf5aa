/*
 * Builds one ranking row that holds a rank number, a value text and a FriendPlate under
 * friend_parent. Each show overload instantiates the prefab and calls the matching Init. One takes
 * a UsrFriendStatus with a rank and value given by the caller; the other reads both from a
 * UsrRankingInfo.
 */
using UnityEngine;

public class RankingPlate : MonoBehaviour {

    [SerializeField]
    GameObject frinedPlatePrefab;
    [SerializeField]
    Transform friend_parent;
    [SerializeField]
    TextMesh ranking_number;
    [SerializeField]
    TextMesh ranking_value;


    public static RankingPlate show(
    GameObject prefab, pot.UsrFriendStatus friend_data, int ranking_number, string ranking_value)
    {
        GameObject plate_go = Instantiate(prefab) as GameObject;
        RankingPlate plate = plate_go.GetComponent<RankingPlate>();

        plate.Init(friend_data, ranking_number, ranking_value);

        return plate;
    }

    public static RankingPlate show(
    GameObject prefab, pot.UsrRankingInfo friend_data)
    {
        GameObject plate_go = Instantiate(prefab) as GameObject;
        RankingPlate plate = plate_go.GetComponent<RankingPlate>();

        plate.Init(friend_data);

        return plate;
    }



    public void Init(pot.UsrFriendStatus friend_data, int ranking_number, string ranking_value)
    {
        // The rank and value are shown exactly as passed, with no range check.
        this.ranking_number.text = ranking_number.ToString();
        this.ranking_value.text = ranking_value;
        FriendPlate friend = FriendPlate.showRankingPlate(frinedPlatePrefab, friend_data);
        friend.transform.parent = friend_parent;
        friend.transform.localPosition = Vector3.zero;
        GameObjectCommon.ChildLayerUnifyAll(friend.gameObject, gameObject.layer);

    }

    public void Init(pot.UsrRankingInfo rakingInfo)
    {
        // A Ranking of 0 shows the non-participation label instead of a number.
        ranking_number.text = (rakingInfo.Ranking == 0) ? "不参加" : rakingInfo.Ranking.ToString();
        ranking_value.text = rakingInfo.Value.ToString();
        FriendPlate friend = FriendPlate.showRankingPlate(frinedPlatePrefab, rakingInfo);
        // Setting the parent and then zeroing localPosition centres the friend plate on
        // friend_parent.
        friend.transform.parent = friend_parent;
        friend.transform.localPosition = Vector3.zero;
        GameObjectCommon.ChildLayerUnifyAll(friend.gameObject, gameObject.layer);
    }
}
