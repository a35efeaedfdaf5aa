/*
 * Runs a friend-search screen as a per-frame state machine: onUpdate dispatches on search_pahse,
 * and API callbacks overwrite that phase when they return. An ID-entry dialog is shown first. A
 * finished search is checked against the player-max test and the player's own ID before
 * friendSearch is called. A successful lookup loads the found unit's card, then SearchWait shows
 * either a result dialog chosen by friend status or the request dialog, whose confirmation calls
 * friendRequest. Each result dialog, once closed, leads back to a new entry dialog that carries
 * the last search_id.
 */
using UnityEngine;

public class ui_friends_search : ui_template
{
	[SerializeField] private GameObject friendSearchPrefab;
	[SerializeField] private GameObject friendResultPrefab;
	[SerializeField] private GameObject networkPrefab;
	[SerializeField] private GameObject friendPrefab;

	/// <summary>
	/// Read once per frame by onUpdate. Set directly by the phase handlers and by the friendSearch
	/// and friendRequest callbacks.
	/// </summary>
	private SearchPhase search_pahse = SearchPhase.init;
	private FriendSearchDialog friendSearchDialog;
	private CommonDialog networkDialog;
	private FriendRequestDialog friendDialog;
	private FriendResultDialog friendResultDialog;
	/// <summary>
	/// Filled by the friendSearch success callback. SearchWait reads its FriendStatus, and the
	/// request step reads its PlayerID.
	/// </summary>
	private pot.UsrFriendStatus friendData;
	/// <summary>
	/// Flipped by the friendList callback. onRequesting returns it, so the request stage of the
	/// lifecycle holds until the list arrives.
	/// </summary>
	private bool friendList_ready = false;

	/// <summary>
	/// Starts at -1, before any search. It is copied into every new search dialog so the input
	/// shows the previously searched ID.
	/// </summary>
	private long search_id = -1;
	private float dery = 3.0f;			// 何秒でアニメーション終了
	/// <summary>
	/// Only DialogDelete uses this. It adds Time.deltaTime each call, and once the total passes
	/// dery (3 s) it sets the network dialog to close_out and goes back to 0.
	/// </summary>
	private float timer;

	//---追加---
	public	delegate	void	SearchEvent( int id );

	/// <summary>
	/// The six result phases, noFriend through friendMax, all share FriendResultDialogShow. wait
	/// idles while an API callback is pending.
	/// </summary>
	public enum SearchPhase
	{
		init,
		main,
		loading,
		wait,
		friendShow,
		noFriend,
		friendAlready,
		selfId,
		friendRequest,
		palyerMax,
		requesting,
		friendMax,
	}

	/// <summary>
	/// The search dialog is made a child of this screen so it lives and dies with it. On first
	/// entry it receives -1 as its SearchID.
	/// </summary>
	protected override bool onInit()
	{
		root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData( pot.MstLibraryTelopData.SecenKind.Friend ).Sentence;
		SceneBase.BGM( "09_Select" );

		commonButtons.show( commonButtons.eState.user );

		// 受付側
		friendSearchDialog = FriendSearchDialog.show( friendSearchPrefab, pot.UsrData.Status.PlayerID );
		friendSearchDialog.player_text.text = pot.MstData.LibraryTextData[ "dt3201t" ];
		friendSearchDialog.friend_text.text = pot.MstData.LibraryTextData[ "dt3201" ];
		friendSearchDialog.transform.parent = transform;

		//	受け渡し
		friendSearchDialog.SearchID = search_id;

		return base.onInit();
	}

	protected override bool onUpdate()
	{
		if ( root.telopBar.LoopChange ) {
			root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData( pot.MstLibraryTelopData.SecenKind.Friend ).Sentence;
		}

		// init moves to main on the first frame, so SearchMain starts polling one frame after
		// onInit.
		switch ( search_pahse ) {
			case SearchPhase.init:					// 初期化
				search_pahse = SearchPhase.main;
				break;
			
			case SearchPhase.main:
				SearchMain();				
				break;

			case SearchPhase.wait:
				break;

			case SearchPhase.loading:
				// The card load was started in the friendSearch callback. Once
				// RuntimeData.isLoading reports false, SearchWait picks what to show.
				if ( !RuntimeData.isLoading ) {
					SearchWait();
					DialogDelete();
				}
				break;

			case SearchPhase.friendShow:
				SearchFriendShow();
				break;

			case SearchPhase.noFriend:
			case SearchPhase.friendAlready:
			case SearchPhase.selfId:
			case SearchPhase.friendRequest:
			case SearchPhase.friendMax:
			case SearchPhase.palyerMax:
				FriendResultDialogShow();
				break;
		}
		return base.onUpdate();
	}
        
	/// <---onLoad--->
	/// データのロード処理
	protected override bool onLoad()
	{
		StartCoroutine(RuntimeData.loadResource());
		return	true;
	}
	
	/// <---onLoading--->
	/// データロード中
	protected override bool onLoading()
	{
		return	!(RuntimeData.isLoading);
	}

	protected override bool onRequest()
	{
		// The callback ignores its status and data and only marks the list as ready.
		pot.UsrData.friendList(
			( status, result, usr_data ) => { friendList_ready = true; },
			null
		);
		return base.onRequest();
	}

	protected override bool onRequesting()
	{
		return	friendList_ready;
	}

	public void SearchFriend( int id )
	{
	}

	//---通常時---
	void SearchMain()
	{
		// Runs each frame in main. It does nothing until the entry dialog reports isEnd.
		if ( friendSearchDialog == null )
			return;

		if ( !friendSearchDialog.isEnd )
			return;
	
		FriendSearchDialog.eResult result = friendSearchDialog.result;

		switch ( result ) {
		case FriendSearchDialog.eResult.search:
			search_id = friendSearchDialog.SearchID;	//	思惑の場所を分からなくしておく
			//---最大フレンド数チェック (仕様未確定)
			if ( FriendPlayerMaxCheck( friendResultPrefab, out friendResultDialog ) ) {
				search_pahse = SearchPhase.palyerMax;
				break;
			}

			//---自分のユーザIDが検索されたとき(仕様未確定)
			if ( friendSearchDialog.SearchID == pot.UsrData.Status.PlayerID ) {
				friendResultDialog = FriendResultDialog.show( friendResultPrefab, FriendResultDialog.TextKind.SelfId );
				friendResultDialog.transform.parent = transform;

				friendResultDialog.title_label.text = pot.MstData.LibraryTextData[ "dt3301t" ];
				friendResultDialog.text_label.text = pot.MstData.LibraryTextData[ "dt3304" ];
				search_pahse = SearchPhase.selfId;

				break;
			}

			//---API開始--->
			pot.UsrData.friendSearch( friendSearchDialog.SearchID, ( status, result, usr_data ) => {
				// Only status 1 counts as found. Every other status falls through to the not-found
				// dialog and the noFriend phase.
				if ( status == 1 ) {
					friendData = ( result as pot.UsrFriendStatus );

					//---ロード開始--->
					RuntimeData.requestLoadCard(friendData.Unit.MstUnitData);
					StartCoroutine(RuntimeData.loadResource());

					search_pahse = SearchPhase.loading;
					return;
				}
				//---失敗
				friendResultDialog = FriendResultDialog.show( friendResultPrefab, FriendResultDialog.TextKind.SearchNoFind );
				friendResultDialog.transform.parent = transform;

				friendResultDialog.title_label.text = pot.MstData.LibraryTextData[ "dt3301t" ];
				friendResultDialog.text_label.text = pot.MstData.LibraryTextData[ "dt3301" ];
				search_pahse = SearchPhase.noFriend;	//---見つからない。
			} );

			// Set right after issuing the call so onUpdate idles until the callback moves the
			// phase to loading or noFriend.
			search_pahse = SearchPhase.wait;	//---会話待機
			break;

		case FriendSearchDialog.eResult.cansel:
			break;
		}

		// The entry dialog is destroyed whatever the result. A new one is created whenever the
		// flow returns to main.
		Destroy( friendSearchDialog.gameObject );
		friendSearchDialog = null;
	}
	//---待機時---
	void SearchWait()
	{
		//---受傷フレンド中
		if ( friendData.FriendStatus == pot.FriendStatus.friend ) {
			friendResultDialog = FriendResultDialog.show( friendResultPrefab, FriendResultDialog.TextKind.FriendAlready );
			friendResultDialog.transform.parent = transform;

			friendResultDialog.title_label.text = pot.MstData.LibraryTextData[ "dt3301t" ];
			friendResultDialog.text_label.text	= pot.MstData.LibraryTextData[ "dt3303" ];
			search_pahse = SearchPhase.friendAlready;	//---すでにフレンド。
			return;

		} else
		//---すでに申請あるなら→申請済み
		if ( friendData.FriendStatus == pot.FriendStatus.request ) {
			friendResultDialog = FriendResultDialog.show( friendResultPrefab, FriendResultDialog.TextKind.FriendRequest );
			friendResultDialog.transform.parent = transform;

			friendResultDialog.title_label.text = pot.MstData.LibraryTextData[ "dt3301t" ];
			friendResultDialog.text_label.text	= pot.MstData.LibraryTextData[ "dt3305" ];
			search_pahse = SearchPhase.friendRequest;	//---申請中。
			return;

		}
		
		//---でるの見つけたあああ
		if ( networkDialog == null ) {
			//詳細ダイアログ
			friendDialog = FriendRequestDialog.show( friendPrefab, friendData, false );
			friendDialog.transform.parent = transform;
			friendDialog.text_label.text = pot.MstData.LibraryTextData[ "dt4401" ];

			Vector3 vec= new Vector3(0f,-1.3f,-15);
			friendDialog.transform.localPosition = vec;
		}

		search_pahse = SearchPhase.friendShow;
	}

	//---発見時---
	void SearchFriendShow()
	{
		// Polls the request dialog each frame until it has ended.
		if ( friendDialog == null )
			return;

		if ( !friendDialog.isEnd )
			return;
	
		switch ( friendDialog.result ) {
			case CommonDialog.eResult.ok:

				// 送る

				pot.UsrData.friendRequest( friendData.PlayerID, 1, ( status, result, usr_data ) => {
					if ( status == 1 ) {
						//---成功の場合

						// 戻る

						friendSearchDialog = FriendSearchDialog.show( friendSearchPrefab, pot.UsrData.Status.PlayerID );
						friendSearchDialog.transform.parent = transform;
						friendSearchDialog.player_text.text = pot.MstData.LibraryTextData[ "dt3201t" ];
						friendSearchDialog.friend_text.text = pot.MstData.LibraryTextData[ "dt3201" ];

						//	受け渡し
						friendSearchDialog.SearchID = this.search_id;

						search_pahse = SearchPhase.main;
						return;

					}
					//---失敗(個数が100%申請を出した場合だがここに何の前触れもなくいきます)
					friendResultDialog = FriendResultDialog.show( friendResultPrefab, FriendResultDialog.TextKind.SearchNoFind );
					friendResultDialog.transform.parent = transform;

					friendResultDialog.title_label.text = pot.MstData.LibraryTextData[ "dt3001t" ];
					friendResultDialog.text_label.text = pot.MstData.LibraryTextData[ "dt3302" ];
					search_pahse = SearchPhase.friendMax;	//---最大値に

				} );
				// The request dialog is destroyed below at once, so the screen stays in wait until
				// the callback switches the phase.
				search_pahse = SearchPhase.wait;
				break;

			case CommonDialog.eResult.cansel:
				// 戻る
				friendSearchDialog = FriendSearchDialog.show( friendSearchPrefab, pot.UsrData.Status.PlayerID );
				friendSearchDialog.transform.parent = transform;
				friendSearchDialog.player_text.text = pot.MstData.LibraryTextData[ "dt3201t" ];
				friendSearchDialog.friend_text.text = pot.MstData.LibraryTextData[ "dt3201" ];

				//	受け渡し
				friendSearchDialog.SearchID = this.search_id;

				search_pahse = SearchPhase.main;
				break;
		}


		Destroy( friendDialog.gameObject );
		friendDialog = null;
	}

	//---リザルトダイアログ（その後の処理まとめ処理）

	void FriendResultDialogShow()
	{
		// Handles every result phase the same way: when the dialog ends, it opens a new entry
		// dialog, returns to main and destroys the result dialog.
		if ( friendResultDialog == null )
			return;

		if ( !friendResultDialog.isEnd )
			return;

		CommonDialog.eResult result = friendResultDialog.result;		//使用されていません(次へ特定の処理追加用)

		//---全部（入力ダイアログ）戻る

		//---最後　フレンドIDの入力ダイアログ生成　（return無し → 上から下のため必ずここにくる様になっているため注意）

		friendSearchDialog = FriendSearchDialog.show( friendSearchPrefab, pot.UsrData.Status.PlayerID );		//--最初に初期化してる
		friendSearchDialog.transform.parent = transform;
		friendSearchDialog.player_text.text = pot.MstData.LibraryTextData[ "dt3201t" ];
		friendSearchDialog.friend_text.text = pot.MstData.LibraryTextData[ "dt3201" ];
		
		//	必要なのか分からんけど…
		friendSearchDialog.SearchID = this.search_id;
		
		search_pahse = SearchPhase.main;			// 戻るように切り替え



		friendResultDialog.destroy();
		friendResultDialog = null;
	}
	//---以下処理（特定の）未使用？
	void DialogDelete()
	{
		// Returns at once while networkDialog is null. Otherwise it destroys the dialog once it
		// has ended and advances the close timer.
		if ( networkDialog != null ) {
			if ( networkDialog.isEnd == true ) {
				Destroy( networkDialog.gameObject );
				networkDialog = null;
			}
		} else {
			return;
		}

		if ( timer > dery ) {
			networkDialog.AnimeState = CommonDialog.eStatus.close_out;
			timer = 0.0f;
		} else {
			timer += Time.deltaTime;
		}

	}

}
