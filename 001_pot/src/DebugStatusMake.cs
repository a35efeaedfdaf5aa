/*
 * Debug screen that lists the units of deck 0 as UnitDetail views, each with a check box, and lets
 * buttons raise or lower unit levels. onLoad queues card resources for every master unit. onInit
 * wires the buttons and enters the init phase, and the first onUpdate builds and lays out the
 * views. Taps change levels by 1 or 5 and redraw, while holding a button repeats its step from
 * UpdateLevel at a rising rate. Checked boxes limit which units change, and OK fades to ui_home.
 */
using UnityEngine;
using System.Collections.Generic;
using pot;
using storepopup;
using pot.menu_data;

public class DebugStatusMake : ui_template
{
    public enum ePhase
    {
        _none_,

        init,
        main,
    }
    
    [SerializeField]
    GameObject prefab;

    [SerializeField]
    GameObject check_box_prefab;

    [SerializeField]
    Transform detail_parent;

    [SerializeField]
    ScrollPane scroll_pane;

    [SerializeField]
    TextButton ok_button;

    [SerializeField]
    TextButton clear_button;

    [SerializeField]
    List<TextButton> debug_button;

    [SerializeField]
    List<DebugCheckBox> check_box;

    /// <summary>
    /// When set, UpdateShow replaces each view's shown stats with DebugBox figures.
    /// </summary>
    [SerializeField]
    bool dps;

    List<UnitDetail> unit_detail = new List<UnitDetail>();



    SortDialog sortDialog;

    ePhase _phase;

    /// <summary>
    /// Hold-to-repeat state: hold marks a hold not yet absorbed, timer gathers time toward delay,
    /// cnt counts repeats at the current delay, and button_id is the held button or -1.
    /// </summary>
    bool hold = false;
    float timer = 0.0f;
    int cnt = 0;
    int button_id = -1;
    float delay = 0.1f;

    protected override bool onLoad()
    {
        List<MstUnitData> list = MstData.LibraryUnit.Data;
        foreach (MstUnitData data in list)
        {
            RuntimeData.requestLoadCard(data, null);
        }
        base.StartCoroutine(RuntimeData.loadResource());

        return true;
    }

    protected override bool onLoading()
    {
        return (!RuntimeData.isLoading);
    }

    protected override bool onInit()
    {

        root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.DollBox).Sentence;
        root.enableAll();

        ok_button.onTapedEvent = ok_onTaped;
        clear_button.onTapedEvent = clear_onTaped;
        scroll_pane.updateBounds();

        foreach (var obj in debug_button)
        {
            if (obj == null)
                continue;
            obj.onTapedEvent = debug_onTaped;
            obj.onHoldedEvent = debug_onHold;
            obj.controlOnReleased = debug_onRelese;
        }

        _phase = ePhase.init;
        return base.onInit();
    }

    protected override bool onStart()
    {
        this.commonButtons.show(global::commonButtons.eState.menu);

        return base.onStart();
    }
    public List<UsrUnitData> DeckUnits
    {
        get
        {
            List<pot.UsrUnitData> list = new List<pot.UsrUnitData>();
            // Builds a new list on each call, empty when deck 0 is missing, so removing entries
            // from it leaves the deck unchanged.
            if (pot.UsrData.Deck.Data[0] == null)
            {
                return list;
            }

            foreach (var unit in pot.UsrData.Deck.Data[0].Units)
            {
                list.Add(unit);
            }

            return list;
        }
    }

    protected override bool onUpdate()
    {
        switch (_phase)
        {
            // Runs once: it builds a view per deck unit, lays them out and refreshes the scroll
            // bounds, then moves to main even when deck 0 is missing.
            case ePhase.init:
                
                List<UsrUnitData> deck = null;
                {
                    if (pot.UsrData.Deck.Data[0] != null)
                    {
                        deck = new List<pot.UsrUnitData>(DeckUnits);
                    }
                }

                if (deck != null)
                {
                    int i = 0;
                    foreach (var data in deck)
                    {
                        // i counts null units too, so check box ids follow deck slots.
                        CreateUnitDetail(data, i);
                        ++i;
                    }

                    UpdateShow();

                    scroll_pane.updateBounds();
                }
                else
                {
                    Debug.LogError("era-");
                }

                _phase = ePhase.main;
                break;
        }

        if (sortDialog != null)
        {
            if (sortDialog.isEnd == true)
            {
                // When the sort dialog ends, its result is saved to both the common buttons and
                // the local settings before the dialog is destroyed.
                if (ui_root.instance != null)
                    ui_root.instance.commonButtons.SortMode = sortDialog.result;

                pot.UsrData.LocalSettings.UsrCardSortMode = sortDialog.result;

                sortDialog.destroy();
                sortDialog = null;
            }
        }

        // Runs every frame to repeat the held button's step.
        UpdateLevel();

        return base.onUpdate();
    }

    private void CreateUnitDetail(pot.UsrUnitData u, int i)
    {
            UnitDetail detail = null;

        // A null unit or a missing prefab creates neither a view nor a check box.
        if (u == null)
            {
                return;
            }

            if (prefab == null)
            {
                return;
            }

            var obj = Instantiate(prefab) as GameObject;

            detail = obj.GetComponent<UnitDetail>();

            detail.transform.parent = detail_parent;
            detail.transform.localPosition = Vector3.zero;

        detail.Init();

            detail.SetUnitData(u);
        detail.DetailButton = false;

        // Each view gets a check box child placed slightly above it and in front of it; boxes are
        // appended to check_box in creation order.
        var chk = Instantiate(check_box_prefab) as GameObject;
        chk.transform.parent = detail.transform;
        chk.transform.localPosition = new Vector3(0, 3, -10);
        var check = chk.GetComponent<DebugCheckBox>();
        check.Id = i;
        check_box.Add(check);
        unit_detail.Add(detail);
    }

    void UpdateShow()
    {
        Vector3 offSetPos = new Vector3(0f, 0f, 0f);
        Vector3 zero = new Vector3(0f, 0f, -1f);

        float rowOffSet = 10f;
        float cellOffSet = -28f;
        int colNum = 5;        

        int cnt = 0;
        // Nulls are removed so that units lines up with the views, which exist only for non-null
        // slots.
        List<UsrUnitData> units = DeckUnits;
        units.RemoveAll(x => x == null);
        foreach (UnitDetail u in unit_detail)
        {
            if (u == null)
            {
                continue;
            }
            // Each view takes the position computed on the previous pass, so view k ends at x 10 ×
            // (k % 5), y -28 × (k / 5); view 6 sits at x 10, y -28.
            u.transform.localPosition = zero;
            zero.x = offSetPos.x + rowOffSet * ((cnt + 1) % colNum);
            zero.y = offSetPos.x + cellOffSet * ((cnt + 1) / colNum);
                // Views were created in deck order for the non-empty slots only; a null view skips
                // ++cnt and shifts later units.
                u.SetUnitData(units[cnt]);
                if (u.UnitData != null && dps == true)
                {
                    // These four lines overwrite the attack, defence, magic defence and range
                    // texts with DebugBox figures computed from a fresh book copy of the unit.
                    u.AttackText = (int)DebugBox.RaiteHp(UsrUnitData.createBookUnitData(u.UnitData.MstID, -1));
                    u.DefenceText = (int)DebugBox.CostRaiteHp(UsrUnitData.createBookUnitData(u.UnitData.MstID, -1));
                    u.MagicDefenceText = (int)DebugBox.AttackSecond(UsrUnitData.createBookUnitData(u.UnitData.MstID, -1));
                    u.RangeText = (int)DebugBox.CostAttackSecond(UsrUnitData.createBookUnitData(u.UnitData.MstID, -1));
                }
                u.DetailButton = false;
            ++cnt;
        }
    }

    void card_onTaped(long idCard, DebugBoxCard objCard)
    {
    }

    void ok_onTaped(Control sender, int id, int status)
    {
        fadeToEnd("ui_home");
    }

    void clear_onTaped(Control sender, int id, int status)
    {
    }

    void debug_onTaped(Control sender, int id, int status)
    {
        // While hold is set, the call only clears it and changes no level; the first repeat of a
        // hold, or a tap arriving before that repeat, is absorbed this way.
        if (hold == true )
        {
            Hold = false;
            return;
        }
        // Ids 0 and 1 step units up or down by one, and ids 2 and 3 by five; any other id changes
        // nothing but still redraws.
        switch (id)
        {
            case 0:
                UnitLevelUp();
                break;
            case 1:
                UnitLevelDown();
                break;
            case 2:
                for (int i = 0; i < 5; i++)
                {
                    UnitLevelUp();
                }
                break;
            case 3:
                for (int i = 0; i < 5; i++)
                {
                    UnitLevelDown();
                }
                break;
        }
        UpdateShow();
    }

    bool Hold
    {
        set
        {
            // Starting a hold resets the repeat delay to 0.03 s and clears the repeat count.
            hold = value;
            if (value == true)
            {
                delay = 0.03f;
                cnt = 0;
            }
        }
    }

    void debug_onHold(Control sender, int id, int status)
    {
        Hold = true;
        button_id = id;
    }

    void debug_onRelese(Control sender, Vector2 pos, Vector2 dif)
    {
        button_id = -1;
    }

    /// <summary>
    /// For a held button 0 to 3, fires at most one step per frame once timer exceeds delay. After
    /// every six steps delay halves (0.03, 0.015, 0.0075 s), so the repeats soon run on every
    /// frame.
    /// </summary>
    void UpdateLevel()
    {
        switch (button_id)
        {
            case 0:
            case 1:
            case 2:
            case 3:
                if (delay < timer)
                {
                    timer = 0.0f;
                    debug_onTaped(null, button_id, 0);
                    cnt++;
                    if(cnt>5)
                    {
                        cnt = 0;
                        delay /= 2.0f;
                    }
                }
                else
                {
                    timer += Time.deltaTime;
                }
                break;
        }

    }

    public void UnitLevelUp()
    {
        // cnt counts non-null units in deck order and picks each one's check box; a unit already
        // at max level still uses up an index. Units past the last check box level up regardless
        // of any box.
        int cnt = 0;
        foreach (var d in DeckUnits)
        {
            if (d == null)
                continue;
            if (d.isLevelMax == true)
            {
                cnt++;
                continue;
            }
            if (check_box != null && check_box.Count > cnt)
            {
                if (check_box[cnt].Check == true)
                {
                    d.Level++;
                }
                cnt++;
            }
            else
            {
                d.Level++;
                cnt++;
            }
        }
    }

    public void UnitLevelDown()
    {
        int cnt = 0;
        foreach (var d in DeckUnits)
        {
            if (d == null)
                continue;
            // Level 1 is the floor; such units keep their box index but stay unchanged.
            if (d.Level <= 1)
            {
                cnt++;
                continue;
            }
            if ( check_box != null && check_box.Count > cnt )
            {
                if (check_box[cnt].Check == true)
                {
                    d.Level--;
                }
                cnt++;
            }
            else
            {
                d.Level--;
                cnt++;
            }
        }
    }
}
