/*
 * Provides a debug screen for building a test party and writing it into the user's decks. onLoad
 * queues a card load for every master unit, and onLoading holds the screen until that load ends.
 * onInit then wires the buttons and the card box and sets the phase to init. onUpdate copies deck
 * 0 into the working party list once, then drives the hold-to-repeat auto party builder and closes
 * the sort and text dialogs. Tapped cards add new standalone units to the list, and ok_onTaped
 * writes the list into deck 0 (or decks 4 and 5 in multi mode) before fading to "ui_menu".
 */
using UnityEngine;
using System.Collections; // IEnumerator
using System.Collections.Generic;
using System.IO;

using pot;
using pot.calculator;

public class DebugLocalParty : ui_template
{
    /// <summary>
    /// Phase of onUpdate: _none_ until onInit ends, init for the single copy of deck 0 into the
    /// party, then main for the rest of the screen's life.
    /// </summary>
    public enum ePhase
    {
        _none_ = 0,
        init,
        main,
    }

    [SerializeField] private GameObject                     sortDialogPrefab    = null;
    [SerializeField] private DebugBox                       debug_box         = null;
    [SerializeField] private ScrollPane                     scroll_pane         = null;
    [SerializeField] private DebugPartyShow                debug_party_show     = null;

    [SerializeField] private TextButton                     ok_button           = null;
    [SerializeField] private TextButton                     clear_button        = null;
    [SerializeField] private TextButton                     shuffle_button      = null;
    [SerializeField] private TextButton                     raite_hp            = null;
    [SerializeField] private TextButton                     cost_raite_hp       = null;
    [SerializeField] private TextButton                     nocreate_shuffle_button = null;

    [SerializeField] private bool                           debag               = false;

    /// <summary>
    /// Both are checked in ok_onTaped: the party is saved first and then replaced by the file
    /// contents, so with both on the loaded list is the one written to the decks.
    /// </summary>
    [SerializeField] private bool                           party_load          = false;
    [SerializeField] private bool                           party_save          = false;

    [SerializeField] private SortButton                     sortButton          = null;
    [SerializeField] private TextButton                     r_sort              = null;

    /// <summary>
    /// Raises the tap cap from 8 to 16 and makes ok_onTaped fill decks 4 and 5 instead of deck 0.
    /// </summary>
    [SerializeField] private bool                           multi_mode = false;


    /// <summary>
    /// Set by shuffle_onHold and cleared in onUpdate once mouse button 0 is up and no touches
    /// remain.
    /// </summary>
    private bool                            hold = false;
    /// <summary>
    /// Time since the last auto build. At 60 fps (about 0.0167 s a frame) the timer reads 0, then
    /// 0.0167, then 0.033, which passes the 0.03 delay, so a party is rebuilt every third frame.
    /// </summary>
    private float                           timer = 0;
    private int                             cnt = 0;
    private float                           delay = 0.03f;
    /// <summary>
    /// Passed to DebugAutoPartyCreate; it is false only while the held button reports group 2.
    /// </summary>
    private bool                            auto_create = true;



    [SerializeField] private GameObject         textDialogPrefab = null;

    private SortDialog                          sortDialog = null;
    private CommonDialog                        text_dialog = null;

    /// <summary>
    /// Working list: it can hold units copied from deck 0, standalone units made on tap, auto-built
    /// units, or units loaded from the id file.
    /// </summary>
    private List<UsrUnitData>                     party = new List<UsrUnitData>();

    private ePhase _phase = ePhase._none_;


	/// <summary>
	/// Every master unit's card is requested here, so no card shown later in the box needs its own
	/// load.
	/// </summary>
	protected override bool onLoad()
	{

        //------- prewarms.
        List<MstUnitData> _units = MstData.LibraryUnit.Data;

        foreach (MstUnitData _unit in _units)
        {
            RuntimeData.requestLoadCard(_unit);
        }

        StartCoroutine(RuntimeData.loadResource());

		return (true);
	}


	protected override bool onLoading()
	{
        return (!RuntimeData.isLoading);
	}


	protected override bool onInit()
	{
		root.telopBar.Text	= MstData.LibraryTelopData.GetTelopData(MstLibraryTelopData.SecenKind.DollBox).Sentence;

		root.enableAll();

        // Only one sort dialog can be open: the tap is ignored until onUpdate destroys the current
        // one and sets the field back to null.
        sortButton.onTapedEvent = delegate(Control sender, int id, int value1)
        {
            if( sortDialog == null )
            {
                sortDialog = SortDialog.show( sortDialogPrefab, commonButtons.SortMode );
                sortDialog.gameObject.transform.parent = this.gameObject.transform;
            }
        };



        ok_button.onTapedEvent              = ok_onTaped;
        clear_button.onTapedEvent           = clear_onTaped;
        shuffle_button.onTapedEvent         = shuffle_onTaped;
        shuffle_button.onHoldedEvent        = shuffle_onHold;
        nocreate_shuffle_button.onTapedEvent = shuffle_onTaped;
        nocreate_shuffle_button.onHoldedEvent = shuffle_onHold;
        // These buttons share shuffle_onTaped; the group id each button reports picks the sort
        // kind.
        raite_hp.onTapedEvent               = shuffle_onTaped;
        cost_raite_hp.onTapedEvent          = shuffle_onTaped;




        debug_box.onSelectCardEvent     = card_onTaped;
        debug_box.showBox( 6, 0, SortDialog.eResult._none_ );


        debug_party_show.Init();


        scroll_pane.updateBounds();

        r_sort.onTapedEvent = delegate(Control sender, int id, int value1)
        {
            debug_box.sortRType();
        };




        // The phase is set last, so the init branch of onUpdate runs only after every handler is
        // wired.
        _phase  = ePhase.init;

		return (base.onInit());
	}


	protected override bool onStart()
	{
        commonButtons.show( global::commonButtons.eState.doll_party );

        return (base.onStart());
	}


	protected override bool onUpdate()
	{
        switch( _phase )
        {
            case ePhase.init:
                {
                    // Stays null when deck 0 is missing, and PartyShow then receives null.
                    // Otherwise it copies every slot, empty ones included, so the display keeps
                    // the gaps while party gets only the filled slots.
                    List<UsrUnitData>   check_unit = null;

                    if(UsrData.Deck.Data[0] != null)
                    {
                        check_unit = new List<UsrUnitData>();
                        int count = 0;
                        foreach (UsrUnitData unit in UsrData.Deck.Data[0].Units)
                        {
                            check_unit.Add(UsrData.Deck.Data[0].Units[count]);
                            count++;
                        }


                        count = 0;
                        foreach (UsrUnitData unit in check_unit)
                        {
                            if(unit != null)
                            {
                                party.Add(unit);
                            }

                            if(count == 0)
                            {
                                count++;
                            }
                            else
                            {
                                count++;
                            }
                        }
                    }

                    debug_party_show.PartyShow(check_unit);
                    _phase  = ePhase.main;
                }
                break;

            case ePhase.main:
                // Checking both the mouse and touches lets either kind of release end the repeat.
                if(hold && !Input.GetMouseButton(0) && Input.touchCount == 0)
                {
                    hold = false;
                }
                if(hold)
                {
                    if(delay < timer)
                    {
                        timer = 0;
                        cnt+= 1;

                        AoutParty(auto_create);
                        // A set holds each unit reference once, so a smaller set than list means
                        // the auto builder put the same unit in twice; the run count and both
                        // sizes are logged and the editor is paused.
                        HashSet<UsrUnitData>    check = new HashSet<UsrUnitData>(party);

                        if(check.Count != party.Count)
                        {
                            Debug.Log("重複,実行回数:" + cnt);
                            Debug.Log(check.Count + ":" + party.Count);
                            Debug.Break();
                        }
                    }
                    else
                    {
                        timer += Time.deltaTime;
                    }
                }
                break;
        }

        // The chosen order is stored in the common buttons and the local settings, applied to the
        // box, and the dialog is destroyed and cleared so it can be opened again.
        if( sortDialog != null && sortDialog.isEnd )
        {
            if( ui_root.instance != null )
            {
                ui_root.instance.commonButtons.SortMode = sortDialog.result;
            }

            debug_box.sort( sortDialog.result );
            UsrData.LocalSettings.UsrCardSortMode       = sortDialog.result;
            sortDialog.destroy();
            sortDialog              = null;
        }


        // Yes sets multi_debug_battle true; any other result sets it false and returns at once,
        // skipping base.onUpdate. Both paths fade to "ui_menu".
        if( text_dialog != null && text_dialog.isEnd )
        {
            switch( text_dialog.result )
            {
                case CommonDialog.eResult.yes:
                    RuntimeData.multi_debug_battle = true;
                    break;

                default:
                    RuntimeData.multi_debug_battle = false;
                    fadeToEnd( "ui_menu" );
                    return true;
            }
            fadeToEnd( "ui_menu" );
        }



		return (base.onUpdate());
	}

    /// <summary>
    /// Each tap creates a new standalone unit from the tapped card's master id, so tapping one card
    /// twice gives two distinct units. Taps past 8 units (16 in multi mode) are ignored.
    /// </summary>
    private void card_onTaped( long idCard, DebugBoxCard objCard )
    {
        int max = 8;
        if(multi_mode == true)
        {
            max = 16;
        }

        if(party.Count >= max)
        {
            return;
        }

        party.Add(UsrUnitData.createStandalone(objCard.mstUnit.Id));

        debug_party_show.PartyShow(party);
    }

    /// <summary>
    /// Group 2 sorts the box by c_dps, 3 by rHp, 4 by c_rHp and any other group by dps; the rarity
    /// filter is always _none_.
    /// </summary>
    void shuffle_onTaped(Control sender, int group, int id)
    {
        RarityKind      rarity = RarityKind._none_;

        switch(group)
        {
            case 2:
                debug_box.sortDebugFilter(rarity, DebugBox.DebugSortKind.c_dps );
                break;

            case 3:
                debug_box.sortDebugFilter(rarity, DebugBox.DebugSortKind.rHp);
                break;

            case 4:
                debug_box.sortDebugFilter(rarity, DebugBox.DebugSortKind.c_rHp);
                break;

            default:
                debug_box.sortDebugFilter(rarity, DebugBox.DebugSortKind.dps);
                break;
        }
    }
    /// <summary>
    /// Starts the repeat in onUpdate; holding a group 2 button rebuilds with creation turned off.
    /// </summary>
    void shuffle_onHold(Control sender, int group, int id)
    {
        hold = true;
        if(group == 2)
        {
            auto_create = false;
        }
        else
        {
            auto_create = true;
        }
    }


    /// <summary>
    /// Does nothing when deck 0 is missing. An empty party is filled by the auto builder first, and
    /// every non-null unit is appended to the user's units before the decks are refilled.
    /// </summary>
    void ok_onTaped( Control sender, int group, int id )
    {
        if(UsrData.Deck.Data[0] == null)
        {
            return;
		}


        if(party == null || party.Count <= 0)
        {
            AoutParty(auto_create);
        }


        if(party_save == true)
        {
            TextLog();
        }

        if(party_load == true)
        {
            TextLoad();
        }


        int     count = 0;
        foreach (UsrUnitData unit in party)
        {
            if(unit == null)
            {
                continue;
            }

            UsrData.appendUnit(unit);
        }

        count = 0;
        // Every slot after slot 0 of the target decks is emptied before the refill, so no units
        // from an earlier party stay behind.
        if (multi_mode == true)
        {


            foreach (UsrUnitData unit in UsrData.Deck.Data[5].Units)
            {
                if (count == 0)
                {
                    count++;
                }
                else
                {
                    UsrData.Deck.Data[4].setUnit(count, null);
                    UsrData.Deck.Data[5].setUnit(count, null);
                    count++;
                }


            }
        }
        else
        {

            foreach (UsrUnitData unit in UsrData.Deck.Data[0].Units)
            {
                if (count == 0)
                {
                    count++;
                }
                else
                {
                    UsrData.Deck.Data[0].setUnit(count, null);
                    count++;
                }


            }
        }

        count = 0;

        if (multi_mode == true)
        {
            // Units are matched by reference and placed in the order of UsrData.Unit.Data, not
            // party order. The first 8 matches go to deck 4; later ones go to deck 5, so the 11th
            // match (count 10) lands in deck 5 slot 2.
            int max = 8;

            foreach (UsrUnitData data in UsrData.Unit.Data)
            {
                if (data == null)
                {
                    continue;
                }
                foreach (UsrUnitData unit in party)
                {
                    if (unit != data)
                    {
                        continue;
                    }

                    if (count >= max)
                    {
                        UsrData.Deck.Data[5].setUnit(count - max, unit);
                    }
                    else
                    {
                        UsrData.Deck.Data[4].setUnit(count, unit);
                    }
                    count++;
                    break;
                }
            }
        }
        else
        {
            foreach (UsrUnitData data in UsrData.Unit.Data)
            {
                if (data == null)
                {
                    continue;
                }


                // Placement stops once count passes 15, so deck 0 receives at most 16 units.
                if (count > 15)
                {
                    break;
                }

                foreach (UsrUnitData unit in party)
                {
                    if (unit == null)
                    {
                        continue;
                    }

                    if (unit != data)
                    {
                        continue;
                    }

                    UsrData.Deck.Data[0].setUnit(count, unit);
                    count++;
                    break;

                }
            }
        }

        // Only the list is copied: later changes to party do not change the stored list, but the
        // unit objects are shared.
        RuntimeData._temp_debug_party = new List<UsrUnitData>(party);
        {
            fadeToEnd( "ui_menu" );
        }
    }

    /// <summary>
    /// Deletes the standalone units, has DebugMenu build a party, then reloads party from the
    /// filled slots of deck 0 and redraws it. The hold repeat calls this every cycle.
    /// </summary>
    public void AoutParty(bool create)
    {
        DebugMenu.StandaloneAllDelete();
        DebugMenu.DebugAutoPartyCreate(create);
        party.Clear();

        int count = 0;
        foreach (UsrUnitData unit in UsrData.Deck.Data[0].Units)
        {

            if (unit == null)
            {
                count++;
            }
            else
            {
                party.Add(unit);
                count++;
            }
        }

        debug_party_show.PartyShow(party);
    }

    /// <summary>
    /// Empties the list and the standalone units only; the decks stay as they are until OK is
    /// tapped.
    /// </summary>
    void clear_onTaped(Control sender, int group, int id)
    {
        DebugMenu.StandaloneAllDelete();
        party.Clear();

        debug_party_show.PartyShow(party);
    }



    /// <summary>
    /// Splits the text on commas and drops any text after the last comma, so "101,205," yields two
    /// ids. A missing asset leaves party untouched, and an empty field between two commas makes
    /// int.Parse throw.
    /// </summary>
    void TextLoad()
    {
        string file_name = "mst_unit_id_party";
        TextAsset results = Resources.Load(file_name) as TextAsset;
        if(results == null)
        {
            return;
        }

        string resource = results.text;
        List<string>   lists = new List<string>();
        string      temp = string.Empty;
        foreach(var p in resource)
        {
            if(p == ',')
            {
                lists.Add(temp);
                temp = string.Empty;
            }
            else
            {
                temp += p;
            }
        }



        party.Clear();
        foreach(var p in lists)
        {
            party.Add(UsrUnitData.createStandalone(int.Parse(p)));
        }
    }
    /// <summary>
    /// Writes each non-null unit's master id followed by a comma, the format TextLoad reads,
    /// replacing the text file of that name under the project's Resources folder.
    /// </summary>
    void TextLog()
    {
        string results = string.Empty;

        foreach(var p in party)
        {
            if(p == null)
            {
                continue;
            }
            results += string.Format("{0},", p.MstUnitData.Id);
        }



        Debug.Log(results);
        FileInfo    info = new FileInfo(Application.dataPath + "/Resources/" + "mst_unit_id_party" + ".txt");
        StreamWriter    writer = info.CreateText();

        writer.Write(results);
        writer.Flush();
        writer.Close();
    }

    /// <summary>
    /// Calls kickServerData on UsrData before the base class disposes the screen.
    /// </summary>
    public override void dispose()
	{
        UsrData.kickServerData();
		base.dispose();
	}
}
