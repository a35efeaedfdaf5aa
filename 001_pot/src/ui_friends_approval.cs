using UnityEngine;

/// <summary>
/// 承認一覧
/// </summary>
public class ui_friends_approval : ui_template
{
    [SerializeField]
    private friendList_select friendList;
    [SerializeField]
    private ScrollPane scroll_pane;
    [SerializeField]
    private UnitDetail unit_detail;
    [SerializeField]
    private GameObject button_parent;

    [SerializeField]
    private TextButton approval_button;
    [SerializeField]
    private TextButton refusal_button;

	[SerializeField]
	private TextMesh FriendNum;

	[SerializeField]
	private GameObject friendDeleteDialogPrefab;
	[SerializeField]
	private GameObject firendResultDialogPrefab;
	private FriendResultDialog friendResultDialog;

    private bool friendList_ready = false;
    private int selectFriendId = 0;

	private FriendDeleteDialog frienddelete_dialog;
	private FriendDeleteDialog.PopKind popKind;

    /// <summary>
    /// Approval works on pending requests, not on the friend list itself.
    /// </summary>
    private pot.UsrLibraryFriendStatus FriendList
    {
        get
        {
            return pot.UsrData.FriendPendings;
        }
    }

    /// <summary>
    /// The pending list is fetched first; onRequesting holds the screen until the callback sets the
    /// flag, whatever status it reports.
    /// </summary>
    protected override bool onRequest()
    {
        pot.UsrData.friendPending(
            delegate(int status, object result, object usr_data)
            {
                friendList_ready = true;
            }, null);
        return base.onRequest();
    }

    protected override bool onRequesting()
    {
        return friendList_ready;
    }

    protected override bool onInit()
    {
		// The telop and BGM are set again on every entry so the screen looks right when reached
		// directly.
		root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.Friend).Sentence;

		SceneBase.BGM("09_Select");

        // The list must be built before setScroll, because setScroll reads its FriendNum for the
        // counter.
        friendList.create(FriendList);
        
        setScroll();
        
        unit_detail.FriendInit();
        // The approve and refuse buttons stay hidden until a plate with a unit is selected.
        if (button_parent != null)
        {
            button_parent.SetActive(false);
        }
        
        approval_button.onTapedEvent = approval_onTaped;
        refusal_button.onTapedEvent = refusal_onTaped;
        commonButtons.show(commonButtons.eState.user);
        return base.onInit();
    }

    /// <summary>
    /// Also called after each approval or refusal, so it clears the detail panel and resets the
    /// scroll origin for the rebuilt list.
    /// </summary>
    private void setScroll()
    {
        friendList.setSelectTapedEvent(select_onTaped);
        unit_detail.SetUnitData(null);
        scroll_pane.InitOriginUpdateBounds();
        // Shows the current count against the cap, for example "12/30".
        FriendNum.text = string.Format("{0}/{1}", friendList.FriendNum, pot.UsrData.Status.FriendMax);
    }

    /// <summary>
    /// Each pending sender's leader card is queued by its master ID so the plates render once
    /// loading ends.
    /// </summary>
    protected override bool onLoad()
    {
        foreach (pot.UsrFriendStatus item in FriendList.Data)
        {
            RuntimeData.requestLoadCard(pot.MstData.GetUnit(item.Unit.MstID), null);
        }
        StartCoroutine(RuntimeData.loadResource());
        return true;
    }

    protected override bool onLoading()
    {
        return !RuntimeData.isLoading;
    }

    /// <summary>
    /// The telop text is refreshed whenever the bar finishes a loop, and both dialogs are polled
    /// every frame because they report results through state rather than callbacks.
    /// </summary>
    protected override bool onUpdate()
    {
		if (root.telopBar.LoopChange)
		{
			root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.Friend).Sentence;
		}
		FriendDeleteUpdate();
		FriendResultDialogUpdate(ref friendResultDialog);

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
        // The id is kept so the dialog handlers act on this plate after the dialog closes.
        selectFriendId = id;
        friendList.SelectTaped(id);

        pot.UsrFriendStatus status2 = friendList.getFriendStatusAt(id);
        pot.UsrUnitData unitdata = null;
        if (status2 != null)
        {
            unitdata = status2.Unit;
        }
        // Without a unit there is nothing to approve, so the buttons are hidden again.
        if (unitdata == null)
        {
            button_parent.SetActive(false);
            unit_detail.SetUnitData(null);
            return;
        }
        button_parent.SetActive(true);
        unit_detail.SetUnitData(unitdata);

        Debug.Log(id + "番フレンドがタップされた");
    }

	/// <summary>
	/// Runs every frame; the dialog is destroyed and cleared only once it has ended, which lets
	/// another one open.
	/// </summary>
	private void FriendDeleteUpdate()
	{
        if (frienddelete_dialog == null)
			return;
		
        if (frienddelete_dialog.isEnd) {
            switch(frienddelete_dialog.result) {
			case FriendDeleteDialog.eResult.no:
				break;
			case FriendDeleteDialog.eResult.yes:
				FriendDialogOkButton(frienddelete_dialog.popKind);
				break;
			}
			
			frienddelete_dialog.destroy();
			frienddelete_dialog = null;
		}
	}

	/// <summary>
	/// On this screen only approval and refusal ever open the dialog, so the other kinds do nothing
	/// here.
	/// </summary>
	private void FriendDialogOkButton(FriendDeleteDialog.PopKind kind)
	{
		popKind = kind;

		switch(popKind)
		{
			case FriendDeleteDialog.PopKind._none_:
				break;
			case FriendDeleteDialog.PopKind.delete:
				FriendDialogOk_Delete();
				break;
			case FriendDeleteDialog.PopKind.approval:
				FriendDialogOk_Approval();
				break;
			case FriendDeleteDialog.PopKind.apply:
				FriendDialogOk_Apply();
				break;
			case FriendDeleteDialog.PopKind.refusal:
				FriendDialogOk_Refusal();
				break;
		}
	}

	private void FriendDialogOk_Delete()
	{
	}

	/// <summary>
	/// The entry is removed locally and the list rebuilt only when the server answers status 1; on
	/// any other status the list stays unchanged.
	/// </summary>
	private void FriendDialogOk_Approval()
	{
        // ufs is captured now so the callback removes the same entry even if the selection changes
        // while the request is pending.
        pot.UsrFriendStatus ufs = friendList.getFriendStatusAt(selectFriendId); 
        pot.UsrData.friendApproval(ufs.PlayerID,1, 
                delegate(int status, object result, object usr_data)
                {
                    if (status == 1)
                    {
                        //承認は削除しましょう
                        FriendList.Data.Remove(ufs);
                        friendList.prefab_clear();
                        friendList.create(FriendList);
                        setScroll();

                        button_parent.SetActive(false);
                    }
                }
             , null);
        
    }

	private void FriendDialogOk_Apply()
	{
	}
	
	/// <summary>
	/// Same flow as approval, but with 0 sent as the answer.
	/// </summary>
	private void FriendDialogOk_Refusal()
	{
        pot.UsrFriendStatus ufs = friendList.getFriendStatusAt(selectFriendId); 
        pot.UsrData.friendApproval(ufs.PlayerID, 0,
                delegate(int status, object result, object usr_data)
                {
                    if (status == 1)
                    {
                        //削除しましょう
                        FriendList.Data.Remove(ufs);
                        friendList.prefab_clear();
                        friendList.create(FriendList);
                        setScroll();
                        button_parent.SetActive(false);
                    }
                }
             , null);
       
	}

	/// <summary>
	/// 自分をフレンドリストに上げるかどうかのダイアログをタップ
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="id"></param>
	/// <param name="status"></param>
    public void refusal_onTaped(Control sender, int id, int status)
    {
		// A second tap while a dialog is open only logs, so at most one dialog exists at a time.
		if (frienddelete_dialog == null)
		{
            FriendPlate friendPlate = friendList.getFriendPlateToButtonId(selectFriendId);
            if (friendPlate == null)
                return;

			frienddelete_dialog = FriendDeleteDialog.show(friendDeleteDialogPrefab, friendPlate.gameObject, FriendDeleteDialog.PopKind.refusal);
			frienddelete_dialog.transform.parent = transform;
			frienddelete_dialog.gameObject.layer = gameObject.layer;

			frienddelete_dialog.friendDelete_titleText.text = pot.MstData.LibraryTextData["dt3501t"];
			frienddelete_dialog.friendDelete_text.text = pot.MstData.LibraryTextData["dt3501"];

			// The dialog is placed in front of the list on the z axis.
			Vector3 localPosition = new Vector3();
			localPosition.y = -1.3f;
			localPosition.z = -31.0f;

			frienddelete_dialog.transform.localPosition = localPosition;
		}


        Debug.Log(selectFriendId + "番フレンドの拒否がタップされた");
    }

	/// <summary>
	/// 自分をフレンドリストに上げるかどうかのダイアログをタップ
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="id"></param>
	/// <param name="status"></param>
    public void approval_onTaped(Control sender, int id, int status)
    {
		// When the friend count is at its cap, a result dialog is shown instead and no
		// confirmation opens.
		if (FriendPlayerMaxCheck(firendResultDialogPrefab, out friendResultDialog))
			return;
		
		if (frienddelete_dialog == null)
		{
            FriendPlate friendPlate = friendList.getFriendPlateToButtonId(selectFriendId);
            if (friendPlate == null)
                return;

			frienddelete_dialog = FriendDeleteDialog.show(friendDeleteDialogPrefab, friendPlate.gameObject, FriendDeleteDialog.PopKind.approval);
			frienddelete_dialog.transform.parent = transform;
			frienddelete_dialog.gameObject.layer = gameObject.layer;

			frienddelete_dialog.friendDelete_titleText.text = pot.MstData.LibraryTextData["dt3401t"];
			frienddelete_dialog.friendDelete_text.text = pot.MstData.LibraryTextData["dt3401"];

			Vector3 localPosition = new Vector3();
			localPosition.y = -1.3f;
			localPosition.z = -31.0f;

			frienddelete_dialog.transform.localPosition = localPosition;
		}

        Debug.Log(selectFriendId + "番フレンドの承認がタップされた");
    }
}
