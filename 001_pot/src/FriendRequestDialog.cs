/*
 * Builds a friend request dialog. show instantiates the prefab and fills the unit card, friend
 * point and player name. It then calls Init, which attaches a friend plate under its anchor, and
 * hides the point node.
 */
using Calrivio;
using UnityEngine;
using mx4;
using pot;

public class FriendRequestDialog : CommonDialog {
	// パネルからロードする
	[SerializeField] TextMesh friend_point;
	[SerializeField] TextMesh friend_name;
	[SerializeField] GameObject friend_plate_prefab;
	[SerializeField] Transform friend_plate_pos;
	[SerializeField] GameObject point_node;

    private UsrFriendStatus friendData;

    public bool PointNode
    {
        set
        {
            if (point_node == null)
                return;
            point_node.SetActive( value );
        }
    }

	/// <summary>
	/// インスタンス生成
	/// </summary>
    public static FriendRequestDialog show(GameObject prefab, UsrFriendStatus friend, bool multiBattle = false){
        var obj = GameObject.Instantiate(prefab) as GameObject;
        var script = obj.GetComponent<FriendRequestDialog>();
		script.friendData = friend;
		// カード生成
		script.UnitCard.Init(friend.Unit, false);
		// フレンドポイント
		if (script.friend_point != null) {
			// A FriendPoint of 2500 shows as "2500/10000".
			script.friend_point.text = string.Format("{0}/{1}", UsrData.Status.FriendPoint, 10000);
		}
		// 相手の名前
		if (script.friend_name != null) {
			script.friend_name.text = friend.PlayerName;
		}
		// PointNode is cleared after Init, so the point node starts hidden.
		if (script != null) { script.Init(friend); script.PointNode = false; }
        return script;
    }

	public void Init(UsrFriendStatus friend) {
		// Without a plate prefab, or when showHelper returns null, no plate is added.
		if (friend_plate_prefab == null) { return; }
		var info = FriendPlate.showHelper(friend_plate_prefab, friend);
		if (info == null) { return; }
		info.transform.parent = friend_plate_pos;
		info.transform.localPosition = new Vector3(0, 0, -1);
	}
}
