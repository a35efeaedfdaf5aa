/*
 * Debug party editor that shows one doll_party_0 panel per party on a horizontally scrolling strip
 * and keeps the shown page in step with SelectedParty. onInit binds each panel to a deck index,
 * restores the page and lays the panels out around it. Drags move page_base directly. Each normal
 * update eases the strip toward a whole page, and when it settles after passing the change
 * threshold, PageChange steps the page and UpdateDeckPosition re-lays the panels. Arrow taps drive
 * the same easing with a fixed offset, and virtual Tutorial hooks let subclasses step in.
 */
using UnityEngine;
using System.Collections.Generic;
using RestrictionChecker;
using pot;
using pot.menu_data;


public class DebugSetParty : ui_template
{
    /// <summary>
    /// Width of one page in local units; the strip sits at x = -page × PAGE_W, so page 2 is at x
    /// -144.
    /// </summary>
    private const float PAGE_W = 72f;

    public enum eEditDeck
    {
        quest,
        defece,
        ofence,
        tutorial,
    }

    public delegate void onObjectShow(bool flag);

    [SerializeField]
    protected eEditDeck deck_mode;

    [SerializeField]
    private Transform page_base;

    [SerializeField]
    protected doll_party_0[] dollParty;

    [SerializeField]
    private pages pages;

    [SerializeField]
    private GameObject cardSelectDialogPrefab;

    [SerializeField]
    private GameObject sortDialogPrefab;

    [SerializeField]
    private TextButton leftArrow;
    [SerializeField]
    private TextButton rightArrow;
    [SerializeField]
    private BoxCollider2D crtlArrow;

    private int selected_page;
    /// <summary>
    /// Highest page index, dollParty.Length - 1; PageChange wraps within 0..page_max.
    /// </summary>
    private float page_max;
    SortDialog sortDialog;
    private eUpdatePhase _update_phase;
    private int center_pos;
    /// <summary>
    /// Added to page_base x on each normal update, scaled to a 60 fps frame, and multiplied by 0.9
    /// per update; a drag resets it to 0.
    /// </summary>
    private float velosity;
    /// <summary>
    /// True while a panel is pressed; NormalUpdate then leaves the strip to the drag.
    /// </summary>
    private bool focus;
    /// <summary>
    /// Set when a release or an arrow move has passed the change threshold; the next settle near a
    /// whole page consumes it to step PageChange.
    /// </summary>
    private bool changeScroll;
    private bool skip_change;
    private bool arrow_change;
    private int skip_end;
    /// <summary>
    /// Fixed page fraction (+0.2 or -0.2) that stands in for the measured one while an arrow change
    /// runs.
    /// </summary>
    private float arrow_page;
    private int end_page;
    /// <summary>
    /// Panel 0's local x and y, captured in onInit and added to every position UpdateDeckPosition
    /// sets.
    /// </summary>
    private Vector3 startPartyPos = Vector3.zero;
    /// <summary>
    /// Change thresholds on the page fraction: 0.2 when the strip has moved left of the press
    /// point, 0.8 otherwise.
    /// </summary>
    private float change_raito_right = 0.8f;
    private float change_raito_left = 0.2f;
    /// <summary>
    /// Page the panels were last laid out for; it starts at -1 so the first layout is not skipped.
    /// </summary>
    private int now_page = -1;
    private Vector3 pressed_pos = Vector3.zero;

    public enum eUpdatePhase
    {
        normal,
        skip,
    }

    private eUpdatePhase UpdatePhase
    {
        get
        {
            return _update_phase;
        }
        set
        {
            _update_phase = value;
        }
    }

    /// <summary>
    /// Handed to each panel as onPagesShow so that a panel can hide or show the page indicator and
    /// both arrows.
    /// </summary>
    public void party_onPagesShow(bool flag)
    {
        if (this.pages != null)
            this.pages.gameObject.SetActive(flag);
        if (leftArrow != null)
            leftArrow.gameObject.SetActive(flag);
        if (rightArrow != null)
            rightArrow.gameObject.SetActive(flag);
    }

    /// <summary>
    /// A pending sort dialog's result is copied to the common sort buttons before the dialog is
    /// destroyed.
    /// </summary>
    public override void dispose()
    {
        pot.UsrData.kickServerData();
        if (sortDialog != null)
        {
            if (ui_root.instance != null)
                ui_root.instance.commonButtons.SortMode = sortDialog.result;

            sortDialog.destroy();
            sortDialog = null;
        }

        base.dispose();
    }

    public override void onBackTaped()
    {
        base.onBackTaped();
    }

    /// <summary>
    /// override してデータを読み込む一番最初の処理を書く
    /// 読み込みは戻り値が「真」の場合、成功とみなす
    /// 読み込み完了時は、ui_template が判断するので書かない
    /// あくまで「読み込み処理」だけ！RuntimeDataに書かない
    /// </summary>
    /// <returns></returns>
    protected override bool onLoad()
    {
        // Queues card resources for every unit in box 0, then starts a single loading coroutine;
        // onLoading reports done once RuntimeData stops loading.
        System.Collections.Generic.List<pot.UsrUnitData> deck = pot.UsrData.GetUnitBox(0);
        foreach (pot.UsrUnitData data in deck)
        {
            RuntimeData.requestLoadCard(data.MstUnitData, null);
        }

        TutorialLoad();

        base.StartCoroutine(RuntimeData.loadResource());

        return true;
    }

    protected virtual void TutorialLoad()
    {

    }

    protected override bool onLoading()
    {
        return (!RuntimeData.isLoading);
    }

    /// <summary>
    ///
    /// 「ロード処理」が完了したら呼ばれる
    ///　ここで、UIの初期化をする
    ///
    /// </summary>
    /// <returns></returns>
    protected override bool onInit()
    {

        root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.DollParty).Sentence;

        if (ui_root.instance != null)
            ui_root.instance.commonButtons.onSortEvent = null;

        // Deck index for panel 0; panel i gets deck i + fst_num.
        int fst_num = 0;
        switch (deck_mode)
        {
            case eEditDeck.quest:
                break;
            case eEditDeck.defece:
                fst_num = 6;
                break;
            case eEditDeck.ofence:
                fst_num = 7;
                break;
            case eEditDeck.tutorial:
                fst_num = 0;
                break;
        }



        if (pages != null)
        {
            pages.init(dollParty.Length);
            pages.page = 0;
            page_max = dollParty.Length - 1;
        }

        for (int i = 0; i < dollParty.Length; i++)
        {
            doll_party_0 obj = dollParty[i];
            obj.init(i + fst_num, true, null);
            obj.onPagesShow = party_onPagesShow;

            obj.controlOnPressed = deck_onPressed;
            obj.controlOnReleased = deck_onReleased;
            obj.controlOnMoved = deck_onMoved;
            obj.controlOnFlicked = deck_onFlicked;
        }

        if (this.pages != null)
        {
            // SelectedParty is 1-based and pages are 0-based; PageChange's setter writes it back as
            // page + 1.
            this.pages.page = SelectedParty - 1;

            if (dollParty != null && dollParty[0] != null)
            {
                // Added to the zero start value, so startPartyPos holds panel 0's position as
                // placed in the scene.
                startPartyPos += new Vector3(dollParty[0].transform.localPosition.x, dollParty[0].transform.localPosition.y, 0f);
            }

            // UpdateDeckPosition skips a page equal to now_page. This call lays out the saved
            // page, the calls for page - 1 and page + 1 lay out again, and the last call always
            // runs because now_page was just set to page + 1.
            UpdateDeckPosition(this.pages.page);

            now_page = (int)pages.page;
            UpdateDeckPosition(this.pages.page - 1);
            UpdateDeckPosition(this.pages.page + 1);
            UpdateDeckPosition(this.pages.page);
        }

        if (leftArrow != null)
        {
            leftArrow.onTapedEvent = leftArrow_onTaped;
        }
        if (rightArrow != null)
        {
            rightArrow.onTapedEvent = rightArrow_onTaped;
        }

        TutorialInit();


        return base.onInit();
    }

    protected virtual bool TutorialInit()
    {

        return false;
    }

    protected override bool onUpdate()
    {
        switch (UpdatePhase)
        {
            case eUpdatePhase.normal:
                NormalUpdate();
                break;
            case eUpdatePhase.skip:
                break;
        }
        return base.onUpdate();
    }

    protected virtual bool TutorialUpdate()
    {
        return false;
    }

    void NormalUpdate()
    {
        if (TutorialUpdate() == true)
        {
            return;
        }
        // page is the strip position measured in pages: x -100 gives 1.39, a fraction of 0.39.
        Vector3 page_pos = page_base.localPosition;
        float page = -(page_pos.x / PAGE_W);

        // While a panel is pressed, the drag owns the position, and neither easing nor page
        // stepping runs.
        if (focus == true)
            return;

        velosity = velosity * 0.9f;

        page = -(page_pos.x / PAGE_W);
        float offset_page = page % 1.0f;
        // During an arrow change the fixed arrow_page replaces the measured fraction, so the strip
        // moves by a constant step each update instead of easing.
        if (ArrowChange == true || skip_change == true)
        {
            offset_page = arrow_page;
        }

        float rate_ = 0.5f;
        if (pressed_pos.x > page_base.localPosition.x)
        {
            rate_ = change_raito_left;
        }
        else
        {
            rate_ = change_raito_right;
        }

        // Each update closes 20% of the gap, moving forward to the next whole page past the
        // threshold and back otherwise. After a leftward drag (threshold 0.2), x -100 has fraction
        // 0.39 > 0.2, so x moves by -(0.61 × 0.2 × 72) ≈ -8.8 to -108.8, heading for -144.
        if (offset_page > rate_)
        {
            offset_page = -((1.0f - offset_page) * 0.2f * PAGE_W);
        }
        else
        {
            offset_page = (offset_page) * 0.2f * PAGE_W;
        }
        // Velocity is scaled by deltaTime over a 60 fps frame, so its effect does not depend on
        // frame rate.
        page_pos.x += offset_page + velosity * (Time.deltaTime / 0.016666668f);

        page_base.localPosition = page_pos;

        // An arrow change ends as soon as the fraction crosses PageChangeStroke's threshold;
        // changeScroll then lets the branch below step the page once the strip settles.
        if (ArrowChange == true)
        {
            float now_page_x = -(page_pos.x / PAGE_W) % 1.0f;
            if (PageChangeStroke(now_page_x) == true)
            {
                changeScroll = true;
                ArrowChange = false;
            }
        }
        else
        {
            float now_page_x = -(page_pos.x / PAGE_W) % 1.0f;
            // The strip counts as settled within 0.05 of a whole page. The step direction comes
            // from the strip's position relative to the press point; equal positions step nothing.
            // UpdateDeckPosition then re-centres the strip.
            if (PagePosFit(now_page_x) == true && changeScroll == true)
            {
                changeScroll = false;
                if (pressed_pos.x > page_base.localPosition.x)
                {
                    ++PageChange;
                }
                else if (pressed_pos.x < page_base.localPosition.x)
                {
                    --PageChange;
                }
                UpdateDeckPosition(this.pages.page);
            }
        }
    }

    /// <summary>
    /// Reports whether fraction f has passed the change threshold for the current direction: left
    /// of the press point needs f &gt; 0.2, otherwise f &lt; 0.8. A drag from x -144 to -165 gives
    /// f 0.29 and returns true.
    /// </summary>
    bool PageChangeStroke(float f)
    {
        float rate_ = 0.5f;
        if (pressed_pos.x > page_base.localPosition.x)
        {
            rate_ = change_raito_left;
            if (f > rate_)
                return true;
        }
        else
        {
            rate_ = change_raito_right;
            if (f < rate_)
                return true;
        }

        return false;
    }

    bool PagePosFit(float f)
    {
        if (f < 0.05f || f > 0.95f)
            return true;
        return false;
    }

    int PageChange
    {
        get
        {
            // Without a page indicator, the getter reports the last index and the setter ignores
            // writes.
            if (this.pages == null)
                return dollParty.Length - 1;

            return this.pages.page;
        }

        set
        {
            if (this.pages == null)
                return;

            int val = value;
            // Negative values wrap once from the end, and the modulo wraps values past the end.
            // With five panels (page_max 4), -1 becomes 4 and 5 becomes 0. SelectedParty receives
            // the 1-based result.
            if (val < 0)
            {
                val = ((int)page_max) + val + 1;
            }
            this.pages.page = (val % ((int)page_max + 1));
            selected_page = (int)this.pages.page;
            SelectedParty = selected_page + 1;
        }
    }

    /// <summary>
    /// The page shown, counted from 1: the quest party (Status.DeckID) here, sent with party/select on leaving.
    /// </summary>
    protected virtual int SelectedParty
    {
        get { return pot.UsrData.Status.DeckID; }
        set { pot.UsrData.Status.DeckID = value; }
    }

    private void UpdateDeckPosition(int page)
    {

        if (page == now_page)
            return;

        now_page = (int)page;

        // center_index_left + center_index_right always equals Length, so center_index ends as
        // Length / 2 - 1.
        int center_index = (dollParty.Length / 2);

        int center_index_left = center_index;
        int center_index_right = dollParty.Length - center_index;
        if (center_index_left + center_index_right == dollParty.Length)
        {
            center_index--;
        }
        center_pos = center_index;
        for (int i = 0; i < dollParty.Length; i++)
        {
            // Slot i takes panel (now_page - center_index + i + 1 + 4) mod Length. With five
            // panels and now_page 0, slots 0 to 4 get panels 4, 0, 1, 2, 3.
            int dolly_index = now_page - center_index + i + 1;
            if (dolly_index < 0)
            {
                dolly_index = (int)dollParty.Length + dolly_index;
            }

            dolly_index %= dollParty.Length;
            dolly_index += 4;
            dolly_index %= dollParty.Length;

            Vector3 pos = dollParty[dolly_index].transform.localPosition;
            // Slots are PAGE_W apart, counted from panel 0's starting x.
            pos.x = PAGE_W * i;
            pos += startPartyPos;

            dollParty[dolly_index].transform.localPosition = pos;
        }

        {
            // Moves the strip so slot center_pos + 1 sits at x 0; five panels give x -144, which
            // also resets the page fraction to 0.
            page_base.localPosition = new Vector3(-(PAGE_W * (center_pos + 1)), page_base.localPosition.y, page_base.localPosition.z);
        }
    }

    void deck_onPressed(Control sender, Vector2 pos, Vector2 dif)
    {
        // Records the strip position at press time; the later direction checks compare against it.
        focus = true;
        pressed_pos = page_base.localPosition;
    }
    void deck_onReleased(Control sender, Vector2 pos, Vector2 dif)
    {
        focus = false;
        Vector3 page_pos = page_base.localPosition;
        float page = -(page_pos.x / PAGE_W);
        float offset_page = page % 1.0f;

        // Decides at release whether the drag went far enough to change page; NormalUpdate acts on
        // this once the strip settles.
        changeScroll = PageChangeStroke(offset_page);
    }
    protected virtual void deck_onMoved(Control sender, Vector2 pos, Vector2 dif)
    {
        Vector3 pp = page_base.localPosition;
        pp.x += dif.x;
        page_base.localPosition = pp;
        // A drag cancels any remaining velocity.
        velosity = 0f;
    }
    void deck_onFlicked(Control sender, Vector2 pos, Vector2 dif)
    {
    }
    bool ArrowChange
    {
        get
        {
            return this.arrow_change;
        }
        set
        {
            this.arrow_change = value;
            // crtlArrow's collider is enabled only while an arrow change runs.
            crtlArrow.enabled = (value);
        }
    }

    bool ArrowTapedEvent()
    {
        // A new arrow move is refused while one is running or while any panel's select dialog is
        // open.
        if (ArrowChange == true)
            return false;

        foreach (var dolly in dollParty)
        {
            if (dolly == null)
                continue;

            if (dolly.SelectDialogActive == true)
                return false;
        }

        ArrowChange = true;
        end_page = selected_page;
        pressed_pos = page_base.localPosition;

        return true;
    }
    void leftArrow_onTaped(Control sender, int id, int status)
    {
        if (ArrowTapedEvent() == false)
            return;

        // A press point one unit right of the strip makes the direction checks treat the strip as
        // moved left, together with a fixed fraction of +0.2.
        pressed_pos.x = page_base.localPosition.x + 1f;
        arrow_page = 0.2f;
    }
    void rightArrow_onTaped(Control sender, int id, int status)
    {
        if (ArrowTapedEvent() == false)
            return;

        // A press point one unit left of the strip, together with a fixed fraction of -0.2.
        pressed_pos.x = page_base.localPosition.x - 1f;
        arrow_page = -0.2f;
    }

    public override bool onFocus(bool value)
    {
        if (value == true)
        {
            // selected_page is written only by the PageChange setter, so it stays 0 until the
            // first page change.
            dollParty[selected_page].SelectDialogConversionChk();
        }
        return base.onFocus(value);
    }
}
