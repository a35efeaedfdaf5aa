/*
 * Lays out acquired items as treasure boxes inside a scroll pane and opens them one by one.
 * setItems builds the grid and resets the open state, then the owner calls doUpdateOpen each frame
 * to step a phase machine. Each step opens a box, waits for its animation and may show doll status
 * until DollStatusEnd, then advances, scrolling the pane after each full block of boxes. OpenSkip
 * starts every box's animation at once. Manual scrolling stays off from setItems until the end
 * phase.
 */
using Calrivio;
using UnityEngine;
using pot;
using System.Collections.Generic;
public class acquirePane : MonoBehaviour
{
    public enum eOpenPhase
    {
        none,
        init,
        next_open,
        open,
        stay,
        status_show,
        status_stay,
        scroll,
        skip_stay,
        end,
    }
    [SerializeField]
    private ScrollPane scrollPane;
    [SerializeField]
    private GameObject cardPrefab;
    [SerializeField]
    private GameObject acquireTreasureBoxPrefab;

    private List<GameObject> items;
    //ドール獲得アニメ
    private eOpenPhase _open_phase;
    private int open_count;
    /// <summary>
    /// Kept equal to open_count by the OpenCount setter and tested against scroll_check_max.
    /// </summary>
    private int scroll_check_count;
    private float scroll_move;
    /// <summary>
    /// Number of boxes opened between auto-scrolls; 10 is two rows of five.
    /// </summary>
    private int scroll_check_max = 10;
    private const float card_y = 9.5f;
    private const float small_card_y = 6.1f;
    private List<AcquireTreasureBox> acquire_treasure_box_list = new List<AcquireTreasureBox>();
    private float scroll_speed = 90.0f;
    /// <summary>
    /// Distance of one auto-scroll; 19 equals two normal rows of 9.5.
    /// </summary>
    private float scroll_amount = 19.0f;

    //-------------------------------
    public eOpenPhase OpenPhase
    {
        get
        {
            return _open_phase;
        }
        // Entering init resets both counters, and entering end hands scrolling back to the user.
        set
        {
            _open_phase = value;

            switch (_open_phase)
            {
                case eOpenPhase.init:
                    open_count = 0;
                    scroll_check_count = 0;
                    break;
                case eOpenPhase.end:
                    scrollPane.ManualScroll = true;
                    break;
            }
        }
    }
    
    //-------------------------------
    public bool isOpenEnd
    {
        get
        {
            return (OpenPhase == eOpenPhase.end);
        }
    }

    //-------------------------------
    public int OpenCount
    {
        get
        {
            return open_count;
        }
        // Keeps the scroll counter in step with the open index.
        set
        {
            open_count = value;
            scroll_check_count = open_count;
        }
    }
    //-------------------------------
    // Use this for initialization
	void Start () {
        
	}
	
    //-------------------------------
    // Update is called once per frame
	void Update () {

    }

    //-------------------------------
    public void UpdateBounds()
    {
        scrollPane.updateBounds();
    }
    //-------------------------------
    public void setItems(List<UsrItemContainer> items, bool small = false)
    {
        scrollPane.ManualScroll = false;
        //クリア
        ObjClear();

        OpenPhase = eOpenPhase.init;
		Vector3 pos = new Vector3 (0, 1.75f, 0);
        // Small mode fits six boxes per row with rows 6.1 apart, so a scroll block is 12 boxes and
        // two rows span 12.2 units.
        if (small)
        {
            // 小さい画像を表示する時は初期表示位置を微調整する
            scroll_check_max = 12;
            scroll_amount = 12.2f;
        }
        
        if (items != null)
        {
            
            foreach (var item in items)
            {
                // Each box gets scrollPane.onMoved, is parented under the pane's client and takes
                // the client's layer so it moves with the pane.
                var tb = AcquireTreasureBox.show(acquireTreasureBoxPrefab, item, scrollPane.onMoved);

                tb.transform.parent = scrollPane.client;

                tb.transform.localPosition = pos;
                setLayer(tb.gameObject, scrollPane.client.gameObject.layer);

                // Small boxes step 6.1 and wrap at 36.6, so x runs 0, 6.1 up to 30.5 before a new
                // row starts. Normal boxes step 9 and wrap at 45, giving five per row.
                if (small)
                {
                    tb.transform.localScale = new Vector3(0.75f, 0.75f, 1f);
                    pos.x += small_card_y;
                    
                    if (pos.x >= 36.6f)
                    {
                        pos.x = 0;
                        pos.y -= small_card_y;
                    }

                }
                else
                {
                    pos.x += 9;
                    
                    if (pos.x >= 45f)
                    {
                        pos.x = 0;
                        pos.y -= card_y;
                    }
                }

                acquire_treasure_box_list.Add(tb);
            }
        }
        else
        {
            // Without items, placeholder cards fill five columns. They are not added to the box
            // list, so doUpdateOpen finds nothing to open and goes to end.
            for (int i = 0; i < 30; ++i)//30は未確定
            {
                AcquireCard card = AcquireCard.show(cardPrefab);
                card.transform.parent = scrollPane.client;
                
                card.transform.localPosition = pos;
                setLayer(card.gameObject, scrollPane.client.gameObject.layer);

                pos.x += 9;

                if (pos.x > 41.5f)
                {
                    pos.x = 0;
                    pos.y -= card_y;
                }
            }

        }
        // Bounds are refreshed after every child is placed so the scroll range matches the grid.
        UpdateBounds();
    }

    //-------------------------------
    public void doUpdateOpen()
    {
        // Each call takes at most one phase step, so a full open cycle spans several frames.
        switch (OpenPhase)
        {
            case eOpenPhase.none:
                // The none phase passes a fixed offset of 3 on y to the pane before starting.
                scrollPane.SetOriginPos(new Vector3(0f, 3f, 0f));
                OpenPhase = eOpenPhase.init;
                break;
            case eOpenPhase.init:
                OpenPhase = eOpenPhase.open;
                break;
            case eOpenPhase.next_open:
                // With max 10: when the tenth box (index 9) finishes, OpenCount becomes 10, 10 %
                // 10 is 0, and the pane scrolls before index 10 opens.
                OpenCount++;

                //スクロールするか
                if (scroll_check_count % scroll_check_max == 0)
                {
                    OpenPhase = eOpenPhase.scroll;
                }
                else
                {
                    OpenPhase = eOpenPhase.open;
                }
                break;
            case eOpenPhase.open:
                // Running past the last box ends the sequence, and an empty list ends at once.
                if (acquire_treasure_box_list.Count > OpenCount)
                {
                    acquire_treasure_box_list[OpenCount].AnimeStart();
                    OpenPhase = eOpenPhase.stay;
                }
                else
                {
                    OpenPhase = eOpenPhase.end;
                }
				break;
			case eOpenPhase.stay:
				if (acquire_treasure_box_list[OpenCount].isEnd)
				{
					OpenPhase = eOpenPhase.status_show;
				}
				break;
			// Only boxes whose Card reports BookCheck pause for the status display; all others
			// advance directly.
			case eOpenPhase.status_show:
                {
                    var is_card = false;
                    var card = acquire_treasure_box_list[OpenCount];

                    if (card != null && card.Card != null)
                    {
                        is_card = card.Card.BookCheck;
                    }

                    if (is_card)
                    {
                        OpenPhase = eOpenPhase.status_stay;
                        card.Card.DollStatusShow();
                    }
                    else
                    {
                        OpenPhase = eOpenPhase.next_open;
                    }
                }
				break;
			case eOpenPhase.status_stay:
				//動作はDollResultDialog
                //終わったらDollStatusEnd
				break;
            case eOpenPhase.scroll:
                if (AutoScroll())
                {
                    OpenPhase = eOpenPhase.open;
                }
				break;
            case eOpenPhase.skip_stay:
                {
                    // Null entries count as finished.
                    bool all_end = true;

                    foreach (var item in acquire_treasure_box_list)
                    {
                        if (item == null)
                        {
                            continue;
                        }
                        if (item.isEnd)
                        {
                            continue;
                        }
                        all_end = false;
                        break;
                    }

                    if (all_end)
                    {
                        OpenPhase = eOpenPhase.end;
                    }

                }
                break;
            case eOpenPhase.end:
                // DONOTING
                break;
        }
    }

    //-------------------------------
    public void OpenSkip()
    {
        // Repeated skips are ignored once skipping has started or the sequence has finished.
        if (OpenPhase == eOpenPhase.skip_stay || OpenPhase == eOpenPhase.end)
        {
            return;
        }
        OpenPhase = eOpenPhase.skip_stay;
        AllOpen();
    }

    //-------------------------------
    //全表示
    private void AllOpen()
    {
        // Starts the animation of every non-null box, including boxes that have already played.
        foreach (var item in acquire_treasure_box_list)
        {
            if (item == null)
            {
                continue;
            }
            item.AnimeStart();
        }
        OpenPhase = eOpenPhase.end;
    }

	//-------------------------------
	public void DollStatusEnd()
	{
		// Calls in any other phase are ignored, so a stray end notice cannot skip a box.
		if (OpenPhase == eOpenPhase.status_stay)
		{
			OpenPhase = eOpenPhase.next_open;
		}
	}

    //-------------------------------
    //スクロールアニメ(true = 終了)
    public bool AutoScroll()
    {
        // At 90 units/s and deltaTime 0.1, steps of 9, 9, then 1 reach 19; the following call
        // resets the counter and returns true.
        if (scroll_move >= scroll_amount)
        {
            scroll_move = 0;
            return true;
        }

        float move = scroll_speed * Time.deltaTime;//一気にスクロール

        if (scroll_amount < scroll_move + move)//超えちゃう場合は端数で移動
        {
            move = scroll_amount - scroll_move;

        }
        scrollPane.SetOriginPos(new Vector3(0, move, 0));

        scroll_move += move;

        return false;
    }

    //-------------------------------
    public void DollStatusSkip()
    {
        //オープンスキップと同じタイミング
        OpenSkip();
    }


    //-------------------------------
    private void setLayer(GameObject gameObject, int layer)
    {
        // Recurses through every descendant, not just direct children.
        gameObject.layer = layer;
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            setLayer(gameObject.transform.GetChild(i).gameObject, layer);
        }
    }

    //-------------------------------
    //クリア
    private void ObjClear()
    {
        // Destroys each tracked box and empties the list before the next set is built.
        foreach (var acquire in acquire_treasure_box_list)
        {
            if (acquire == null)
            {
                continue;
            }
            Destroy(acquire.gameObject);
        }
        acquire_treasure_box_list.Clear();
    }

}
