using UnityEngine;

/// <summary>
/// 申請一覧
/// </summary>
public class ui_friends_apply : ui_template
{
    [SerializeField]
    private friendList_select friendList;
    [SerializeField]
    private ScrollPane scroll_pane;
    [SerializeField]
    private UnitDetail unit_detail;

    /// <summary>
    /// The list is built from pot.UsrData.Friend as it already stands, since this screen makes no
    /// server request of its own.
    /// </summary>
    protected override bool onInit()
    {
        setScroll();
        if (unit_detail != null)
        {
            unit_detail.Init();
        }
                
        commonButtons.show(commonButtons.eState.user);
        return base.onInit();
    }

    private void setScroll()
    {
        friendList.create(pot.UsrData.Friend);
        
        friendList.setSelectTapedEvent(select_onTaped);
        friendList.setNoButtonTapedEvent(abandonment_onTaped);
        scroll_pane.updateBounds();
    }

    /// <summary>
    /// Cards for every mail sender and every owned unit are queued so the detail panel can show
    /// them without loading mid-screen.
    /// </summary>
    protected override bool onLoad()
    {
        foreach (pot.UsrMailData item in pot.UsrData.Mail.Data)
        {
            RuntimeData.requestLoadCard(pot.MstData.GetUnit((int)item.SenderCharaID),null);
        }
        foreach (pot.UsrUnitData item in pot.UsrData.Unit.Data)
        {
            RuntimeData.requestLoadCard(item.MstUnitData, null);
        }
        StartCoroutine(RuntimeData.loadResource());
        return true;
    }

    /// <summary>
    /// The template waits here until the loadResource coroutine started in onLoad has finished.
    /// </summary>
    protected override bool onLoading()
    {
        return !RuntimeData.isLoading;
    }

    protected override bool onUpdate()
    {
        return base.onUpdate();
    }

    /// <summary>
    /// リストプレートタップ時
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="id"></param>
    /// <param name="status"></param>
    public void select_onTaped(Control sender, int id, int status)
    {
        // A plate with no friend status clears the detail panel by passing null.
        friendList.SelectTaped(id);

        pot.UsrFriendStatus status2 = friendList.getFriendStatusAt(id);
        pot.UsrUnitData unitdata = null;
        if (status2 != null)
        {
            unitdata = status2.Unit;
        }
        unit_detail.SetUnitData(unitdata);

        
        Debug.Log(id + "番フレンドがタップされた");
    }

    /// <summary>
    /// 申請取り消しがタップされたとき
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="id"></param>
    /// <param name="status"></param>
    public void abandonment_onTaped(Control sender, int id, int status)
    {
        // Only logs; no withdrawal is sent from this screen.
        Debug.Log(id + "番フレンドの取り下げがタップされた");
    }
}
