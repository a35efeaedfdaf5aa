/*
 * Owns the FriendSelectBox plates of a friend-choice list. create builds one plate per friend
 * status, and FriendListCreate builds five placeholder plates. Each plate is parented under this
 * object, moved to its layer, and stacked 11 units apart downwards. After creation, setScroll
 * routes each plate's press, move and release to a scroll control. setSelectTapedEvent gives both
 * buttons of every plate one tap handler, with the plate's list index as Id, which
 * getFriendStatusAt maps back to a status.
 */
using UnityEngine;
using System.Collections.Generic;

public class quest_friend_select_list : MonoBehaviour
{

    [SerializeField]
    GameObject friendPrefab;

    List<FriendSelectBox> friend_select_list = new List<FriendSelectBox>();



    public pot.UsrFriendStatus getFriendStatusAt( int i )
    {
        // An index past the end or a destroyed plate gives null rather than an exception.
        if( i >= friend_select_list.Count )return null;

        if( friend_select_list[i] == null )return null;

        pot.UsrFriendStatus ret = friend_select_list[i].FriendStatus;
        
        return ret;
    }

    /// <summary>
    /// Linear search that returns the first plate whose status has the given PlayerID. Placeholder
    /// plates with no status are skipped.
    /// </summary>
    public pot.UsrFriendStatus getFriendStatusId( long id )
    {
        pot.UsrFriendStatus ret = null;
        foreach( FriendSelectBox box in  friend_select_list )
        {
            if( box == null )continue;
            
            if( box.FriendStatus!=null && box.FriendStatus.PlayerID == id )
            {
                ret = box.FriendStatus;
                break;
            }
        }
        
        return ret;
    }

    public int FriendNum
    {
        get
        {
            return friend_select_list.Count;
        }
    }

    /// <summary>
    /// フレンドの数情報をもとにつくってみちゃいます☆
    /// </summary>
    public void FriendListCreate()
    {
        for( int i = 0; i < 5; i ++ )
        {
            FriendCreate(i);
        }
    }

    public void prefab_clear()
    {
        foreach( FriendSelectBox box in friend_select_list )
        {
            Destroy(box.gameObject);
        }

        // Clearing after destroying keeps list indices from pointing at destroyed plates.
        friend_select_list.Clear();
    }

    public void create( pot.UsrLibraryFriendStatus friens )
    {
        int i = 0;
        foreach ( pot.UsrFriendStatus fs in friens.Data )
        {
            Vector3 pos = new Vector3();
            // Plates stack downwards by list position; the third friend (i = 2) goes to y = -22.
            pos.y = i * -11;

            GameObject obj = Instantiate(friendPrefab, pos, Quaternion.identity) as GameObject;
            GameObjectCommon.ObjectParent( this.gameObject, obj );
            obj.layer = this.gameObject.layer;
            GameObjectCommon.ChildLayerUnify(obj, this.gameObject.layer);

            FriendSelectBox box = obj.GetComponent<FriendSelectBox>();
            box.Init( fs );
            friend_select_list.Add( box );
            i++;
        }
    }
    /// <summary>
    /// フレンドで増やす
    /// </summary>
    /// <param name="num"></param>
    public void FriendCreate( int num )
    {

        //フレンドの位置情報を適切に＞
        Vector3 pos = new Vector3();
        pos.y = num * -11;

        GameObject obj = Instantiate(friendPrefab, pos, Quaternion.identity) as GameObject;
        GameObjectCommon.ObjectParent( this.gameObject, obj );
        obj.layer = this.gameObject.layer;
        GameObjectCommon.ChildLayerUnify(obj, this.gameObject.layer);

        obj.GetComponent<FriendSelectBox>().Init( num );
        friend_select_list.Add( obj.GetComponent<FriendSelectBox>() );
    }

    /// <summary>
    /// Only plates that exist now are wired; plates created later need another call.
    /// </summary>
    public void setScroll( Control c )
    {
        foreach( FriendSelectBox box in friend_select_list )
        {
            box.Button.controlOnMoved = c.onMoved;
            box.Button.controlOnPressed = c.onPressed;
            box.Button.controlOnReleased = c.onReleased;
        }
    }

    public void setSelectTapedEvent(Control.Event taped)
    {
        int i = 0;
        foreach( FriendSelectBox box in friend_select_list )
        {
            box.Button.onTapedEvent = taped;
            // Ids equal list positions, so the id a tap handler receives can be passed straight to
            // getFriendStatusAt.
            box.Button.Id = i;
            box.UnitCardButton.onTapedEvent = taped;
            box.UnitCardButton.Id = i;
            i ++;
        }
    }

    public void SelectTaped(int i)
    {
    }
}
