/// <summary>
/// フレンドして登録可能かどうかを判意する時に利用するフレンドクラス
/// </summary>
public class HelperFriend
{
    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="info"></param>
    public HelperFriend(pot.UsrMultiPlayerInfo info)
    {
        // A null info stops here with end set, leaving id at 0, friend_status null and onfriend
        // false, so callers should check end before using the other fields.
        if (info == null)
        {
            end = true;
            return;
        }

        id = info.PlayerID;
        // friend_status is built from info before our own friend list is checked, so it is filled
        // in even when end is set just below.
        friend_status = new pot.UsrFriendStatus(info);

        // 自分のデータが空の場合、フレンドチェックは出来ない
        if (pot.UsrData.Friend == null)
        {
            end = true;
            return;
        }

        // すでにフレンドならフラグを立てる
        foreach (pot.UsrFriendStatus fs in pot.UsrData.Friend.Data)
        {
            if (fs == null)
                continue;

            // Only PlayerID is compared, and the scan stops at the first match, so a repeated
            // entry in the list changes nothing.
            if (fs.PlayerID == id)
            {
                onfriend = true;
                break;
            }
        }
    }

    public long id; // フレンドのPlayerID

    /// <summary>
    /// すでにフレンド状態ならtrue
    /// </summary>
    public bool onfriend;

    /// <summary>
    /// 検索が出来なかった場合true
    /// </summary>
    public bool end;

    /// <summary>
    /// フレンドステータス
    /// </summary>
    public pot.UsrFriendStatus friend_status;
}
