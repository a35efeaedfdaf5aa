/*
 * Runs a multiplayer room-selection screen. It fetches a room list from the game server, narrows
 * it by owner player ID or by stage and map numbers, and shows it ten panels per page in a scroll
 * pane. Tapping a panel sends a join request with the typed password and the deck ID. After the
 * server accepts, the screen connects to Photon, joins the room whose name is the room ID, and
 * fades to "ui_multi_room". The single _phase field, written only by ChangePhase, decides what
 * onUpdate does each frame and whether buttons take taps, while queued dialog work waits in two
 * events until onUpdate runs it once.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Photon;
using UnityEngine;
using ExitGames.Client.Photon;

using pot;

public class ui_multi_host_select : SceneBase
{
    //---------------------------------------
    [SerializeField]
    GameObject multiFriendRoomPrefab;
    [SerializeField]
    GameObject multiMapRoomPrefab;
    /// <summary>
    /// Tap ids 1, 2 and 3 mean next page or reload, friend filter and map filter in OnTappedButton.
    /// SetButtonEnabled toggles each one's BoxCollider2D.
    /// </summary>
    [SerializeField]
    List<TextButton> button;

    /// <summary>
    /// Active while friendFilter is non-empty; mapPin is active while a stage or map filter above
    /// zero is set.
    /// </summary>
    [SerializeField] GameObject friendPin;
    [SerializeField] GameObject mapPin;

    // スクロールペイン
    [SerializeField] ScrollPane scroll;

    // パネルのプレファブ
    [SerializeField] GameObject panelPrefab;

    // OKダイアログ
    [SerializeField] GameObject multiOkDialog;

    // 接続条件
    [SerializeField] GameObject joinConditionRootObject;
    [SerializeField] TextMesh friendConditionText;
    [SerializeField] TextMesh rankConditionText;
    [SerializeField] TextMesh stageNumberText;
    [SerializeField] TextMesh mapNameText;

    // パスワード
    [SerializeField] GameObject passwordRootObject;
    /// <summary>
    /// Tapping it opens a number pad keyboard, and its child TextMesh shows the accepted password.
    /// </summary>
    [SerializeField] Control passwordTextBox;
    [SerializeField] GameObject passwordInputFieldRoot;
    [SerializeField] UnityEngine.UI.InputField passwordInputField;

    // ルーム参加時エラーコード
    enum JoinRoomErrorCode
    {
        /// <summary>
        /// 解散
        /// </summary>
        CloseRoom = 260,
        /// <summary>
        /// ランク制限
        /// </summary>
        InvalidRank = 261,
        /// <summary>
        /// フレンド制限
        /// </summary>
        InvalidFriend = 262,
        /// <summary>
        /// パスワード違い
        /// </summary>
        InvalidPassword = 263
    }

    /// <summary>
    /// Only ChangePhase writes _phase. onUpdate branches on it, and onBackTaped allows leaving only
    /// in HostSelect or ReloadWait.
    /// </summary>
    enum Phase
    {
        HostSelect      // ルーム選択中
        , ReloadWait      // リロード待ち
        , DialogStay      // ダイアログ表示中
        , InitializePhoton // photonの初期化中
        , ConnectPhotonRoom // photonのルーム接続中
        , ExitGotoMultiRoom // マルチルームに遷移する。
    }
    #region Property
    Phase _phase;
    /// <summary>
    /// Room used by the join request and by the later Photon join and leave calls; reset to null
    /// whenever the panels are rebuilt.
    /// </summary>
    roomListPlate _selectedPlate;
    List<roomListPlate> room_list = new List<roomListPlate>();
    CommonDialog _commonDialog;
    /// <summary>
    /// Set while the dialog is closed because ApiService reports an error; UpdateDialog shows it
    /// again once the error clears and no call is busy.
    /// </summary>
    bool _isHideDialog = false;
    TextMesh _passwordTextBoxText;
    /// <summary>
    /// Handlers that run with the dialog's result when the current dialog ends. The event is
    /// cleared before they run.
    /// </summary>
    event System.Action<CommonDialog.eResult> _dialogAction;
    /// <summary>
    /// Work deferred until ApiService is neither busy nor in error; onUpdate runs it once and then
    /// sets it to null.
    /// </summary>
    event System.Action _dialogShowAction;
    /// <summary>
    /// Digits-only password of at most four characters, sent with every join request; stays empty
    /// until the keyboard reports done.
    /// </summary>
    string _inputPassword = string.Empty;
    /// <summary>
    /// Filtered list from the last successful fetch. Paging slices this cached list without asking
    /// the server again.
    /// </summary>
    List<MultiRoomListData> roomDataList;
    /// <summary>
    /// True once the shown page reaches the end of roomDataList or the list is empty; button 1 then
    /// reloads instead of paging.
    /// </summary>
    bool _listEndFlag = false;
    /// <summary>
    /// Zero-based page index: page p shows list items p*10 through p*10+9.
    /// </summary>
    int _listPage = 0;
    const int page_list_num = 10;
    /// <summary>
    /// Negative so each later panel sits lower, e.g. index 3 is placed at y = 3 * -13 = -39.
    /// </summary>
    const float panel_span = -13.0f;
    /// <summary>
    /// Frames left before scroll.updateBounds runs; reorder sets it to 2.
    /// </summary>
    int _updateBoundsWait = 0;
    /// <summary>
    /// Owner player ID text from the friend dialog. When non-empty it overrides the stage and map
    /// filters.
    /// </summary>
    string friendFilter = string.Empty;
    /// <summary>
    /// Stage number from the map dialog, with mapIdSelect holding the map number; zero means no
    /// filter on that value.
    /// </summary>
    int stageIdSelect = 0;
    int mapIdSelect = 0;
    #endregion

    #region SceneBase
    /// <summary>
    /// Starts the first room-list fetch; its result arrives later through the server callback.
    /// </summary>
    protected override bool onRequest()
    {
        // ルーム一覧を取得する。
        RequestGetRoomList();

        return base.onRequest();
    }
    protected override bool onRequesting()
    {
        return base.onRequesting();
    }
    protected override bool onLoad()
    {
        // Queues two bundles for loading; onLoading holds the scene until RuntimeData no longer
        // reports loading.
        RuntimeData.requestLoadBundle("card", null);
        RuntimeData.requestLoadBundle("card_01", null);

        StartCoroutine(RuntimeData.loadResource());

        return base.onLoad();
    }
    protected override bool onLoading()
    {
        return !RuntimeData.isLoading;
    }
    protected override bool onInit()
    {
        commonButtons.show(global::commonButtons.eState.sponsor_choice);
        root.headerBar.show();
        root.commonButtons.show(global::commonButtons.eState.user);
        root.telopBar.hide();

        root.shortcutBar.hide();

        // ボタンにコールバックつける
        button.Where(b => b != null).ToList()
            .ForEach(b => b.onTapedEvent += OnTappedButton);

        //パスワード
        _passwordTextBoxText = passwordTextBox.GetComponentInChildren<TextMesh>();
        // The keyboard can open in any phase, but onUpdate reads its input only in HostSelect.
        passwordTextBox.onTapedEvent += OnTappedPasswordTextBox;

        // Photonのイベントを追加
        AddPhotonEvents();

        SceneBase.BGM("08_Doll");

        // Allows the first panel tap. panelOnTaped sets it, and only ChangePhase(HostSelect)
        // clears it again.
        entryStop = false;

        return base.onInit();
    }

    void OnTappedButton(Control sender, int id, int status)
    {
        switch (id)
        {
            case 1: // ReLoad or next button
                // On the last page, or with an empty list, button 1 reloads from the server;
                // otherwise it advances one page over the cached list. E.g. with 23 rooms, pages 0
                // and 1 show 10 each, page 2 shows 3 and sets _listEndFlag, so the next tap
                // reloads.
                if (_listEndFlag)
                {
                    //リロード
                    OnTappedReloadButton();
                }
                else
                {
                    _listPage++;
                    ReceivedRoomListUpdate(roomDataList);
                }
                break;

            case 2: // friend button
                OnTappedFriendButton();
                break;

            case 3: // map button
                OnTappedMapButton();
                break;
        }
    }

    /// <summary>
    /// ReloadWait keeps buttons off until onUpdate sees ApiService idle and returns to HostSelect.
    /// The pending retry is stopped first so it cannot start a second fetch beside this one.
    /// </summary>
    void OnTappedReloadButton()
    {
        // フェーズ変更
        ChangePhase(Phase.ReloadWait);

        // ルーム一覧更新依頼。
        StopCoroutine("RetryRequestGetRoomList");
        RequestGetRoomList();

        // ボタン一時無効化
        SetButtonEnabled(false);
    }

    void OnTappedFriendButton()
    {
        // The dialog starts from the current friendFilter and reports back through
        // OnTappedFriendOkButton. When it ends, onUpdate destroys it, shows the back button again
        // and refetches the list.
        multiFriendRoomDialog = MultiFriendRoomDialog.show(multiFriendRoomPrefab, this, friendFilter);
        multiFriendRoomDialog.friend_text.text = "ユーザーIDを入力してください";
        multiFriendRoomDialog.transform.parent = transform;
        // The back button stays hidden while the filter dialog is open.
        root.commonButtons.backButton.gameObject.SetActive(false);

        // ルーム一覧更新依頼をキャンセルする。
        StopCoroutine("RetryRequestGetRoomList");
    }

    void OnTappedMapButton()
    {
        // Starts from the current stage and map numbers and reports back through
        // OnTappedMapOkButton. When it ends, onUpdate handles it as it handles the friend dialog.
        multiMapRoomDialog = MultiMapRoomDialog.show(multiMapRoomPrefab, this, stageIdSelect, mapIdSelect);
        multiMapRoomDialog.map_text.text = "MAP番号を選んでください";
        multiMapRoomDialog.transform.parent = transform;
        root.commonButtons.backButton.gameObject.SetActive(false);

        // ルーム一覧更新依頼をキャンセルする。
        StopCoroutine("RetryRequestGetRoomList");
    }

    MultiFriendRoomDialog multiFriendRoomDialog;
    MultiMapRoomDialog multiMapRoomDialog;

    /// <summary>
    /// フレンドフィルター押下.
    /// </summary>
    /// <param name="input"></param>
    public void OnTappedFriendOkButton(string input)
    {
        // Only stores the filter. It takes effect on the next fetch, which onUpdate starts when
        // the dialog ends.
        friendFilter = input;

        if (!string.IsNullOrEmpty(input))
        {
            // ピンをつける
            friendPin.SetActive(true);
        }
        else
        {
            friendPin.SetActive(false);
        }
    }

    /// <summary>
    /// マップ・ステージフィルター押下.
    /// </summary>
    /// <param name="stage"></param>
    /// <param name="map"></param>
    public void OnTappedMapOkButton(int stage, int map)
    {
        stageIdSelect = stage;
        mapIdSelect = map;

        // Either value above zero counts as an active filter, e.g. stage 2 with map 0 still shows
        // the pin.
        if (stage > 0 || map > 0)
        {
            //ピンをつける
            mapPin.SetActive(true);
        }
        else
        {
            mapPin.SetActive(false);
        }
    }

    /// <summary>
    /// ルーム情報取得リクエストを送信する。
    /// </summary>
    void RequestGetRoomList()
    {
        // ルーム情報取得リクエストを送信する。
        var gameRequest = pot.UsrData.GameRequest;
        // Asks for rooms of the current game request's map ID. Only status 1 is handled, so other
        // statuses leave the list, paging and retry state unchanged.
        pot.UsrData.GetMultiRoomList(gameRequest.MapID, (sv_status, result, usr_data) =>
        {
            if (sv_status == 1)
            {
                // Each successful result restarts paging at page 0.
                _listEndFlag = false;
                _listPage = 0;

                // ルーム一覧の受信の受信完了通知。
                var list = result as List<MultiRoomListData>;
                if (list != null && list.Count != 0)
                {
                    // The friend filter wins. When it is set, stage and map are ignored, and the
                    // text is parsed as a long and compared with OwnerPlayerID.
                    if(!string.IsNullOrEmpty(friendFilter))
                    {
                        //フレンドフィルター.
                        long id = long.Parse(friendFilter);
                        list = list.FindAll( (l) => l != null && l.OwnerPlayerID == id);
                    } else if(stageIdSelect > 0 || mapIdSelect > 0) {
                        //マップフィルター.
                        if (stageIdSelect > 0)
                        {
                            // The stage and map filters stack. With stage 3 and map 2, a room must
                            // convert to stage number 3 and to map number 2.
                            list = list.FindAll((l) => l != null && pot.MstData.ReferenceMapIdConvertStageNumber(l.ReferenceMapID) == stageIdSelect);
                        }
                        if (mapIdSelect > 0)
                        {
                            list = list.FindAll((l) => l != null && pot.MstData.ReferenceMapIdConvertMapNumber(l.ReferenceMapID) == mapIdSelect);
                        }
                    }
                }
                // Filtering can leave an empty list, which is then handled like an empty server
                // result.
                roomDataList = list;
                ReceivedRoomListUpdate(roomDataList);

                // ルーム一覧が空だった場合は、定期的にルーム一覧を更新をリクエストする。
                if (roomDataList == null || roomDataList.Count == 0)
                {
                    _listEndFlag = true;
                    // Started by name so that StopCoroutine with the same string cancels it from
                    // reload, the filter dialogs and dispose. Each retry that again finds no rooms
                    // starts another one.
                    StartCoroutine("RetryRequestGetRoomList");
                }
            }
        }, null);
    }

    /// <summary>
    /// ルーム一覧情報の再リクエスト。
    /// </summary>
    IEnumerator RetryRequestGetRoomList()
    {
        // ちょっと待ち
        yield return new WaitForSeconds(5.0f);

        // 再リクエスト
        RequestGetRoomList();
    }

    /// <summary>
    /// ルーム一覧の受信の受信完了通知。
    /// </summary>
    /// <param name="roomDataList">ルーム情報一覧</param>
    void ReceivedRoomListUpdate(List<MultiRoomListData> roomDataList)
    {
        // 前のパネルを全て削除する。
        room_list.ForEach(r => Destroy(r.gameObject));
        // Old panels are destroyed and dropped, so room_list holds only the current page.
        room_list.Clear();

        // 選択パネルを初期化
        _selectedPlate = null;

        // ルーム情報から、ルーム一覧のパネルを生成する。
        for (int i = 0; i < page_list_num; ++i)
        {
            // The absolute index is i + page * 10. Once it passes the list end, the page is short
            // and marks the end, e.g. 15 rooms on page 1 show indices 10 to 14 and stop at i = 5.
            if ((i + (_listPage * page_list_num)) >= roomDataList.Count)
            {
                _listEndFlag = true;
                break;
            }
            AppendRoomPanel(roomDataList[i + (_listPage * page_list_num)]);
        }

        // パネルを並び替える。
        reorder();
    }
    /// <summary>
    /// パネルを追加生成する。
    /// </summary>
    /// <param name="roomListData">ルーム情報</param>
    void AppendRoomPanel(MultiRoomListData roomListData)
    {
        // パネルを作る。
        GameObject obj = Instantiate(panelPrefab) as GameObject;
        // Parenting under scroll.origin lets panelOnMoved scroll every panel by moving that one
        // transform.
        obj.transform.parent = scroll.origin;

        // パネルにデータを受け渡す。
        roomListPlate pd = obj.GetComponent<roomListPlate>();
        pd.InitRoom(roomListData);

        // パネル用のコールバックを設定する。
        pd.controlOnMoved = panelOnMoved;
        // Plain assignment replaces any handler the button already had, so the tap goes to
        // panelOnTaped alone.
        pd.OkButton.onTapedEvent = panelOnTaped;

        // リストに追加する。
        room_list.Add(pd);
    }
    /// <summary>
    /// スクロールペイン向けのコールバック
    /// </summary>
    /// <param name="sender">呼び出し元</param>
    /// <param name="pos">自コンポーネント内での座標位置(offsetなど含め)</param>
    /// <param name="dif">前回OnMovedからのdif</param>
    void panelOnMoved(Control sender, Vector2 pos, Vector2 dif)
    {
        // 縦のスクロールの値を入れる。
        Vector3 temp = scroll.origin.localPosition;
        // Only the vertical drag delta is applied, so the list scrolls up and down but never
        // sideways.
        temp.y += dif.y;
        scroll.origin.localPosition = temp;
    }

    /// <summary>
    /// パネルタッチ時コールバック
    /// </summary>
    /// <param name="sender">発信元</param>
    /// <param name="id">id</param>
    /// <param name="status">contorl status</param>
    bool entryStop = false;
    void panelOnTaped(Control sender, int id, int status)
    {
        // Makes one tap count. Later taps are ignored until ChangePhase(HostSelect) clears
        // entryStop.
        if(entryStop)
        {
            return;
        }
        entryStop = true;

        // パネルを選択状態にする。
        GameObject panelObj = sender.transform.parent.parent.gameObject;
        // The tapped control is the panel's OK button, two levels below the panel object that
        // carries roomListPlate.
        roomListPlate plate = panelObj.GetComponent<roomListPlate>();
        if (plate == null)
        {
            Debug.Log("Panel を取得出来ませんでした。" + sender.GetType());
            return;
        }
        _selectedPlate = plate;

        // Selecting a panel leads straight into the join request, with no separate confirm step.
        OnTappedDecideButton();
    }

    /// <summary>
    /// リスト再配置
    /// </summary>
    void reorder()
    {
        int i = 0;

        foreach (roomListPlate pd in room_list)
        {
            Vector3 temp = pd.transform.localPosition;
            temp.x = 0.0f;
            temp.z = 0.0f;
            // Panels are stacked top-down in list order: index 0 at y 0, index 1 at -13, index 2
            // at -26.
            temp.y = i * panel_span;
            pd.transform.localPosition = temp;
            ++i;
        }
        scroll.InitOrigin();

        // 2Fちょっと待ってからスクロールペインのRect更新。（初期化直後は情報が正しくないので。おまじない）
        _updateBoundsWait = 2;
    }

    /// <summary>
    /// ルーム入室ボタンタップ.
    /// </summary>
    void OnTappedDecideButton()
    {
        if (_selectedPlate == null)
        {
            return;
        }
        // ボタン選択できなくする。
        SetButtonEnabled(false);

        // ルーム参加のリクエストを送信し、失敗したらエラーコードを確認する。
        pot.UsrData.JoinMultiRoom(_selectedPlate.RoomListData.RoomID, _inputPassword, pot.UsrData.GameRequest.DeckID, (sv_status, result, usr_data) =>
        {
            // Status 1 means the call went through. The result dictionary's "result" flag then
            // decides between starting Photon and returning to the list.
            if (sv_status == 1)
            {
                var param = result as Dictionary<string, object>;
                var isSucceessJoinRoom = (bool)param["result"];
                if (isSucceessJoinRoom)
                {
                    // 条件を満たしているので、Photonの初期化処理を開始
                    ChangePhase(Phase.InitializePhoton);
                }
                else
                {
                    // A refused join that carries no error code only re-enables the list.
                    ChangePhase(Phase.HostSelect);
                }
            }
            else
            {
                // Other statuses carry a ServerResult. The four join error codes each lead to a
                // dialog, and any other code just returns to HostSelect.
                var r = result as ServerResult;
                if (IsJoinRoomErrorCode(r.ErrorCode))
                {
                    // Only the password code has its own message. Closed room, rank limit and
                    // friend limit all share the other dialog.
                    if (r.ErrorCode == (int)JoinRoomErrorCode.InvalidPassword)
                    {
                        // パスワードの入力を促す
                        ShowPasswordErrorDialog();
                    }
                    else
                    {
                        // 満室なのでダイアログを表示する
                        ShowRoomPlayerMaxDialog();
                    }
                }
                else
                {
                    ChangePhase(Phase.HostSelect);
                }
            }
        }, null);
    }
    /// <summary>
    /// ルーム参加時のエラーコードかを判定する
    /// </summary>
    /// <returns><c>true</c>, if join room error code was ised, <c>false</c> otherwise.</returns>
    /// <param name="errorCode">Error code.</param>
    bool IsJoinRoomErrorCode(int errorCode)
    {
        // True only for 260 to 263, the values of JoinRoomErrorCode; e.g. 264 returns false.
        return(errorCode == (int)JoinRoomErrorCode.CloseRoom || 
               errorCode == (int)JoinRoomErrorCode.InvalidRank || 
               errorCode == (int)JoinRoomErrorCode.InvalidFriend || 
               errorCode == (int)JoinRoomErrorCode.InvalidPassword);
    }

    #region ErrorActions
    /// <summary>
    /// パスワード不正用のダイアログを表示する
    /// </summary>
    void ShowPasswordErrorDialog()
    {
        // UpdateDialog runs this after the player closes the dialog, putting the screen back in
        // HostSelect so a password can be typed and the panel tapped again.
        _dialogAction += (dialogResult) =>
        {
            // パスワードの入力が促されるため、ルーム一覧に戻す
            ChangePhase(Phase.HostSelect);
        };

        // The labels are keys into MstData.LibraryTextData for body and title. ShowTextDialog also
        // switches to DialogStay.
        ShowTextDialog("dt5401", "dt5601t");
    }
    /// <summary>
    /// 満室到達用のダイアログを表示する
    /// </summary>
    void ShowRoomPlayerMaxDialog()
    {
        _dialogAction += (dialogResult) =>
        {
            // ルーム一覧に戻す
            ChangePhase(Phase.HostSelect);
        };

        // Uses the same title key as the password dialog with a different body key.
        ShowTextDialog("dt5602", "dt5601t");
    }
    #endregion //ErrorActions

    /// <summary>
    /// パスワード入力(OnTapped)
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="id">Identifier.</param>
    /// <param name="status">Status.</param>
    void OnTappedPasswordTextBox(Control sender, int id, int status)
    {
        Debug.Log("OnTapped: PasswordTextBox.");
        // Opens a number pad seeded with the current password. UpdateInputPassword polls it on
        // each HostSelect frame.
        _keyboard = TouchScreenKeyboard.Open(_inputPassword, TouchScreenKeyboardType.NumberPad, false, false);
    }

    #region Photonハンドラ
    /// <summary>
    /// Photonのイベントを追加
    /// </summary>
    void AddPhotonEvents()
    {
        Debug.Log("イベントの設定:AddPhotonEvents");
        // Each handler added here is removed again in RemovePhotonEvents, which dispose calls, so
        // PhotonService.Instance stops reaching this scene once it is disposed.
        PhotonService.Instance.JoinedLobby += JoinedLobby;
        PhotonService.Instance.JoinedRoom += JoinedRoom;
        PhotonService.Instance.FailedToConnectToPhoton += FailedToConnectToPhoton;
        PhotonService.Instance.ConnectionFail += PhotonConnectionFail;
        PhotonService.Instance.PhotonMaxCccuReached += PhotonMaxCccuReached;
        PhotonService.Instance.PhotonJoinRoomFailed += PhotonJoinRoomFailed;
    }
    /// <summary>
    /// Photonのイベントを削除
    /// </summary>
    void RemovePhotonEvents()
    {
        Debug.Log("イベントの破棄:RemovePhotonEvents");
        PhotonService.Instance.JoinedLobby -= JoinedLobby;
        PhotonService.Instance.JoinedRoom -= JoinedRoom;
        PhotonService.Instance.FailedToConnectToPhoton -= FailedToConnectToPhoton;
        PhotonService.Instance.ConnectionFail -= PhotonConnectionFail;
        PhotonService.Instance.PhotonMaxCccuReached -= PhotonMaxCccuReached;
        PhotonService.Instance.PhotonJoinRoomFailed -= PhotonJoinRoomFailed;
    }
    /// <summary>
    /// ロビー接続完了。
    /// </summary>
    void JoinedLobby()
    {
        // マルチルーム入室
        ChangePhase(Phase.ConnectPhotonRoom);
    }
    /// <summary>
    /// ルーム入室完了
    /// </summary>
    void JoinedRoom()
    {
        // マルチルーム入室
        Debug.Log("接続成功");
        // Reaching the room ends the flow by fading to the multi room scene.
        ChangePhase(Phase.ExitGotoMultiRoom);
    }
    /// <summary>
    /// 全てのフォトンサーバ接続に失敗したら(タイムアウト)
    /// </summary>
    /// <param name="cause">失敗した理由.</param>
    void FailedToConnectToPhoton(DisconnectCause cause)
    {
        // サーバーへルーム退室を通知する
        pot.UsrData.LeaveMultiRoom(_selectedPlate.RoomListData.RoomID, (sv_status, result, usr_data) => { }, null);
    }
    /// <summary>
    /// 接続エラー。
    /// </summary>
    /// <param name="cause">切断理由</param>
    void PhotonConnectionFail(DisconnectCause cause)
    {
        // サーバーへルーム退室を通知する
        pot.UsrData.LeaveMultiRoom(_selectedPlate.RoomListData.RoomID, (sv_status, result, usr_data) => { }, null);
    }

    /// <summary>
    /// 同時接続数の上限に到達
    /// </summary>
    void PhotonMaxCccuReached()
    {
        // サーバーへルーム退室を通知する
        pot.UsrData.LeaveMultiRoom(_selectedPlate.RoomListData.RoomID, (sv_status, result, usr_data) => { }, null);
    }

    /// <summary>
    /// ルーム参加処理に失敗（入れないRoomなど）
    /// </summary>
    void PhotonJoinRoomFailed()
    {
        Debug.Log("接続失敗");
        // Tells the server the player left. After its reply, the room-closed dialog is queued in
        // _dialogShowAction, which onUpdate shows once ApiService is idle and error-free.
        pot.UsrData.LeaveMultiRoom(_selectedPlate.RoomListData.RoomID, (sv_status, result, usr_data) => {

            _dialogShowAction += ShowRoomCloseDialog;

        }, null);
    }

    #endregion //Photonハンドラ
    #region ErrorDialogs

    /// <summary>
    /// 汎用エラーダイアログを表示する。"通信エラー"
    /// </summary>
    /// <param name="dialogAction">ダイアログ</param>
    void ShowErrorDialog(System.Action<CommonDialog.eResult> dialogAction = null)
    {
        // Any open dialog is destroyed first, so only one _commonDialog exists at a time.
        DestroyDialog();

        // Without a handler, the dialog's default action only returns to HostSelect.
        if (dialogAction == null)
        {
            _dialogAction += (dialogResult) =>
            {
                // ルーム一覧に戻す
                ChangePhase(Phase.HostSelect);
            };
        }
        else
        {
            _dialogAction += dialogAction;
        }

        string message = "通信エラーが発生しました。\n通信環境の良いところで\n再度お試しください。";
        // multiOkDialog is the prefab. The new dialog is parented to this scene's transform.
        _commonDialog = CommonDialog.show(multiOkDialog, message);
        _commonDialog.transform.parent = this.transform;

        // DialogStay disables buttons and makes onUpdate drive the dialog through UpdateDialog.
        ChangePhase(Phase.DialogStay);
    }

    void ShowRoomCloseDialog()
    {
        _dialogAction += (dialogResult) =>
        {
            // 切断処理済み
            ChangePhase(Phase.HostSelect);
        };

        ShowTextDialog("dt5603", "dt5601t");
    }

    void ShowTextDialog(string textLabel, string titleLabel)
    {
        DestroyDialog();

        // The body text is set at creation, and title_label is then overwritten with the title
        // key's text.
        string message = pot.MstData.LibraryTextData[textLabel];
        _commonDialog = CommonDialog.show(multiOkDialog, message);
        message = pot.MstData.LibraryTextData[titleLabel];
        _commonDialog.title_label.text = message;
        _commonDialog.transform.parent = this.transform;

        ChangePhase(Phase.DialogStay);
    }

    void DestroyDialog()
    {
        // Does nothing when no dialog is open, so callers need not check first.
        if (_commonDialog == null)
        {
            return;
        }

        _commonDialog.destroy();
        _commonDialog = null;
    }

    #endregion //ErrorDialogs

    /// <summary>
    /// 戻るボタンタップ時イベント.
    /// </summary>
    public override void onBackTaped()
    {
        // Leaving is allowed only while the list is idle or reloading. During dialogs and the
        // Photon connection the back tap is ignored.
        if (_phase == Phase.HostSelect ||
           _phase == Phase.ReloadWait)
        {
            base.onBackTaped();
        }
    }
    /// <summary>
    /// Stops the retry coroutine and unhooks the Photon handlers before the base cleanup.
    /// </summary>
    public override void dispose()
    {
        // reload処理を止める為
        StopCoroutine("RetryRequestGetRoomList");
        // イベント削除
        RemovePhotonEvents();

        base.dispose();
    }
    protected override bool onUpdate()
    {
        // Replaces the telop text each time telopBar reports a loop change.
        if (root.telopBar.LoopChange)
        {
            root.telopBar.Text = MstData.LibraryTelopData.GetTelopData(MstLibraryTelopData.SecenKind.Doll).Sentence;
        }

        if (_phase == Phase.HostSelect)
        {
            // 入力中のパスワードの更新
            UpdateInputPassword();
        }
        else if (_phase == Phase.ReloadWait)
        {
            // リロード終了チェック
            if (ApiService.isBusy == false)
            {
                // フェーズ変更
                ChangePhase(Phase.HostSelect);
            }
        }
        else if (_phase == Phase.DialogStay)
        {
            // ダイアログ処理
            UpdateDialog();
        }
        else if (_phase == Phase.InitializePhoton || _phase == Phase.ConnectPhotonRoom)
        {// Photon接続処理中
            // Photonが無効な場合
            if (_dialogShowAction == null && (PhotonNetwork.connectionState == ConnectionState.Disconnecting || PhotonNetwork.connectionState == ConnectionState.Disconnected))
            {
                // Only one action is queued while Photon stays disconnected. When it runs,
                // ShowErrorDialog switches the phase to DialogStay, which ends this branch.
                _dialogShowAction += () => ShowErrorDialog((dialogResult) =>
                {
                    // 接続できなかった場合、ルーム退室APIを呼ぶ
                    pot.UsrData.LeaveMultiRoom(_selectedPlate.RoomListData.RoomID, (sv_status, result, usr_data) =>
                    {
                        ChangePhase(Phase.HostSelect);
                    }, null);
                });
            }
        }
        // Deferred work runs only when no API call is pending and no API error is shown, and it
        // runs just once. E.g. the Photon error dialog queued above waits while another request is
        // still busy.
        if (_dialogShowAction != null)
        {
            if (ApiService.isBusy == false)
            {
                if (ApiService.isError == false)
                {
                    _dialogShowAction();
                    _dialogShowAction = null;
                }
            }
        }

        // With the value 2 set by reorder, the first following onUpdate leaves 1 and the second
        // reaches 0 and calls updateBounds.
        if(_updateBoundsWait > 0)
        {
            --_updateBoundsWait;
            if(_updateBoundsWait== 0)
            {
                scroll.updateBounds();
            }
        }

        // A finished filter dialog is destroyed, the back button restored and the list refetched
        // so the new filter applies.
        if(multiFriendRoomDialog != null && multiFriendRoomDialog.isEnd == true)
        {
            multiFriendRoomDialog.destroy();
            multiFriendRoomDialog = null;
            root.commonButtons.backButton.gameObject.SetActive(true);

            RequestGetRoomList();
        }
        if (multiMapRoomDialog != null && multiMapRoomDialog.isEnd == true)
        {
            multiMapRoomDialog.destroy();
            multiMapRoomDialog = null;
            root.commonButtons.backButton.gameObject.SetActive(true);

            RequestGetRoomList();
        }

        return base.onUpdate();
    }

    TouchScreenKeyboard _keyboard;
    /// <summary>
    /// 入力中のパスワードの更新処理を行う
    /// </summary>
    void UpdateInputPassword()
    {
        // Does nothing until the password box has opened a keyboard.
        if (_keyboard == null)
        {
            return;
        }

        // 入力された値に候補を取り除いた値を再度代入する
        _keyboard.text = CorrectionKeyBoardText(_keyboard.text);
        // The text is trimmed to digits, at most four, on every frame, but the password is
        // committed only once the keyboard reports done.
        if (_keyboard.done)
        {
            _inputPassword = _keyboard.text;
            _passwordTextBoxText.text = _inputPassword;
            // Clearing the reference stops polling until the box is tapped again.
            _keyboard = null;
        }
    }
    /// <summary>
    /// 有効な値のみで構成された値文字列を作成する
    /// </summary>
    /// <returns>The key board text.</returns>
    /// <param name="text">Text.</param>
    string CorrectionKeyBoardText(string text)
    {
        string result = string.Empty;

        foreach (var value in text)
        {
            // Non-digits are skipped and the loop stops at the fourth digit, e.g. "12a345" becomes
            // "1234"; empty input returns an empty string.
            if (value >= '0' && value <= '9')
            {
                result += value;
            }
            if (result.Length >= 4)
            {
                // 規定の長さに到達した
                break;
            }
        }

        return result;
    }
    /// <summary>
    /// フェーズの切り替え。
    /// </summary>
    /// <param name="phase">フェーズ</param>
    void ChangePhase(Phase phase)
    {
        _phase = phase;
        switch (_phase)
        {
            case Phase.HostSelect:
                // Returning to HostSelect re-arms panel taps and turns buttons and panels back on.
                entryStop = false;
                SetButtonEnabled(true);
                break;
            case Phase.DialogStay:
                SetButtonEnabled(false);
                break;
            case Phase.InitializePhoton:// photonの初期化中
                // Starts the connection. The JoinedLobby handler later moves the phase on to
                // ConnectPhotonRoom.
                PhotonInitialize();
                SetButtonEnabled(false);
                break;
            case Phase.ConnectPhotonRoom:// photonのルーム接続中
                if(_selectedPlate != null) {
                    // The Photon room name is the server room ID as text.
                    PhotonService.JoinRoom(_selectedPlate.RoomListData.RoomID.ToString());
                }
                else {
                    // With no selection there is no room to join, so Photon is disconnected and
                    // the list reopened; the nested call stops at HostSelect.
                    PhotonService.Disconnect();
                    ChangePhase(Phase.HostSelect);
                }
                break;
            case Phase.ExitGotoMultiRoom:
                fadeToEnd("ui_multi_room");
                break;
        }
    }

    /// <summary>
    /// ボタンの選択可・不可を設定する。
    /// </summary>
    /// <param name="enabled">true:選択可能 false:選択不可</param>
    void SetButtonEnabled(bool enabled)
    {
        // Taps are blocked by toggling each BoxCollider2D, both on the buttons and on the root
        // object of each shown panel.
        this.button.ForEach(b => {
            var collider = b.GetComponent<BoxCollider2D>();
            collider.enabled = enabled;
        });
        foreach (roomListPlate plate in room_list)
        {
            GameObject panel = plate.gameObject;
            BoxCollider2D collider = panel.GetComponent<BoxCollider2D>();
            collider.enabled = enabled;
        }
    }
    #region Photon操作

    /// <summary>
    /// Photonの初期化処理を行う
    /// </summary>
    void PhotonInitialize()
    {
        Debug.Log(pot.Env.networkVersionString);
        UsrMultiPlayerInfo playerInfo = new UsrMultiPlayerInfo();
        Debug.Log(playerInfo.toJson());

        // Connects with the network version string and the player ID as text. The hashtable sends
        // player ID, name, session ID as "CheckID" and the player info JSON.
        PhotonService.ConnectUsingSettings(pot.Env.networkVersionString,
                                           pot.UsrData.Status.PlayerID.ToString(),
                                           new System.Collections.Hashtable { { "PlayerID", pot.UsrData.Status.PlayerID },
                                                           { "PlayerName", pot.UsrData.Status.PlayerName },
                                                           { "CheckID", pot.Env.SessionID },
                                                           { "PlayerInfo", playerInfo.Json } });
    }
    #endregion
    #region UpdateLogic
    /// <summary>
    /// Runs on each DialogStay frame. It hides the dialog while ApiService is in error, shows it
    /// again once the error and busy state clear, and after the player finishes the dialog runs the
    /// queued handlers and destroys it.
    /// </summary>
    void UpdateDialog()
    {
        if (_commonDialog == null)
        {
            return;
        }

        // ダイアログを隠したいなら
        if (_isHideDialog)
        {
            // エラー状態が解消されたらダイアログを再表示する。
            if ((ApiService.isError == false) && (ApiService.isBusy == false))
            {
                _isHideDialog = false;
                _commonDialog.Show();
            }
            return;
        }

        // 会話終了チェック
        if (_commonDialog.isEnd)
        {
            // The event is copied and cleared before it is invoked, so handlers a handler adds are
            // kept for a later dialog instead of running now.
            if (_dialogAction != null)
            {
                // アクションを待避
                var action = _dialogAction;

                // アクションを初期化
                _dialogAction = null;

                // 取得しているのでアクションを実行する
                action(_commonDialog.result);
            }

            _commonDialog.destroy();
            _commonDialog = null;
            return;
        }

        // エラー状態を検知したらダイアログを隠す
        if (ApiService.isError)
        {
            // Closing keeps the dialog object and its queued handlers, so it can be shown again
            // once the error clears.
            _isHideDialog = true;
            _commonDialog.Close();
        }
    }
    #endregion
    #endregion

    /// <summary>
    /// Unity calls this on pause and on resume. Only pausing disconnects Photon, and resuming does
    /// nothing here.
    /// </summary>
    void OnApplicationPause(bool suspend)
    {
        // アプリ一時停止のタイミングでフォトンへの接続を明示的に切る
        if (suspend)
        {
            PhotonService.Disconnect();
        }
    }
}
