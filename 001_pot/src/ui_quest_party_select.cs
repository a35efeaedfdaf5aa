/*
 * Runs a screen where the player picks one of several deck panels, sees a friend unit and starts
 * the game request. Once the quest bundle and the card resources for every deck unit have loaded,
 * the panels sit on a horizontal strip under page_base. Dragging moves the strip directly; after
 * release, NormalUpdate eases it toward a whole page each frame. When it settles, PageChange wraps
 * the page index and writes it back to the user's DeckID, and UpdateDeckPosition rotates the
 * panels and recentres the strip. Starting goes through _phase, which the request callback sets
 * for onUpdate to act on, while two scripted tutorials take over input and hold the start until
 * sub-step 6.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ui_quest_party_select : ui_template
{
    //============================================================
    //  妖精さんコード
    //============================================================

    #region 妖精さんコード
    private const float PAGE_W = 85.6f;     // +  間隔でカードの幅

    [SerializeField]
    private Transform page_base;

    [SerializeField]
    private doll_party_0[] dollParty = null;

    
    [SerializeField]
    private pages pages = null;

    /// <summary>
    /// Given to every deck panel as ViewFriend outside the tutorial; shows or hides show_parent.
    /// </summary>
    public void party_onCardTaped(bool flag)
    {
        if (show_parent != null)
        {
            show_parent.SetActive(flag);
        }
    }

    /// <summary>
    /// Registered on each panel's onPagesShow; hides or shows the indicator together with both
    /// arrows. pages must be assigned here, while the arrows are optional.
    /// </summary>
    public void party_onPagesShow(bool flag)
    {
        pages.gameObject.SetActive(flag);
        if (leftArrow != null)
        {
            leftArrow.gameObject.SetActive(flag);
        }
        if (rightArrow != null)
        {
            rightArrow.gameObject.SetActive(flag);
        }
    }

    [SerializeField]
    GameObject cardSelectDialogPrefab = null;

    [SerializeField]
    GameObject sortDialogPrefab = null;

    private SortDialog sortDialog = null;

    public override void dispose()
    {
        // The dialog's result is copied into commonButtons.SortMode before it is destroyed, so the
        // chosen order outlives this screen; clearing the field makes a second dispose skip this.
        if (sortDialog != null)
        {
            if (ui_root.instance != null)
            {
                ui_root.instance.commonButtons.SortMode = sortDialog.result;
            }
            sortDialog.destroy();
            sortDialog = null;
        }

        base.dispose();
    }

    public override void onBackTaped()
    {
        // FriendID を戻して、フレンド一覧に戻る
        ui_quest_friend_select.SetFriendId(pot.UsrData.GameRequest.FriendID);
        base.onBackTaped();
    }

    [SerializeField]
    private Control questStartButton = null;

    [SerializeField]
    private Control itemButton = null;

    [SerializeField]
    private card_0 cardFriend = null;

    [SerializeField]
    private GameObject show_parent = null;

    [SerializeField]
    private TextButton leftArrow = null;

    [SerializeField]
    private TextButton rightArrow = null;

    [SerializeField]
    private BoxCollider2D crtlArrow = null;

    [SerializeField]
    private GameObject DifficultyObject = null;

    [SerializeField]
    private SpriteRenderer Difficulty = null;

    [SerializeField]
    private List<Sprite> DifficultySprite = null;

    [SerializeField]
    private SpriteRenderer who = null;

    [SerializeField]
    private List<Sprite> whoSprite = null;

    [SerializeField]
    private GameObject textDialogPrefab = null;
    /// <summary>
    /// Error dialog for a failed request; null means none is shown, which onUpdate uses to create
    /// it once and then wait for isEnd.
    /// </summary>
    private CommonDialog text_dialog = null;

    protected override bool onLoad()
    {
        // Queues the quest bundle and the card of every unit in the deck box, then starts one
        // loading coroutine; onLoading reports completion by polling RuntimeData.isLoading.
        List<pot.UsrUnitData> deck = pot.UsrData.GetUnitBox(pot.UsrData.eUnitBoxType.Deck);

        RuntimeData.requestLoadBundle("quest", null);
        foreach (pot.UsrUnitData unit in deck)
        {
            RuntimeData.requestLoadCard(unit.MstUnitData, null);
        }

        StartCoroutine(RuntimeData.loadResource());

        return true;
    }

    protected override bool onLoading()
    {
        return RuntimeData.isLoading == false;
    }

    [SerializeField]
    private GameObject rateObject = null;

    [SerializeField]
    private GameObject fingerObject = null;

    /// <summary>
    /// Last page written through PageChange, mirrored to DeckID as page + 1.
    /// </summary>
    private int selected_page;

    protected override bool onInit()
    {
        root.BGM("62_Stage_Select");
        root.enableAll();

        headerBar.onInit();
        commonButtons.show(commonButtons.eState.quest_kakunin);
        
        root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.Quest).Sentence;

        if (ui_root.instance != null)
        {
            // ソートイベントを無効化
            ui_root.instance.commonButtons.onSortEvent = null;
        }

        // before stays 0 for every game type, so panel i is initialised with index i.
        int before = 0;

        if (pages != null)
        {
            // One indicator page per panel, starting at 0 until the saved deck is restored below.
            pages.init(dollParty.Length);
            pages.page = 0;
        }


        switch (pot.UsrData.GameRequest.GameType)
        {
            case pot.UsrGameRequest.eGameType.eQuest:
            case pot.UsrGameRequest.eGameType.eEvent:
                before = 0;
                break;
        }


        for ( int i = 0; i < dollParty.Length; ++i  ) {

            doll_party_0 ui = dollParty[ i ];
            ui.init( i + before, true, null );

            // Drag and view callbacks are wired only outside the tutorial, so tutorial panels
            // raise none of these events to this screen.
            if (pot.UsrData.LocalSettings.isTutorial == false)
            {
                ui.ViewFriend = this.party_onCardTaped;
                ui.onPagesShow += this.party_onPagesShow;
                ui.controlOnPressed += this.deck_onPressed;
                ui.controlOnReleased += this.deck_onReleased;
                ui.controlOnMoved += this.deck_onMoved;
            }
        }

     
     

        if (pages != null)
        {
            // DeckID is 1-based, so deck 1 maps to page 0.
            pages.page = pot.UsrData.Status.DeckID - 1;
            if (dollParty != null && dollParty[0] != null)
            {
                // The first panel's authored x and y become the offset that UpdateDeckPosition
                // adds to every slot position.
                startPartyPos += new Vector3(dollParty[0].gameObject.transform.localPosition.x, dollParty[0].gameObject.transform.localPosition.y, 0);
            }
            // UpdateDeckPosition does nothing when asked for now_page, so the layout is forced by
            // stepping to neighbouring pages and back; for page 0 the calls lay out 0, then -1,
            // then 1, then 0, leaving the panels and page_base arranged for the saved page.
            UpdateDeckPosition(pages.page);
            now_page = pages.page;
            UpdateDeckPosition(pages.page - 1);
            UpdateDeckPosition(pages.page + 1);
            UpdateDeckPosition(pages.page);
        }

        if (questStartButton != null)
        {
            // Each listed game type subscribes the same start handler; any other type leaves the
            // button without one.
            switch (pot.UsrData.GameRequest.GameType)
            {
                case pot.UsrGameRequest.eGameType.eQuest:
                case pot.UsrGameRequest.eGameType.eEvent:
                case pot.UsrGameRequest.eGameType.eMulti:
                    questStartButton.onTapedEvent += this.questStart_onTaped;
                    break;

                case pot.UsrGameRequest.eGameType.eTutorial:
                    questStartButton.onTapedEvent += this.questStart_onTaped;
                    break;
            }
        }
        
        // The item button works only outside the tutorial.
        if ( itemButton != null && root.checkIsTutorial == false )
        {
            itemButton.onTapedEvent += this.item_onTaped;
        }
        // The difficulty badge is hidden on every path through this method.
        DifficultyObject.SetActive(false);

        // フレンド状態
        if (pot.UsrData.LocalSettings.isTutorial == false && who != null)
        {
            // FriendStatus.friend uses whoSprite[0]; every other status, including unlisted ones,
            // uses whoSprite[1].
            switch(pot.UsrData.FriendCanditate[pot.UsrData.GameRequest.FriendID].FriendStatus)
            {
                case pot.FriendStatus._none_:
                case pot.FriendStatus.request:
                case pot.FriendStatus.reject:
                    // 固定されていない
                    who.sprite = whoSprite[1];
                    break;

                case pot.FriendStatus.friend:
                    // 固定されている
                    who.sprite = whoSprite[0];
                    break;

                default :
                    // 固定されていない
                    who.sprite = whoSprite[1];
                    break;
            }
        }

        if (ui_root.instance.checkIsTutorial)
        {
            // Until checkTutorial_quest_2 is set, the tutorial locks the screen down: input off,
            // title only, back button hidden. Assigning step1 to TutorialStep1 or TutorialStep4
            // opens the matching overlay through the property setter.
            if (!ui_root.instance.checkTutorial_quest_2)
            {
                root.disableAll();
                commonButtons.showTitleOnly(commonButtons.eState.quest_kakunin);
                root.commonButtons.GetComponent<commonButtons>().backButton.gameObject.SetActive(false);
                DifficultyObject.SetActive(false);

                if (pot.UsrData.LocalSettings.TutorialStep == 1)    // チュートリアル4-1
                {
                    TutorialStep1 = Tutorial1Phase.step1;
                }
                else if (pot.UsrData.LocalSettings.TutorialStep == 4)    // チュートリアル5-1
                {
                    TutorialStep4 = Tutorial4Phase.step1;
                }
            }
        }

        // Skipped only during tutorial step 1. A FriendID of 0 means no friend was picked, so the
        // friend card is not filled.
        if (pot.UsrData.LocalSettings.isTutorial == false || pot.UsrData.LocalSettings.TutorialStep != 1)
        {
            if (pot.UsrData.GameRequest.FriendID != 0)
            {
                pot.UsrFriendStatus friendCanditate = pot.UsrData.FriendCanditate[pot.UsrData.GameRequest.FriendID];
                // Tutorial step 4 substitutes a fixed unit built from master unit 26000200, with
                // 20 passed to both constructors, and every panel receives it as its friend unit.
                if (pot.UsrData.LocalSettings.isTutorial &&
                    pot.UsrData.LocalSettings.TutorialStep == 4)
                {
                    CharaParameter chara = new CharaParameter();
                    pot.MstUnitData unit_id = pot.MstData.GetUnit(26000200);       
                    chara = new CharaParameter(unit_id, 20);

                    pot.UsrUnitData _unit = new pot.UsrUnitData(chara, 20, 0);
                    cardFriend.friend_init(_unit, 10);
                    for (int i = 0; i < dollParty.Length; ++i)
                    {
                        doll_party_0 ui = dollParty[i];
                        ui.FriendUnit = _unit;
                    }
                }
                else
                {
                    cardFriend.friend_init(friendCanditate.Unit, 10);
                    // Tapping the friend card goes back to the friend list with the current
                    // FriendID restored; during the tutorial the tap does nothing.
                    cardFriend.onTapedEvent += delegate (Control self, int a, int b)
                    {
                        if (pot.UsrData.LocalSettings.isTutorial)
                        {
                            return;
                        }
                        // FriendID を戻して、フレンド一覧に戻る
                        ui_quest_friend_select.SetFriendId(pot.UsrData.GameRequest.FriendID);
                        fadeToBack();
                    };

                    for (int i = 0; i < dollParty.Length; ++i)
                    {
                        doll_party_0 ui = dollParty[i];
                        ui.FriendUnit = friendCanditate.Unit;
                    }
                }
            }
        }

        if (ui_root.instance.checkIsTutorial)
        {
            if (!ui_root.instance.checkTutorial_quest_2)
            {
                // Repeats the step 4 substitution under the tutorial checks alone, so it also
                // applies when FriendID is 0 and the block above was skipped.
                pot.UsrFriendStatus friendCanditate = pot.UsrData.FriendCanditate[pot.UsrData.GameRequest.FriendID];

                if ( pot.UsrData.LocalSettings.TutorialStep == 4)
                {
                    CharaParameter chara = new CharaParameter();
                    pot.MstUnitData unit_id = pot.MstData.GetUnit(26000200);
                    chara = new CharaParameter(unit_id, 20);

                    pot.UsrUnitData _unit = new pot.UsrUnitData(chara, 20, 0);
                    cardFriend.friend_init(_unit, 10);
                    for (int i = 0; i < dollParty.Length; ++i)
                    {
                        doll_party_0 ui = dollParty[i];
                        ui.FriendUnit = _unit;
                    }
                }
            }
        }

        // friendStateOff is applied whenever TutorialStep is below 4, whether or not a tutorial is
        // running.
        if (pot.UsrData.LocalSettings.TutorialStep < 4)
        {
            cardFriend.friendStateOff();
        }

        // Arrow taps are wired only outside the tutorial, and are assigned with = rather than +=,
        // replacing any earlier handler.
        if (ui_root.instance.checkIsTutorial == false)
        {
            if (leftArrow != null)
            {
                leftArrow.onTapedEvent = this.leftArrow_onTaped;
            }
            if (rightArrow != null)
            {
                rightArrow.onTapedEvent = this.rightArrow_onTaped;
            }
        }

        return true;
    }

    /// <summary>
    /// Highest page index for the wrap in PageChange: 5 gives pages 0 to 5, independent of
    /// dollParty.Length.
    /// </summary>
    private float page_max = 5;

    #region 妖精さんコード
    private Vector3 startPartyPos = Vector3.zero;
    #endregion

    /// <summary>
    /// At most one tutorial script advances per frame, tutorial 1 taking priority; afterwards the
    /// telop is refreshed when its loop ends, _phase is handled and the scroll easing runs.
    /// </summary>
    protected override bool onUpdate()
    {
        if (isTutorial_1 == true)
        {
            TutorialUpdate_1();
        }
        else if (isTutorial_4 == true)
        {
            TutorialUpdate_4();
        }

        if (root.telopBar.LoopChange == true)
        {
            root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.Quest).Sentence;
        }

        switch (_phase)
        {
            case ePhase.none:
                break;

            case ePhase.wait:
                break;

            // Set by the request callback when status is 1; fades out to the main scene.
            case ePhase.exit:
                fadeToEnd("main");
                break;

            // Two stages: the first frame in this phase creates the error dialog as a child of
            // this screen, and later frames wait for it to end, then destroy it, return to none
            // and release the restart lock taken in questStart.
            case ePhase.erroer:
                if (text_dialog == null)
                {
                    root.enableAll();
                    text_dialog = CommonDialog.show(textDialogPrefab, "エラーが検出されました。\nスタミナが足りません");
                    text_dialog.transform.parent = gameObject.transform;
                }
                else if (text_dialog.isEnd)
                {
                    text_dialog.destroy();
                    text_dialog = null;
                    root.enableAll();
                    _phase = ePhase.none;
                    root.restart_unlock();
                }
                break;
        }
     
        NormalUpdate();

        return base.onUpdate();
    }



    // カード移動状況
    public enum ePhase
    {
        none,

        wait,

        erroer,     // エラー検出

        exit
    }

    /// <summary>
    /// Starts as none; questStart sets wait, and its request callback sets exit or erroer.
    /// </summary>
    private ePhase _phase;


    //----------------
    // Normal

    private int center_pos;
    /// <summary>
    /// Extra x offset added per update while not dragging, scaled to a 60 fps frame and decayed by
    /// 0.9 each update; deck_onMoved zeroes it.
    /// </summary>
    private float velosity;
    /// <summary>
    /// True between press and release; the easing is paused while it is set.
    /// </summary>
    private bool focus;
    /// <summary>
    /// Set when the strip has passed the turn threshold; consumed when it settles on a whole page,
    /// which commits the page change.
    /// </summary>
    private bool changeScroll;
    private bool skip_change;
    private bool arrow_change;
    /// <summary>
    /// Fixed fraction, 0.2 for left and -0.2 for right, that replaces the real page fraction while
    /// an arrow change runs, giving a constant drift of 0.04 page per frame.
    /// </summary>
    private float arrow_page;

    void NormalUpdate()
    {
        if (pot.UsrData.LocalSettings.isTutorial)
        {
            return;
        }

        Vector3 pos = page_base.localPosition;

        float target = PAGE_W;

        // Scroll position in pages; its fractional part decides which whole page to ease toward.
        float page = -(pos.x / target);

        if (focus == false)
        {
            velosity *= 0.9f;

            page = -(pos.x / target);

            float condition = page % 1.0f;

            // The non-short-circuit | evaluates both flags; either one makes the arrow's fixed
            // fraction drive the motion.
            if (ArrowChange == true | skip_change == true)
            {
                condition = arrow_page;
            }

            float ratio = 0.5f;
            // Direction comes from pressed_pos. If x has dropped since the press, the strip is
            // heading to the next page and a fraction above 0.2 commits. Otherwise it is heading
            // to the previous page and the fraction must fall to 0.8 or less.
            if (pressed_pos.x  > page_base.localPosition.x)
            {
                ratio = change_raito_left;
            }
            else
            {
                ratio = change_raito_right;
            }

            // Each frame closes 20% of the gap to the chosen whole page. At page 3.3 heading
            // forward, 0.3 > 0.2, so x moves by -(0.7 × 0.2 × 85.6) = -11.984 toward page 4.
            // Heading back, 0.3 ≤ 0.8, so x moves by +5.136 toward page 3.
            if (condition > ratio)
            {
                condition = -((1.0f - condition) * 0.2f * target);
            }
            else
            {
                condition = condition * 0.2f * target;
            }

            // The velocity term is multiplied by deltaTime / (1/60) so it covers the same distance
            // per second at any frame rate; the easing term is applied per frame.
            pos.x += condition + velosity * (UnityEngine.Time.deltaTime / 0.0166666675f);
            page_base.localPosition = pos;

            // During an arrow change the strip drifts until PageChangeStroke sees the threshold
            // crossed; then arrow mode ends and normal easing carries it on. A right tap from page
            // 3.0 drifts 0.04 page per frame until the fraction exceeds 0.2, just past 3.2, then
            // eases to page 4.
            if (ArrowChange)
            {
                float condition_roundf = (-(pos.x / target)) % 1.0f;
                if (PageChangeStroke(condition_roundf))
                {
                    changeScroll = true;
                    ArrowChange = false;
                }
            }
            else
            {
                float condition_roundf = (-(pos.x / target)) % 1.0f;

                // A change commits once the strip is within 0.05 page of a whole page and a stroke
                // was registered. UpdateDeckPosition then rotates the panels and recentres
                // page_base, so x jumps back while, with 6 panels, the same deck stays in view.
                if (PagePosFit(condition_roundf) && changeScroll == true)
                {
                    changeScroll = false;
                    if (pressed_pos.x > page_base.localPosition.x)
                    {
                        PageChange++;
                    }
                    else if(pressed_pos.x < page_base.localPosition.x)
                    {
                        PageChange--;
                    }
                    UpdateDeckPosition(pages.page);
                }
            }
        }
    }
    /// <summary>
    /// Reports whether fraction f has crossed the turn threshold in the current direction. After a
    /// forward drag stopping at page 3.3 it returns true; one stopping at 3.1 returns false, and
    /// the strip eases back to 3.
    /// </summary>
    private bool PageChangeStroke(float f)
    {
        float ratio = 0.5f;
        if (pressed_pos.x > page_base.localPosition.x)
        {
            ratio = change_raito_left;
            if (f > ratio)
            {
                return true;
            }
        }
        else
        {
            ratio = change_raito_right;
            if (f < ratio)
            {
                return true;
            }
        }
        return false;
    }

    //ページがフィットしているかのチェック
    private bool PagePosFit(float f)
    {
        // Within 0.05 of a whole page on either side counts as settled: 3.97 and 4.02 fit, 3.5
        // does not.
        if (f < 0.05f || f > 0.95f)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Thresholds on the page fraction: left is used when heading to the next page (x has dropped),
    /// right when heading to the previous one.
    /// </summary>
    private float change_raito_right = 0.8f;
    private float change_raito_left = 0.2f;

    //ページの切り替わり判定用
    private int PageChange
    {
        get
        {
            if ( pages == null )
            {
                // Without an indicator, the last panel index is reported.
                return dollParty.Length - 1;
            }
            return pages.page;
        }
        set
        {
            if ( pages == null )
            {
                return;
            }

            int newPage = value;
            // Negative values wrap from the end: with page_max 5, -1 becomes 5 + (-1) + 1 = 5.
            // Values past the end wrap through the modulo, so 6 becomes 0.
            if (newPage < 0)
            {
                newPage = (int)page_max + newPage + 1;
            }

            pages.page = newPage % ((int)page_max + 1);

            selected_page = pages.page;
            // Writing the page also selects the deck: page 5 stores DeckID 6.
            pot.UsrData.Status.DeckID = selected_page + 1;
        }
    }

    /// <summary>
    /// Page the panels were last laid out for; starting at -1 makes the first UpdateDeckPosition
    /// call run.
    /// </summary>
    private int now_page = -1;
    /// <summary>
    /// page_base position when a drag or arrow change began; comparing it with the current x gives
    /// the scroll direction.
    /// </summary>
    private Vector3 pressed_pos = Vector3.zero;

    //UI表示管理用
    /// <summary>
    /// PageChangeの切り替わりを監視して、
    /// ページ外のものを動かすようなテストを実施。
    /// </summary>
    /// <param name="page"></param>
    private void UpdateDeckPosition( int page )
    {
        // A repeated call for the same page does nothing, which is why onInit steps through
        // neighbouring pages to force a layout.
        if (now_page == page)
        {
            return;
        }
        now_page = page;

        //centerPosの求め方は使用するデッキ数が偶数だった場合の中央は1減らして、
        //後方より優先して配置する
        int Numberu = dollParty.Length / 2;     // 切捨て
        int Numberd = dollParty.Length - Numberu;       // 切上げ
        // Numberd is Length minus Numberu, so this test holds for every length and Numberu always
        // ends as Length / 2 - 1, which is 2 for 6 panels.
        if (Numberu + Numberd == dollParty.Length)
        {
            --Numberu;
        }

        //ui deck の更新量を → pages.page（現在の値）から推測
        center_pos = Numberu;

        for (int i = 0; i < dollParty.Length; ++i)
        {
            // This places slot i at PAGE_W * i, starting one slot before the current page. The
            // extra +4 and modulo rotate which deck object fills each slot. With 6 decks and
            // now_page 0, slot 0 gets id -1, which becomes 6-1 = 5, then (5+4)%6 = 3.
            int id = now_page - Numberu + i + 1;

            //負数は下ません。
            if (id < 0)
            {
                id = dollParty.Length + id;
            }

            id = id % (int)dollParty.Length;

            id = id + 4;
            id = id % (int)dollParty.Length;

            Vector3 pos = dollParty[id].gameObject.transform.localPosition;
            // Each slot's x is PAGE_W times its index, plus startPartyPos.x added below.
            pos.x = PAGE_W * i;

            //妖精さんコード.追加
            pos = pos + startPartyPos;

            dollParty[id].gameObject.transform.localPosition = pos;
        }

        // Shifting page_base left by center_pos + 1 slots brings that slot to the page_base
        // origin. With 6 panels this is slot 3 at x = -256.8 (page 3.0). Slot 3 holds id now_page
        // + 2 + 4, which wraps to now_page, so the selected deck is the one placed there.
        page_base.localPosition = new Vector3(-1.0f * PAGE_W * (center_pos + 1), page_base.localPosition.y, page_base.localPosition.z);
    }

    //----------------
    // 編成ページ専用

    private void deck_onPressed(Control sender, Vector2 pos, Vector2 dif) {
        // Pauses the easing and records where the drag started, which later decides direction and
        // thresholds.
        focus = true;
        pressed_pos = page_base.localPosition;
    }

    private void deck_onReleased(Control sender, Vector2 pos, Vector2 dif) {
        focus = false;

        Vector3 rpos = page_base.localPosition;

        float target = PAGE_W;
        float page = -(rpos.x / target);

        float condition = page % 1.0f;//4.6の差は.6が実際の値

        // The fraction reached on release decides whether a page turn is pending; NormalUpdate
        // then eases the strip and commits the change once it fits a whole page.
        changeScroll = PageChangeStroke(condition);
    }

    protected virtual void deck_onMoved(Control sender, Vector2 pos, Vector2 dif)
    {
        Vector3 rpos = page_base.localPosition;
        // Follows the finger by adding dif.x straight to page_base; clearing velosity means no
        // leftover drift is added after release.
        rpos.x += dif.x;

        page_base.localPosition = rpos;

        velosity = 0f;
    }

    private void deck_onFlicked(Control sender, Vector2 pos, Vector2 dif) {
    }
    /// <summary>
    ///  矢印が押されて、ページ切替処理中 
    /// </summary>
    private bool ArrowChange
    {
        set
        {
            arrow_change = value;
            // The flag also enables crtlArrow, so the collider is active exactly while an arrow
            // change runs.
            crtlArrow.enabled = value;
        }

        get
        {
            return arrow_change;
        }
    }

    private bool ArrowTapedEvent()
    {
        // A new arrow change is refused while one is running or while any panel has its select
        // dialog open; otherwise arrow mode starts from the current position, which the caller
        // then offsets.
        if (ArrowChange)
        {
            return false;
        }
        foreach (var item in dollParty)
        {
            if (item == null) continue;
            //編成の中にあるselect_dialog起動中かの判定
            if (item.SelectDialogActive)
            {
                return false;
            }
        }
        //次のページへ移行
        ArrowChange = true;
        pressed_pos = page_base.localPosition;
        return true;
    }

    private void leftArrow_onTaped(Control sender, int id, int status)
    {
        if (!ArrowTapedEvent())
        {
            return;
        }

        // pressed_pos one unit right of the strip makes the direction test read as heading back.
        // The fixed 0.2 fraction then raises x by 3.424 per frame, lowering the page.
        pressed_pos.x = page_base.localPosition.x + 1;
        arrow_page = 0.2f;
    }

    private void rightArrow_onTaped(Control sender, int id, int status)
    {
        if (!ArrowTapedEvent())
        {
            return;
        }

        // Mirror of the left arrow: pressed_pos one unit left and -0.2 make the strip drift toward
        // the next page.
        pressed_pos.x = page_base.localPosition.x -1;
        arrow_page = -0.2f;
    }

    private void questStart_onTaped(Control sender, int id, int status)
    {
        // An empty first slot only logs a message, and nothing starts.
        if (pot.UsrData.currentDeck.Units[0] == null)
        {
            Debug.Log("リーダーが選択されていません");
        }
        else
        {
            questStart();
        }
    }

    private void item_onTaped( Control sender, int id, int status ) {
        ui_root.instance.fadeToEnd("ui_menu_item", "ui_quest_party_select");
    }

    #endregion
    // ここまでが妖精さんコード

    //============================================================

    #region "メソッド実装コード"

    public static void test()
    {
        // Repeats the request part of questStart: it copies DeckID, runs the same tutorial setup
        // and sends the request, but neither locks the screen nor changes _phase. Its callback
        // only logs when status is 1.
        pot.UsrData.GameRequest.DeckID = pot.UsrData.Status.DeckID;
        if (pot.UsrData.LocalSettings.isTutorial)
        {
            if (pot.UsrData.LocalSettings.TutorialStep == 1)    // チュートリアル4-1
            {
                pot.UsrData.tutolialStep(2, 1);
                pot.UsrData.LocalSettings.TutorialStep2 = 1;
                pot.UsrData.createTutorialGame(pot.MstData.CreateReferenceMapId(99, 1, 1), 99, 9901);
            }
            else if (pot.UsrData.LocalSettings.TutorialStep == 4)   // チュートリアル5-1
            {
                pot.UsrData.tutolialStep(5, 1);
                pot.UsrData.LocalSettings.TutorialStep2 = 1;
                pot.UsrData.createTutorialGame(pot.MstData.CreateReferenceMapId(99, 2, 1), 99, 9902);
            }
        }
        pot.UsrData.gameRequestSend(delegate (int status, object result, object usr_data)
        {
            if (status == 1)
            {
                Debug.LogError("state 1");
            }

        }, null);
    }

    private void questStart()
    {
        // GC.Collect runs before the checks. During the tutorial the start is ignored until
        // TutorialSubStep reaches 6, the value the step setters write for step6.
        GC.Collect();
        if (pot.UsrData.LocalSettings.isTutorial && pot.UsrData.LocalSettings.TutorialSubStep < 6)
        {
            return;
        }
        // The lock is released in the erroer handling in onUpdate; on success the screen fades out
        // instead.
        root.restart_lock();

        _phase = ePhase.wait;

        // DeckID was last written by PageChange or restored at init.
        pot.UsrData.GameRequest.DeckID = pot.UsrData.Status.DeckID;

        root.BGM_stop();
        root.disableAll();

        if (ui_root.instance.checkIsTutorial)
        {
            // isTutorialTap is what Tutorial1_FunctionStep6 and Tutorial4_FunctionStep6 wait for
            // to close the overlay.
            root.isTutorialTap = true;
            if (pot.UsrData.LocalSettings.TutorialStep == 1)    // チュートリアル3-1
            {
                pot.UsrData.tutolialStep(2, 1);
                pot.UsrData.LocalSettings.TutorialStep2 = 1;
                pot.UsrData.createTutorialGame(pot.MstData.CreateReferenceMapId(99, 1, 1), 99, 9901);
            }
            else if (pot.UsrData.LocalSettings.TutorialStep == 4)   // チュートリアル4-1
            {
                pot.UsrData.tutolialStep(5, 1);
                pot.UsrData.LocalSettings.TutorialStep2 = 1;
                pot.UsrData.createTutorialGame(pot.MstData.CreateReferenceMapId(99, 2, 1), 99, 9902);
            }
        }

        // Status 1 counts as success; any other status sends onUpdate to the error dialog.
        pot.UsrData.gameRequestSend(delegate ( int status, object result, object usr_data )
        {
            if ( status == 1 ) {
                _phase = ePhase.exit;
            } else {
                _phase = ePhase.erroer;
            }
        }, null);
    }

    private void vsStart_onTaped( Control sender, int id, int status ) {
        // Sends the request without a callback and fades to ui_attack_map without waiting for a
        // result.
        pot.UsrData.gameRequestSend(null, null);
        root.BGM_stop();

        fadeToEnd("ui_attack_map");
    }
    #endregion

    //============================================================

    #region チュートリアル

    public enum Tutorial1Phase
    {
        _none = 0,
        step1,
        step2,
        step3,
        step4,
        step5,
        /// <summary>
        /// step6 has value 6, the sub-step at which questStart stops ignoring the start button.
        /// </summary>
        step6,
    }

    /// <summary>
    /// Handle to the running overlay; the setter's step2 to step6 branches and the step 2 and step
    /// 6 functions call it directly, so it is expected to be set before step 2 begins.
    /// </summary>
    public static newtutorial_1_4 tutorial_scene_1_4 = null;

    /// <summary>
    /// Seconds accumulated in step 2 of either tutorial; reset to 0 when step 2 begins.
    /// </summary>
    private float tutorial_wait;

    private Tutorial1Phase tutorialStep1;

    private Tutorial1Phase TutorialStep1
    {
        set
        {
            // Assigning a step runs its one-time setup on the overlay and stores the step number
            // in TutorialSubStep for questStart. Step 1 registers this screen with newtutorial_1_4
            // and opens that menu.
            tutorialStep1 = value;
            switch (tutorialStep1)
            {
                case Tutorial1Phase.step1:
                    isTutorial_1 = true;
					//チュートリアルの外部呼び出し用のフラグを用意して、そちらからアクセスする形式に変更
                    newtutorial_1_4.ui_quest_party_select = this;
                    root.showMenu("newtutorial_1_4");
                    break;

                case Tutorial1Phase.step2:
                    tutorial_scene_1_4.Step2Init();
                    break;

                case Tutorial1Phase.step3:
                    tutorial_scene_1_4.Step3Init();
                    break;

                case Tutorial1Phase.step4:
                    tutorial_scene_1_4.Step4Init();
                    break;

                case Tutorial1Phase.step5:
                    tutorial_scene_1_4.Step5Init();
                    break;

                case Tutorial1Phase.step6:
                    tutorial_scene_1_4.Step6Init();
                    break;
            }
            pot.UsrData.LocalSettings.TutorialSubStep = (int)value;
        }
    }

    /// <summary>
    /// Set when step 1 starts and cleared in step 6; while set, onUpdate runs TutorialUpdate_1.
    /// </summary>
    private bool isTutorial_1;

    private void TutorialUpdate_1()
    {
        // Each frame the overlay updates first, then the current step's function may advance it;
        // _none does nothing.
        switch (tutorialStep1)
        {
            case Tutorial1Phase._none:
                break;

            case Tutorial1Phase.step1:
                if (tutorial_scene_1_4 != null)
                {
                    tutorial_scene_1_4.doUpdate();
                }
                break;

            case Tutorial1Phase.step2:
                if (tutorial_scene_1_4 != null)
                {
                    tutorial_scene_1_4.doUpdate();
                }
                break;

            case Tutorial1Phase.step3:  // チュートリアル4-1
                if (tutorial_scene_1_4 != null)
                {
                    tutorial_scene_1_4.doUpdate();
                }
                break;

            case Tutorial1Phase.step4:
                if (tutorial_scene_1_4 != null)
                {
                    tutorial_scene_1_4.doUpdate();
                }
                break;

            case Tutorial1Phase.step5:
                if (tutorial_scene_1_4 != null)
                {
                    tutorial_scene_1_4.doUpdate();
                }
                break;

            case Tutorial1Phase.step6:
                if (tutorial_scene_1_4 != null)
                {
                    tutorial_scene_1_4.doUpdate();
                }
                break;
        }

        switch (tutorialStep1)
        {
            case Tutorial1Phase._none:
                break;

            case Tutorial1Phase.step1:
                Tutorial1_FunctionStep1();
                break;

            case Tutorial1Phase.step2:
                Tutorial1_FunctionStep2();
                break;

            case Tutorial1Phase.step3:  // チュートリアル4-1
                Tutorial1_FunctionStep3();
                break;

            case Tutorial1Phase.step4:
                Tutorial1_FunctionStep4();
                break;

            case Tutorial1Phase.step5:
                Tutorial1_FunctionStep5();
                break;

            case Tutorial1Phase.step6:
                Tutorial1_FunctionStep6();
                break;
        }
    }

    private void Tutorial1_FunctionStep1()
    {
        // チアガール    テキスト表示
        if (tutorial_scene_1_4 != null)
        {
            // StepAdd is called on every frame spent in step 1.
            tutorial_scene_1_4.StepAdd();
        }
    }

    private void Tutorial1_FunctionStep2()
    {
        // Step 2 waits for 0.7 s of accumulated frame time, then calls StepAdd on each following
        // frame until the step changes.
        if (tutorial_wait >= 0.7f)
        {
            tutorial_scene_1_4.StepAdd();
        }
        else
        {
            tutorial_wait += UnityEngine.Time.deltaTime;
        }
    }

    private void Tutorial1_FunctionStep3()
    {
        // 出撃ボタンタップ待機 でフェードアウトしシーン遷移
    }

    private void Tutorial1_FunctionStep4()
    {
    }

    private void Tutorial1_FunctionStep5()
    {
    }

    private void Tutorial1_FunctionStep6()
    {
        // Ends once questStart sets isTutorialTap: the flag is consumed, tutorial updates stop and
        // the overlay destroys itself.
        if (root.isTutorialTap == true)
        {
            root.isTutorialTap = false;
            isTutorial_1 = false;
            tutorial_scene_1_4.SelfDestroy();
        }
    }

    public void Tutorial1_FunctionChangeStep(newtutorial_1_4.TutorialPhase step)
    {
        // Lets the overlay move this screen to a new step; step1 maps to a method with no effect,
        // and unlisted phases are ignored.
        switch (step)
        {
            case newtutorial_1_4.TutorialPhase.step1:
                Tutorial1_ChangeStep1();
                break;

            case newtutorial_1_4.TutorialPhase.step2:
                Tutorial1_ChangeStep2();
                break;

            case newtutorial_1_4.TutorialPhase.step3:
                Tutorial1_ChangeStep3();
                break;

            case newtutorial_1_4.TutorialPhase.step4:
                Tutorial1_ChangeStep4();
                break;

            case newtutorial_1_4.TutorialPhase.step5:
                Tutorial1_ChangeStep5();
                break;

            case newtutorial_1_4.TutorialPhase.step6:
                Tutorial1_ChangeStep6();
                break;

            default:
                break;
        }
    }

    public void Tutorial1_ChangeStep1()
    {
    }

    public void Tutorial1_ChangeStep2()
    {
        // Entering step 2 also restarts the 0.7 s timer.
        TutorialStep1 = Tutorial1Phase.step2;
        tutorial_wait = 0;
    }

    public void Tutorial1_ChangeStep3()
    {
        TutorialStep1 = Tutorial1Phase.step3;
    }

    // チュートリアル4-1

    public void Tutorial1_ChangeStep4()
    {
        TutorialStep1 = Tutorial1Phase.step4;
    }

    public void Tutorial1_ChangeStep5()
    {
        TutorialStep1 = Tutorial1Phase.step5;
    }

    public void Tutorial1_ChangeStep6()
    {
        TutorialStep1 = Tutorial1Phase.step6;
    }

    //------------------------------------------------------------

    public enum Tutorial4Phase
    {
        _none = 0,
        step1,
        step2,
        step3,
        step4,
        step5,
        step6,
    }

    private Tutorial4Phase tutorialStep4;

    private Tutorial4Phase TutorialStep4
    {
        set
        {
            // Same pattern as TutorialStep1, for newtutorial_4_5 and tutorial_scene_4_5; the step
            // number is again written to TutorialSubStep, which questStart reads.
            tutorialStep4 = value;
            switch (tutorialStep4)
            {
                case Tutorial4Phase.step1:
                    isTutorial_4 = true;
                    newtutorial_4_5.ui_quest_party_select = this;
                    root.showMenu("newtutorial_4_5");
                    break;

                case Tutorial4Phase.step2:
                    tutorial_scene_4_5.Step2Init();
                    break;

                case Tutorial4Phase.step3:
                    tutorial_scene_4_5.Step3Init();
                    break;

                case Tutorial4Phase.step4:
                    tutorial_scene_4_5.Step4Init();
                    break;

                case Tutorial4Phase.step5:
                    tutorial_scene_4_5.Step5Init();
                    break;

                case Tutorial4Phase.step6:
                    tutorial_scene_4_5.Step6Init();
                    break;
            }
            pot.UsrData.LocalSettings.TutorialSubStep = (int)value;
        }
    }

    /// <summary>
    /// Overlay handle for the second tutorial; the setter's later steps and the step 2 and step 6
    /// functions expect it to be set.
    /// </summary>
    public static newtutorial_4_5 tutorial_scene_4_5;

    /// <summary>
    /// Set when step 1 starts and cleared in step 6; onUpdate checks it only when isTutorial_1 is
    /// false.
    /// </summary>
    private bool isTutorial_4;

    private void TutorialUpdate_4()
    {
        // The overlay updates before the step function runs, as in TutorialUpdate_1.
        switch (tutorialStep4)
        {
            case Tutorial4Phase._none:
                break;

            case Tutorial4Phase.step1:
                if (tutorial_scene_4_5 != null)
                {
                    tutorial_scene_4_5.doUpdate();
                }
                break;

            case Tutorial4Phase.step2:
                if (tutorial_scene_4_5 != null)
                {
                    tutorial_scene_4_5.doUpdate();
                }
                break;

            case Tutorial4Phase.step3:  // チュートリアル4-1
                if (tutorial_scene_4_5 != null)
                {
                    tutorial_scene_4_5.doUpdate();
                }
                break;

            case Tutorial4Phase.step4:
                if (tutorial_scene_4_5 != null)
                {
                    tutorial_scene_4_5.doUpdate();
                }
                break;

            case Tutorial4Phase.step5:
                if (tutorial_scene_4_5 != null)
                {
                    tutorial_scene_4_5.doUpdate();
                }
                break;

            case Tutorial4Phase.step6:
                if (tutorial_scene_4_5 != null)
                {
                    tutorial_scene_4_5.doUpdate();
                }
                break;
        }

        switch (tutorialStep4)
        {
            case Tutorial4Phase._none:
                break;

            case Tutorial4Phase.step1:
                Tutorial4_FunctionStep1();
                break;

            case Tutorial4Phase.step2:
                Tutorial4_FunctionStep2();
                break;

            case Tutorial4Phase.step3:  // チュートリアル4-1
                Tutorial4_FunctionStep3();
                break;

            case Tutorial4Phase.step4:
                Tutorial4_FunctionStep4();
                break;

            case Tutorial4Phase.step5:
                Tutorial4_FunctionStep5();
                break;

            case Tutorial4Phase.step6:
                Tutorial4_FunctionStep6();
                break;
        }
    }

    private void Tutorial4_FunctionStep1()
    {
        // チアガール    テキスト表示
        if (tutorial_scene_4_5 != null)
        {
            tutorial_scene_4_5.StepAdd();
        }
    }

    private void Tutorial4_FunctionStep2()
    {
        // Shares tutorial_wait with the first tutorial; Tutorial4_ChangeStep2 resets it before
        // this wait begins.
        if (tutorial_wait >= 0.7f)
        {
            tutorial_scene_4_5.StepAdd();
        }
        else
        {
            tutorial_wait += UnityEngine.Time.deltaTime;
        }
    }

    private void Tutorial4_FunctionStep3()
    {
        // 出撃ボタンタップ待機 でフェードアウトしシーン遷移
    }

    private void Tutorial4_FunctionStep4()
    {
    }

    private void Tutorial4_FunctionStep5()
    {
    }

    private void Tutorial4_FunctionStep6()
    {
        // Closes the overlay after questStart sets isTutorialTap.
        if (root.isTutorialTap == true)
        {
            root.isTutorialTap = false;
            isTutorial_4 = false;
            tutorial_scene_4_5.SelfDestroy();
        }
    }

    public void Tutorial4_FunctionChangeStep(newtutorial_4_5.TutorialPhase step)
    {
        // Maps the overlay's phases onto this screen's steps; step1 and unlisted phases do
        // nothing.
        switch (step)
        {
            case newtutorial_4_5.TutorialPhase.step1:
                Tutorial4_ChangeStep1();
                break;

            case newtutorial_4_5.TutorialPhase.step2:
                Tutorial4_ChangeStep2();
                break;

            case newtutorial_4_5.TutorialPhase.step3:
                Tutorial4_ChangeStep3();
                break;

            case newtutorial_4_5.TutorialPhase.step4:
                Tutorial4_ChangeStep4();
                break;

            case newtutorial_4_5.TutorialPhase.step5:
                Tutorial4_ChangeStep5();
                break;

            case newtutorial_4_5.TutorialPhase.step6:
                Tutorial4_ChangeStep6();
                break;

            default:
                break;
        }
    }

    public void Tutorial4_ChangeStep1()
    {
    }

    public void Tutorial4_ChangeStep2()
    {
        TutorialStep4 = Tutorial4Phase.step2;
        // Entering step 2 restarts the shared 0.7 s timer.
        tutorial_wait = 0;
    }

    public void Tutorial4_ChangeStep3()
    {
        TutorialStep4 = Tutorial4Phase.step3;
    }

    // チュートリアル4-1

    public void Tutorial4_ChangeStep4()
    {
        TutorialStep4 = Tutorial4Phase.step4;
    }

    public void Tutorial4_ChangeStep5()
    {
        TutorialStep4 = Tutorial4Phase.step5;
    }

    public void Tutorial4_ChangeStep6()
    {
        TutorialStep4 = Tutorial4Phase.step6;
    }

    #endregion
}
