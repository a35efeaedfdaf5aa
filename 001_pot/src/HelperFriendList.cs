using System.Collections.Generic;

/// <summary>
/// The other players of a multi battle, taken one at a time on the result screen to offer a friend
/// request.
/// </summary>
public class HelperFriendList
{
    private List<HelperFriend> list = new List<HelperFriend>();
    private int next = 0;

    /// <summary>The player's own entry is not added.</summary>
    public void Append(pot.UsrMultiPlayerInfo info)
    {
        if (info.PlayerID == pot.UsrData.Status.PlayerID)
        {
            return;
        }
        list.Add(new HelperFriend(info));
    }

    /// <summary>True once every entry has been taken.</summary>
    public bool End
    {
        get { return next >= list.Count; }
    }

    /// <summary>Null when none is left.</summary>
    public HelperFriend NextData()
    {
        if (End)
        {
            return null;
        }
        return list[next++];
    }
}
