/*
 * Runs the confirmation screen for one gacha menu item and sends the draw request. When the static
 * gachaData is unset, onRequest fetches the summon menu and keeps item 1000001, and onRequesting
 * holds the template until that arrives. onLoad then loads the item's content bundle, and onInit
 * sets the background sprite from it and calls Init. Init picks the currency, works out how many
 * draws (up to 10) the player can afford and shows the matching dialog. onUpdate polls that
 * dialog: a yes sends the gacha request, and on success the local balance drops before the summon
 * set scene opens. A tutorial step machine runs alongside while the tutorial is active.
 */
using UnityEngine;
using pot;
using static ApiService;

public class ui_summon_nomal : ui_template {
    /// <summary>
    /// request is set while the gacha call is in flight; onUpdate has no case for request or none,
    /// so the screen idles until the callback sets recived or error.
    /// </summary>
    enum PHASE {
        none,
        stay,
        request,
        recived,
        wait_shop,
        error
    }
    PHASE phase;

    
    /// <summary>
    /// Init overwrites this for gacha IDs in the 1, 2 and 3 millions; any other ID keeps the
    /// default path.
    /// </summary>
    public string selectSummonUrl = "/menu/summon";


    /// <summary>
    /// Draw type sent to UsrData.gacha: Init sets 3 for free draws and 1 otherwise, and TapCheck
    /// changes it to 2 when more than one draw is confirmed.
    /// </summary>
    int type = 1;
    /// <summary>
    /// Cost of one draw in the chosen currency; free draws cost 1 each.
    /// </summary>
    int unit_price = 1;
    webview webviewObj;//WEBVIEW

    [SerializeField]
    GameObject dialog_prefab;
    [SerializeField]
    GameObject impossible_dialog_prefab;
    [SerializeField]
    GameObject stone_impossible_dialog_prefab;
    [SerializeField]
    Control gachaButton;
    [SerializeField]
    SpriteRenderer bgSprite;

    GameObject dlgPrefab;
    SummonDialog summon_dialog;
    SummonDialog.PointTypes point_type;
    dialog errorDialog;
    /// <summary>
    /// Number of draws offered, at most 10; below 1 means the player cannot afford a draw and gets
    /// an impossible dialog instead.
    /// </summary>
    int draw;
    int continuity_point;

    /// <summary>
    /// Static, so it outlives this screen; when it is already set, onRequest skips the menu request
    /// and the cached item, with its FreeCount, is reused.
    /// </summary>
    public static pot.UsrSummonMenuItem gachaData = null;

    protected override bool onStart() {
        base.onStart();
        return true;
    }

    protected override bool onRequest() {
        if (gachaData == null)
        {
            UsrData.gachaMenu(new ApiService.API_EVENT((status, result, obj) =>
            {
                UsrSummonMenu Menu = result as UsrSummonMenu;
                // A failed request or a menu without item 1000001 leaves the screen, which would
                // otherwise wait for gachaData forever.
                if (Menu == null || !Menu.Items.ContainsKey(1000001)) { fadeToBack(); Destroy(gameObject); return; }
                gachaData = Menu.Items[1000001];//ノーマルガチャ決め打ち
            }), this);
        }
        return base.onRequest();
    }

    protected override bool onRequesting() {
        // The template stays in its request stage until the menu callback sets gachaData.
        return gachaData != null;
    }

    protected override bool onLoad() {
        // The bundle is named after gachaData.Content, and onInit loads a sprite of that same name
        // from it.
        RuntimeData.requestLoadBundle(gachaData.Content);
        StartCoroutine(RuntimeData.loadResource());
        return base.onLoad();
    }

    protected override bool onLoading() {
        return !RuntimeData.isLoading;
    }

    protected override bool onInit() {
        gachaButton.onTapedEvent = (sender, id, state) => {
            // The handler reads selectSummonUrl only when tapped, so it opens the path that Init,
            // called just below, builds.
            root.showUrl(Env.wevBaseUrl + selectSummonUrl, "ガチャの内容");
        };
        Init();
        Sprite newsp = null;
        AssetBundle ab = RuntimeData.GetBundle(gachaData.Content);
        // A missing bundle or sprite only logs a warning and leaves the background as it was.
        if (ab != null)
        {
            newsp = ab.Load(gachaData.Content, typeof(Sprite)) as Sprite;
        }
        else
        {
            Logger.LogWarning("[GACHA] no bundle:'{0}'", gachaData.Content);
        }
        if (newsp != null)
        {
            bgSprite.sprite = newsp;
        }
        else
        {
            Logger.LogWarning("[GACHA] no plate:'{0}'", gachaData.Content);
        }
        if (UsrData.LocalSettings.isTutorial)
        {
            // In the tutorial, the other controls, the back button and the gacha button are
            // hidden, step1 opens the tutorial overlay, and true is returned without running
            // base.onInit.
            root.disableAll();
            commonButtons.showTitleOnly(global::commonButtons.eState.summon);
            root.commonButtons.GetComponent<commonButtons>().backButton.gameObject.SetActive(false);
            gachaButton.gameObject.SetActive(false);


            TutorialStep6_4 = Tutorial6_4Phase.step1;
            return true;
        }
        return base.onInit();
    }

    private void Init()
    {
        Debug.Log("フレンドポイント:" + UsrData.Status.FriendPoint);

        int ticket_or_stone = 0;
        // The millions part of the gacha ID picks the kind: 1000001 / 1000000 is 1, which gives
        // the normal summon title.
        switch (gachaData.GachaID / 1000000)
        {
            case 1://1000001
                this.title = global::commonButtons.eState.summon_normal;
                selectSummonUrl = ui_summon.SUMMON_URL + "#gacha_" + gachaData.GachaID;
                break;
            case 2:
                this.title = global::commonButtons.eState.summon_rare;
                selectSummonUrl = ui_summon.SUMMON_URL + "#gacha_" + gachaData.GachaID;
                break;
            case 3:
                this.title = global::commonButtons.eState.summon_event;
                selectSummonUrl = ui_summon.SUMMON_URL + "#gacha_" + gachaData.GachaID;
                break;
            default:
                this.title = global::commonButtons.eState.summon_normal;
                break;
        }

        string text = string.Empty;
        
        // The branches are tried in order, so free draws come before tickets, tickets before
        // stones and stones before gacha points; the first one that applies sets the currency,
        // price and text.
        if (gachaData.FreeCount > 0)
        {
            point_type = SummonDialog.PointTypes.free;
            type = 3;
            unit_price = 1;
            ticket_or_stone = gachaData.FreeCount;

            // With unit_price 1, draw equals the free count, capped at 10.
            draw = ticket_or_stone / unit_price;
            if (draw > 10)
            {
                draw = 10;
            }
            continuity_point = unit_price * draw;
            dlgPrefab = dialog_prefab;
            text = MstData.LibraryTextData["dt1901"];
        }
        else if (gachaData.Ticket > 0 && UsrData.Status.RaregachaTicket >= gachaData.Ticket)
        {
            point_type = SummonDialog.PointTypes.ticket;

            type = 1;
            unit_price = gachaData.Ticket;

            ticket_or_stone = UsrData.Status.RaregachaTicket;

            // Example: 25 tickets at 3 per draw gives draw 8 and continuity_point 24.
            draw = ticket_or_stone / unit_price;
            if (draw >= 10)
            {
                draw = 10;
            }
            continuity_point = unit_price * draw;

            dlgPrefab = dialog_prefab;

            // The per-draw line in the formatted text is rewritten with unit_price, so the dialog
            // shows the menu item's real ticket cost.
            text = string.Format(MstData.LibraryTextData["dt2001"], draw, unit_price * draw, ticket_or_stone).Replace("1回：レアガチャチケット\u30001枚", "1回：レアガチャチケット\u3000" + unit_price + "枚");

        }
        else if (gachaData.Stone > 0 && UsrData.Status.Stone >= gachaData.Stone)
        {
            point_type = SummonDialog.PointTypes.stone;
            type = 1;
            // The whole Stone balance is checked here; returnStoneNum later splits the spend
            // between free and paid stones.
            unit_price = gachaData.Stone;
            ticket_or_stone = UsrData.Status.Stone;
            draw = ticket_or_stone / unit_price;
            if (draw >= 10)
            {
                draw = 10;
            }
            continuity_point = unit_price * draw;

            dlgPrefab = dialog_prefab;

            text = string.Format(MstData.LibraryTextData["dt2002"], draw, unit_price * draw, ticket_or_stone).Replace("1回：聖魂石\u30005個！", "1回：聖魂石\u3000" + unit_price + "個！");
        }
        else if (gachaData.GachaPoint > 0 && UsrData.Status.FriendPoint >= gachaData.GachaPoint)
        {
            point_type = SummonDialog.PointTypes.point;
            type = 1;
            unit_price = gachaData.GachaPoint;

            ticket_or_stone = UsrData.Status.FriendPoint;

            draw = ticket_or_stone / unit_price;
            if (draw >= 10)
            {
                draw = 10;
            }
            continuity_point = unit_price * draw;

            dlgPrefab = dialog_prefab;

            text = string.Format(MstData.LibraryTextData["dt1902"], draw, unit_price * draw, ticket_or_stone).Replace("1回：200ガチャポイント", "1回：" + unit_price + "ガチャポイント");
        }

        // continuity_point is the total cost of the draws shown to the player, unit_price × draw.
        continuity_point = unit_price * draw;
        // Only an affordable draw gets the purchase dialog; otherwise the impossible dialog is
        // chosen by gacha kind.
        if (draw >= 1)
        {
            summon_dialog = SummonDialog.show(dlgPrefab, point_type, unit_price, draw, continuity_point, ticket_or_stone);
            // Parenting the dialog under this screen means it is destroyed together with the
            // screen.
            summon_dialog.transform.parent = gameObject.transform;
            summon_dialog.Summon_text.text = text;
        }
        else
        {
            switch (gachaData.GachaID / 1000000)
            {
                case 1://ノーマルガチャ
                    // Normal gacha IDs in the 1 millions show the gacha point shortage with the
                    // real point cost; every other kind shows the stone shortage dialog.
                    summon_dialog = SummonDialog.show(impossible_dialog_prefab, point_type, gachaData.GachaPoint, draw, continuity_point, ticket_or_stone);
                    summon_dialog.Summon_text.text = string.Format(MstData.LibraryTextData["dt2202"], UsrData.Status.FriendPoint).Replace("1回：200ガチャポイント", "1回：" + gachaData.GachaPoint + "ガチャポイント");
                    break;
                default://個人（聖魂石）
                    summon_dialog = SummonDialog.show(stone_impossible_dialog_prefab);
                    summon_dialog.Summon_text.text = string.Format(MstData.LibraryTextData["dt2201"], UsrData.Status.Stone);
                    break;
            }
            summon_dialog.transform.parent = gameObject.transform;
        }
        // stay makes onUpdate poll the dialog through TapCheck.
        phase = PHASE.stay;
    }

    protected override bool onUpdate() {
        // The tutorial step logic runs first on every frame, even while a web view is open.
        if (isTutorial_6_4)
        {
            TutorialUpdate_6_4();
        }

        //WEBVIEW
        if (webviewObj != null)
        {
            // While a web view is open the phase machine is paused; the view is destroyed once it
            // reports isEnd.
            if (webviewObj.isEnd)
            {
                Destroy(webviewObj.gameObject);
                webviewObj = null;
            }
            return base.onUpdate();
        }

        switch (phase) {
        case PHASE.stay:
            // A dialog removed after an error is rebuilt here; re-running Init also recomputes the
            // draws from the current balance.
            if (summon_dialog == null)
            {
                Init();
            }
            TapCheck();
            break;
        case PHASE.recived:
            // recived is set only by a successful gacha callback; the dialog is destroyed before
            // leaving for ui_summon_set.
            summon_dialog.destroy();
            summon_dialog = null;
            // In the tutorial, the stored step moves on, the per-frame tutorial update stops and
            // the overlay is removed before leaving.
            if (UsrData.LocalSettings.isTutorial)
            {
                UsrData.tutolialStep(7,1);
                isTutorial_6_4 = false;
                if (tutorial_scene_6_4 != null)
                {
                    tutorial_scene_6_4.SelfDestroy();
                }
            }
            fadeToEnd("ui_summon_set", "ui_summon");
            break;
        case PHASE.wait_shop:
            // Waits until the shop stops being the top menu, then Init rebuilds the dialog with
            // the balance left after any purchase.
            if (root.CurrenTopMenu != "ui_shop_purchase")
            {
                Init();
            }
            break;
        case PHASE.error:
            // After the error is acknowledged, returning to stay with summon_dialog null makes the
            // next frame rebuild the dialog.
            if (errorDialog != null && errorDialog.isEnd)
            {
                errorDialog.destroy();
                errorDialog = null;
                phase = PHASE.stay;
            }
            break;
        }
        return base.onUpdate();
    }

    int cmp_noBook(UsrUnitData a, UsrUnitData b) {
        // Sorting with this puts units missing from UsrData.Book first; for example, a in the book
        // and b not gives 1 - 0 = 1, so a goes after b.
        int aa = UsrData.Book.contains(a.MstID) ? 0 : 1;
        int bb = UsrData.Book.contains(b.MstID) ? 0 : 1;
        return bb - aa;
    }

    int cmp_statusBook(UsrUnitData a, UsrUnitData b) {
        UsrBookUnitData ua = UsrData.Book.Get(a.MstID);
        UsrBookUnitData ub = UsrData.Book.Get(b.MstID);
        // Units whose book entry has Status false sort first; a unit with no entry counts the same
        // as Status true.
        int aa = (ua != null && !ua.Status) ? 1 : 0;
        int bb = (ub != null && !ub.Status) ? 1 : 0;
        return bb - aa;
    }

    void TapCheck() {
        if (summon_dialog == null) {
            return;
        }
        if (summon_dialog.isEnd) {
            switch (summon_dialog.result)
            {
                case SummonDialog.eResult.yes:
                    phase = PHASE.request;
                    if (tutorial_scene_6_4 != null)
                    {
                        tutorial_scene_6_4.StepAdd();
                    }
                    // Type 2 marks a multi-draw request; a single draw keeps the type Init chose.
                    if(draw > 1)
                    {
                        type = 2;
                    }
                    // The balance is reduced locally only when status is 1, by unit_price × draw,
                    // the same total shown in the dialog.
                    UsrData.gacha(gachaData.GachaID, type, (status, result, apidata) =>
                    {
                        if (status == 1)
                        {
                            switch (point_type)
                            {
                                case SummonDialog.PointTypes.free://無料ガチャ
                                    // Free draws use up FreeCount on the cached menu item itself,
                                    // so a later visit that reuses gachaData sees the lower count.
                                    gachaData.FreeCount -= unit_price * draw;
                                    break;
                                case SummonDialog.PointTypes.point://ガチャポイント
                                    UsrData.Status.FriendPoint -= unit_price * draw;
                                    break;
                                case SummonDialog.PointTypes.stone://コモンガチャ
                                    // Stone draws take the cost off Stone, the free stones first
                                    // and then the paid ones, through returnStoneNum.
                                    returnStoneNum(UsrData.Status.Stone, UsrData.Status.freeStone, unit_price * draw);
                                    break;
                                case SummonDialog.PointTypes.ticket://レアガチャ
                                    UsrData.Status.RaregachaTicket -= unit_price * draw;
                                    break;
                                case SummonDialog.PointTypes.payStone://レアガチャ
                                    UsrData.Status.Stone -= unit_price * draw;
                                    break;
                                default:
                                    break;
                            }
                            phase = PHASE.recived;
                        }
                        else
                        {
                            // On failure the dialog is removed and an OK dialog is shown; onUpdate
                            // returns to stay once it closes.
                            if (summon_dialog != null)
                            {
                                summon_dialog.destroy();
                                summon_dialog = null;
                            }
                            errorDialog = dialog.showOk(root.dialogOk, "通信エラーのため、ガチャができませんでした。");
                            phase = PHASE.error;
                        }
                    });
                    break;
                case SummonDialog.eResult.buy:
                    // buy opens the purchase screen and waits in wait_shop, where Init runs again
                    // after the shop closes.
                    summon_dialog.destroy();
                    summon_dialog = null;
                    fadeToEnd("ui_shop_purchase_2");
                    phase = PHASE.wait_shop;
                    break;
            }
        }
    }

    
    #region チュートリアル6-4用ここから
    /// <summary>
    /// Static and shared by the tutorial step code below.
    /// </summary>
    public static newtutorial_6_4 tutorial_scene_6_4;
    public enum Tutorial6_4Phase
    {
        _none,
        step1,
        step2,
        step3,
        step4,
    };
    Tutorial6_4Phase tutorialStep6_4;

    /// <summary>
    /// Setting a step runs its entry action once and stores the step number in
    /// LocalSettings.TutorialSubStep; step1 turns on the per-frame tutorial update and opens the
    /// tutorial menu, and later steps call the overlay's init for that step.
    /// </summary>
    Tutorial6_4Phase TutorialStep6_4
    {
        set
        {
            tutorialStep6_4 = value;
            switch (tutorialStep6_4)
            {
                case Tutorial6_4Phase.step1:
                    isTutorial_6_4 = true;
                    root.showMenu("newtutorial_6_4");//チュートリアル
                    break;
                case Tutorial6_4Phase.step2:
                    tutorial_scene_6_4.Step2Init();
                    break;
                case Tutorial6_4Phase.step3:
                    tutorial_scene_6_4.Step3Init();
                    break;
                case Tutorial6_4Phase.step4:
                    tutorial_scene_6_4.Step4Init();
                    break;
            }
            UsrData.LocalSettings.TutorialSubStep = (int)value;//チュートリアルフェーズ進行状態（ローカル）
        }
    }
    bool isTutorial_6_4 = false;
    float tutorial_wait;
    /// <summary>
    /// シーンに入ってきたときの更新処理
    /// </summary>
    void TutorialUpdate_6_4()
    {
        // The overlay gets its own update on each frame once a step is set, before the current
        // step's function runs.
        if (tutorialStep6_4 != Tutorial6_4Phase._none)
        {
            if (tutorial_scene_6_4 != null)
            {
                tutorial_scene_6_4.doUpdate();
            }
        }

        switch (tutorialStep6_4)
        {
            case Tutorial6_4Phase._none:
                break;
            case Tutorial6_4Phase.step1:
                Tutorial6_4_FunctionStep1();
                break;
            case Tutorial6_4Phase.step2:
                Tutorial6_4_FunctionStep2();
                break;
            case Tutorial6_4Phase.step3:
                Tutorial6_4_FunctionStep3();
                break;
            case Tutorial6_4Phase.step4:
                Tutorial6_4_FunctionStep4();
                break;
        }
    }

    /// <summary>
    /// Runs on every frame the step stays step1, so StepAdd may be called many times.
    /// </summary>
    void Tutorial6_4_FunctionStep1()
    {
        if (tutorial_scene_6_4 != null)
        {
            tutorial_scene_6_4.StepAdd();
        }
    }

    /// <summary>
    /// tutorial_wait is zeroed by Tutorial6_4_ChangeStep2, so StepAdd is called on each frame from
    /// 0.5 s after step2 starts.
    /// </summary>
    void Tutorial6_4_FunctionStep2()
    {
        //動きを見うるために少し待たせます
        if (tutorial_wait >= 0.5f)
        {
            tutorial_scene_6_4.StepAdd();
        }
        else
        {
            tutorial_wait += Time.deltaTime;
        }
    }

    void Tutorial6_4_FunctionStep3()
    {

    }
    void Tutorial6_4_FunctionStep4()
    {

    }

    /// <summary>
    /// チュートリアルのフェーズ変更
    /// </summary>
    public void Tutorial6_4_FunctionChangeStep(newtutorial_6_4.TutorialPhase step)
    {
        //チュートリアルのフェーズ変更
        switch (step)
        {

            // step1 has no effect here, since Tutorial6_4_ChangeStep1 is empty.
            case newtutorial_6_4.TutorialPhase.step1:
                //フェーズを１に
                Tutorial6_4_ChangeStep1();
                break;
            case newtutorial_6_4.TutorialPhase.step2:
                //フェーズを２に
                Tutorial6_4_ChangeStep2();
                break;
            case newtutorial_6_4.TutorialPhase.step3:
                //フェーズを３に
                Tutorial6_4_ChangeStep3();
                break;
            case newtutorial_6_4.TutorialPhase.step4:
                //フェーズを４に
                Tutorial6_4_ChangeStep4();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 「召喚師の儀」を選んでください
    /// </summary>
    public void Tutorial6_4_ChangeStep1()
    {
    }

    /// <summary>
    /// 召喚を進める要素を出す。０．５秒後に
    /// </summary>
    public void Tutorial6_4_ChangeStep2()
    {
        TutorialStep6_4 = Tutorial6_4Phase.step2;
        // The wait is reset after the setter has already called Step2Init.
        tutorial_wait = 0.0f;
    }

    /// <summary>
    /// UIを先に進めます。
    /// </summary>
    public void Tutorial6_4_ChangeStep3()
    {
        TutorialStep6_4 = Tutorial6_4Phase.step3;
    }

    /// <summary>
    /// 次の召喚です。
    /// </summary>
    public void Tutorial6_4_ChangeStep4()
    {
        TutorialStep6_4 = Tutorial6_4Phase.step4;
    }

    #endregion

    /// <summary>
    /// 無償石がなくなったら有償石から引く
    /// </summary>
    /// <param name="stone"></param>
    /// <param name="freeStone"></param>
    public void returnStoneNum(int stone,int freeStone,int useStone)
    {
        // Stone holds the total, so it drops by the whole cost; the free stones go first and any
        // remainder comes from the paid ones.
        int sumStone = freeStone - useStone;
        UsrData.Status.Stone -= useStone;
        // Example: freeStone 3 and a cost of 5 give sumStone -2, so payStone drops by 2 and
        // freeStone becomes 0; with freeStone 8 it would become 3.
        if(sumStone < 0)
        {
            UsrData.Status.payStone += sumStone;
            UsrData.Status.freeStone = 0;
        }
        else
        {
            UsrData.Status.freeStone = sumStone;
        }
    }

    /// <summary>
    /// 現在の聖魂石数をかえす
    /// </summary>
    public int returnStoneAllNum()
    { 
        Debug.Log("有償石 [" + UsrData.Status.Stone + "] : 無償石 [" + UsrData.Status.freeStone + "]");
        // The result is the sum of Stone and freeStone.
        int sumStone = UsrData.Status.Stone + UsrData.Status.freeStone;
        return sumStone;
    }
}
