using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// フレンドリスト
/// </summary>
public class ui_friends_list : ui_template
{
	/// <summary>
	/// The values are indexes into object_parent, so the inspector list must keep this order.
	/// </summary>
	public enum OjbectParentKind
	{
		friendParent,
		favoriteParent,
		applyParent,
	}

	/// <summary>
	/// Values must match the ids set on the text buttons; _none_ takes 0 so no real button maps to
	/// it.
	/// </summary>
	public enum TextButtonId
	{
		_none_,
		fvarite,
		delete,
		relese,
		abandonment,
	}

	[SerializeField]
	private friendList_select friendList;
	[SerializeField]
	private ScrollPane scroll_pane;
	[SerializeField]
	private GameObject friendDeleteDialog;

	[SerializeField]
	private TextMesh FriendNum;

	[SerializeField]
	private UnitDetail unitDetail;

	[SerializeField]
	private List<GameObject> object_parent;

	[SerializeField]
	private List<TextButton> text_button;

    private bool friendList_ready = false;
    private int selectFriendId = 0;
	private UnitSelectDialog friendselect_dialog;
	private FriendDeleteDialog frienddelete_dialog;
	private FriendDeleteDialog.PopKind popKind;

	

	/// <summary>
	/// This screen shows the player's own friends, including requests they have sent.
	/// </summary>
	private pot.UsrLibraryFriendStatus FriendList
    {
        get
        {
            return pot.UsrData.Friend;
        }
    }

    /// <summary>
    /// Pushes pending server data on leaving, which also catches favourite changes made here.
    /// </summary>
    public override void dispose()
    {
        pot.UsrData.kickServerData();
        base.dispose();
    }

	/// <summary>
	/// The list is built before setScroll so the count and bounds reflect the loaded friends.
	/// </summary>
	protected override bool onInit ()
	{
		root.telopBar.Text	= pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.Friend).Sentence;

		SceneBase.BGM("09_Select");
		friendList.create(FriendList);

		setScroll();

		// All button groups start hidden until a plate is selected; null slots are skipped.
		foreach(GameObject go in object_parent)
		{
			if (go == null)
				continue;

			go.SetActive(false);
		}

		foreach(TextButton tb in text_button)
		{
			if (tb == null)
				continue;

			tb.onTapedEvent = textButton_onTaped;
		}

		unitDetail.FriendInit();

		commonButtons.show(commonButtons.eState.user);

        return base.onInit();
	}

	/// <summary>
	/// 表示非表示するぜ。ただ個々ごとに表示しないといけない
	/// </summary>
	/// <param name="kind"></param>
	public void OjbectParentShow(OjbectParentKind kind)
	{
		int num = (int)kind;
		int i = -1;

		foreach(GameObject go in object_parent)
		{
			i++;

			if (go == null)
				continue;

			if (i == num)
			{
				go.SetActive(true);
			} else {
				go.SetActive(false);
			}
		}
	}

	/// <summary>
	/// 非表示にするぜ。
	/// </summary>
	public void OjbectParentHide()
	{
		foreach(GameObject go in object_parent)
		{
			if (go == null)
				continue;
			
			go.SetActive(false);
		}
	}

	/// <summary>
	/// Called again after each delete or withdrawal, so the counter, scroll origin and detail panel
	/// all reset to the rebuilt list.
	/// </summary>
	private void setScroll()
	{
		friendList.setSelectTapedEvent(select_onTaped);

		FriendNum.text = string.Format("{0}/{1}", friendList.FriendNum, pot.UsrData.Status.FriendMax);

		scroll_pane.InitOriginUpdateBounds();

		unitDetail.SetUnitData(null);

	}

	/// <summary>
	/// The friend list is fetched first; onRequesting holds the screen until the callback sets the
	/// flag, whatever status it reports.
	/// </summary>
	protected override bool onRequest()
    {
        pot.UsrData.friendList(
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

    protected override bool onLoad()
    {
        //もってるフレンドたちのカードを持っていくよ
        foreach (pot.UsrFriendStatus item in FriendList.Data)
        {
            RuntimeData.requestLoadCard(pot.MstData.GetUnit(item.Unit.MstID), null);
        }

        StartCoroutine(RuntimeData.loadResource());
        return true;
    }

    protected override bool onLoading()
    {
        //カードのロードが終わるまで遷移しない
        return !RuntimeData.isLoading;
    }
	
	/// <summary>
	/// The telop text is refreshed whenever the bar finishes a loop, and both dialogs are polled
	/// every frame.
	/// </summary>
	protected override bool onUpdate ()
	{
		if (root.telopBar.LoopChange)
		{
			root.telopBar.Text	= pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.Friend).Sentence;
		}

		FriendSelectUpdate();
		FriendDeleteUpdate();

		return base.onUpdate ();
	}

	/// <summary>
	/// リストプレートタップ時
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="id"></param>
	/// <param name="status"></param>
	public void select_onTaped(Control sender, int id, int status)
	{
		// Moving to another plate pushes server data, so favourite changes on the previous friend
		// are sent before the selection changes.
		if (selectFriendId != id)
			pot.UsrData.kickServerData();

        selectFriendId = id;
		
		friendList.SelectTaped(id);
		
		pot.UsrFriendStatus frindStatus = friendList.getFriendStatusAt(id);
        pot.UsrUnitData unitdata = null;

        if (frindStatus != null)
        {
            unitdata = frindStatus.Unit;
        }

		if(unitdata == null)
		{
			unitDetail.SetUnitData(null);
			OjbectParentHide();
			return;
		}

		unitDetail.SetUnitData(unitdata);

		// A sent request shows only the withdraw group; otherwise the favourite state picks which
		// group appears.
		if(frindStatus.FriendStatus == pot.FriendStatus.request)
		{
			OjbectParentShow(OjbectParentKind.applyParent);
		}else if (frindStatus.Favorite){
			OjbectParentShow(OjbectParentKind.favoriteParent);
		} else {
			OjbectParentShow(OjbectParentKind.friendParent);
		}

		Logger.Log(id + "番フレンドがタップされた");
    }

	/// <summary>
	/// タップした際に呼び出す。情報呼び出して　フレンド情報もらう。
	/// </summary>
	/// <param name="prefab"></param>
	/// <param name="friendStatus"></param>
	private void FriendSelectDialog(GameObject prefab, pot.UsrFriendStatus friendStatus)
	{
		if (friendselect_dialog == null)
		{
			friendselect_dialog = UnitSelectDialog.show(prefab, friendStatus);

			friendselect_dialog.transform.parent = transform;
			friendselect_dialog.gameObject.layer = gameObject.layer;
			
			GameObjectCommon.ChildLayerUnifyAll(friendselect_dialog.gameObject, gameObject.layer);
			
			Vector3 localPosition = new Vector3();
			
			localPosition.x = 0;
			localPosition.y = 0;
			// Set at z -30, one step behind the delete dialog at -31, which is placed in front of
			// it.
			localPosition.z = -30;
			
			friendselect_dialog.transform.localPosition = localPosition;
		}

	}

	/// <summary>
	/// フレンド選択ダイアログの更新
	/// </summary>
	private void FriendSelectUpdate()
	{
		if (friendselect_dialog == null)
			return;
		
		// A Delete result only starts the dialog's back animation; the case is handled there until
		// the dialog ends.
		if (friendselect_dialog.result == UnitSelectDialog.eResult.Delete) {
			if (friendselect_dialog.AnimeState != UnitSelectDialog.eStatus.wait_back)
			{
				friendselect_dialog.AnimeState = UnitSelectDialog.eStatus.wait_back;
			}
		}
		else if (friendselect_dialog.isEnd) {
			
			switch(friendselect_dialog.result) {
			case UnitSelectDialog.eResult.select:
				
				break;
			case UnitSelectDialog.eResult.information:
				
				FriendPlate friendPlate = friendList.getFriendPlateToButtonId(selectFriendId);
				
				if (friendPlate != null)
				{dollstatus.show(friendPlate.FriendLeaderData, true);}

				
				break;
			case UnitSelectDialog.eResult.Delete:
				break;
			case UnitSelectDialog.eResult.back:
				
				break;
			}
			
			friendselect_dialog.destroy();
			friendselect_dialog = null;
		}
	}

	
	
	/// <summary>
	/// フレンド削除ダイアログの更新
	/// </summary>
	private void FriendDeleteUpdate()
	{
		// A "no" returns the select dialog to its resting state, and a "yes" closes it before the
		// action runs.
		if (frienddelete_dialog == null)
			return;
		
		if (frienddelete_dialog.isEnd) {
			switch(frienddelete_dialog.result) {
			case FriendDeleteDialog.eResult.no:
				if(friendselect_dialog != null)
				{
					friendselect_dialog.AnimeState = UnitSelectDialog.eStatus.stay;
				}
				break;
			case FriendDeleteDialog.eResult.yes:
				if(friendselect_dialog != null)
				{
					friendselect_dialog.AnimeState = UnitSelectDialog.eStatus.close_out;
				}
				FriendDialogOkButton(frienddelete_dialog.popKind);
				break;
			}
			
			frienddelete_dialog.destroy();
			frienddelete_dialog = null;
		}
	}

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

	/// <summary>
	/// ufs is captured before the request so the callback removes that entry even if the selection
	/// changes; the list is rebuilt only on status 1.
	/// </summary>
	private void FriendDialogOk_Delete()
	{
        pot.UsrFriendStatus ufs = friendList.getFriendStatusAt(selectFriendId);

        pot.UsrData.friendDelete(ufs.PlayerID,
            delegate(int status, object result, object usr_data)
            {
                if (status == 1)
                {
                    //削除しましょう
                    FriendList.Data.Remove(ufs);
                    friendList.prefab_clear();
                    friendList.create(FriendList);

                    setScroll();
                    OjbectParentHide();
                }
            }
         , null);
	}

	/// <summary>
	/// Unlike the other actions, no entry is removed here; the list is rebuilt from its current
	/// data.
	/// </summary>
	private void FriendDialogOk_Approval()
	{
        pot.UsrFriendStatus ufs = friendList.getFriendStatusAt(selectFriendId);

        pot.UsrData.friendApproval(ufs.PlayerID, 1,
            delegate(int status, object result, object usr_data)
            {
                if (status == 1)
                {
                    friendList.prefab_clear();
                    friendList.create(FriendList);
                    setScroll();
                }
            }
         , null);
	}

	private void FriendDialogOk_Apply()
	{
        // Sending 0 withdraws the request, and on status 1 the entry is dropped and the buttons
        // hidden.
        pot.UsrFriendStatus ufs = friendList.getFriendStatusAt(selectFriendId);

        //リクエストの取り消し
        pot.UsrData.friendRequest(ufs.PlayerID, 0,
            delegate(int status, object result, object usr_data)
            {
                if (status == 1)
                {
                    //削除しましょう
                    FriendList.Data.Remove(ufs);
                    friendList.prefab_clear();
                    friendList.create(FriendList);

                    setScroll();
                    OjbectParentHide();
                }
            }
         , null);
	}

	private void FriendDialogOk_Refusal()
	{
        //承認を拒否します。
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
                    }
                }
             , null);
	}

	/// <summary>
	/// テキスト用がビタイしたなら。
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="id"></param>
	/// <param name="status"></param>
	public void textButton_onTaped(Control sender, int id, int status)
	{
		// The id is cast to TextButtonId; any value without a case, including _none_, is ignored.
		switch((TextButtonId)id)
		{
			case TextButtonId.fvarite:
				FvariteButton();
				break;
			case TextButtonId.delete:
				DeleteButton();
				break;
			case TextButtonId.relese:
				ReleseButton();
				break;
			case TextButtonId.abandonment:
				AbandonmentButton();
				break;
		}
	}

	/// <summary>
	/// お気に入りボタンを押して
	/// </summary>
	public void FvariteButton()
	{
		// The flag is changed only on the plate here and reaches the server when server data is
		// pushed.
		FriendPlate friendPlate = friendList.getFriendPlateToButtonId(selectFriendId);
		
		if (friendPlate == null)
			return;

		//お気に入り登録したので
		friendPlate.Favorite = true;

		OjbectParentShow(OjbectParentKind.favoriteParent);
	}

	/// <summary>
	/// デリートボタンを押すと
	/// </summary>
	public void DeleteButton()
	{
		// Only one confirmation dialog can be open at a time; taps while it is open are ignored.
		if (frienddelete_dialog == null)
		{
			FriendPlate friendPlate = friendList.getFriendPlateToButtonId(selectFriendId);
			if (friendPlate == null)
				return;
			
			frienddelete_dialog = FriendDeleteDialog.show(friendDeleteDialog, friendPlate.gameObject, FriendDeleteDialog.PopKind.delete);
			
			frienddelete_dialog.transform.parent = transform;
			frienddelete_dialog.gameObject.layer = gameObject.layer;

			frienddelete_dialog.friendDelete_titleText.text = pot.MstData.LibraryTextData["dt3101t"];
			frienddelete_dialog.friendDelete_text.text = pot.MstData.LibraryTextData["dt3101"];
			
			// Child objects are moved to this screen's layer so the whole dialog is drawn with the
			// screen.
			GameObjectCommon.ChildLayerUnifyAll(frienddelete_dialog.gameObject, gameObject.layer);
			
			Vector3 localPosition = new Vector3();
			
			localPosition.x = 0;
			localPosition.y = -1.3f;
			localPosition.z = -31;
			
			frienddelete_dialog.transform.localPosition = localPosition;
		}
	}

	/// <summary>
	/// お気に入りボタンをはずす
	/// </summary>
	public void ReleseButton()
	{
		FriendPlate friendPlate = friendList.getFriendPlateToButtonId(selectFriendId);
		
		if (friendPlate != null)
		{
			friendPlate.Favorite = false;
			OjbectParentShow(OjbectParentKind.friendParent);
		}
	}

	/// <summary>
	/// Opens a confirmation with kind apply, so a "yes" withdraws the sent request.
	/// </summary>
	public void AbandonmentButton()
	{
		if (frienddelete_dialog == null)
		{
			
			FriendPlate friendPlate = friendList.getFriendPlateToButtonId(selectFriendId);
			if (friendPlate == null)
				return;
			
			frienddelete_dialog = FriendDeleteDialog.show(friendDeleteDialog, friendPlate.gameObject, FriendDeleteDialog.PopKind.apply);
			
			frienddelete_dialog.transform.parent = transform;
			frienddelete_dialog.gameObject.layer = gameObject.layer;

			//リクエストの取り消し
			frienddelete_dialog.friendDelete_titleText.text = pot.MstData.LibraryTextData["dt3001t"];
			frienddelete_dialog.friendDelete_text.text = pot.MstData.LibraryTextData["dt3001"];

			
			GameObjectCommon.ChildLayerUnifyAll(frienddelete_dialog.gameObject, gameObject.layer);
			
			Vector3 localPosition = new Vector3();
			
			localPosition.x = 0;
			localPosition.y = -1.3f;
			localPosition.z = -31;
			
			frienddelete_dialog.transform.localPosition = localPosition;
		}
	}
}
