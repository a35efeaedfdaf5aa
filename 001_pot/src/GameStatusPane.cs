/*
 * Gives other code access to the battle screen's sub-panels, forwards initialisation and per-frame
 * updates to them, and runs a multiplayer quick-comment feature. Init builds a scrollable list of
 * preset phrases from commentPrefab. Tapping a phrase sends its Id and the local seat through
 * ui_multi_battle_main and closes the list. Incoming comments go through MultiCommentSet into one
 * speech bubble per seat, and Update counts each bubble down and hides it after three seconds.
 * MultiInit must supply the local seat and the battle main object before any comment is shown or
 * tapped.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

using calrivio;

/// <summary>
/// ゲームの状態を説明する為のパネルを管理するクラスです。
/// </summary>
public class GameStatusPane : MonoBehaviour {
	/// <summary>
	/// Negative, so each panel sits below the previous one: the panel at index 3 is placed at y =
	/// -16.5.
	/// </summary>
	private const float panel_span = -5.5f; // パネル間隔
    private const float comment_deaw_time = 3.0f; // コメント表示時間

	[SerializeField]
	private NextWaveEnemy nextWaveEnemy;
	[SerializeField]
	private NextEnemyShow nextEnemyShow;
	[SerializeField]
	private SpriteRenderer bg_sprite;
	[SerializeField]
	private DropItemCheck[] dropItemIcons;
	[SerializeField]
	private GameObject menuButton;
	[SerializeField]
	private headerNum sortie;
	[SerializeField]
	private BattleJarManager battleJarManager;
	[SerializeField]
	private AcquireTelopManager acquireTelopManager;
	[SerializeField]
	private CharaBalloonManager charaBalloonManager;
    [SerializeField]
    private TurnTimer turnTimer;
    [SerializeField]
    private GameObject ChoiceWindow = null;
    [SerializeField]
    private ScrollPane CommentScroll = null;
    [SerializeField]
    private GameObject commentPrefab = null; // コメントパネルのプレハブ
    [SerializeField]
    private GameObject MyFukidashi;
    [SerializeField]
    private TextMesh MyFukidashiText;
    [SerializeField]
    private GameObject[] OtherFukidashi;
    [SerializeField]
    private TextMesh[] OtherFukidashiText;

    private WaveManager enemWaveManager;

    private ui_multi_battle_main ui_multi_battle_main = null;
    /// <summary>
    /// Local player's seat, 0 to 3. It tells the local bubble from the others and is skipped when
    /// mapping seats to OtherFukidashi.
    /// </summary>
    private int myTrunNumber;
    private string[] commentWord = new string[]
    {
        "集まっていこう！",
        "分散しよう！",
        "助けて！！",
        "どこに置く？",
        "上！",
        "下！",
        "左！",
        "右！",
        "真ん中！",
        "ＯＫ！",
        "クリスタル守れ！",
        "入り口来て！",
        "スキルよろしく！",
        "ありがとう！",
        "やった！",
        "スゴイ！"
    };
    private List<multiCommentPanel> comment_list = new List<multiCommentPanel>();
    /// <summary>
    /// Seconds left for each bubble: slot 0 is MyFukidashi and slots 1 to 3 are OtherFukidashi[0]
    /// to [2]. Zero means the bubble is idle.
    /// </summary>
    private float[] comment_time = new float[4];

    public NextWaveEnemy NextWaveEnemy
    {
        get
        {
            return nextWaveEnemy;
        }
    }

    public NextEnemyShow NextEnemyShow
    {
        get
        {
            return nextEnemyShow;
        }
	}

    public SpriteRenderer BgSprite
	{
        get
        {
            return bg_sprite;
        }
	}

    public DropItemCheck[] DropItemIcons
    {
        get
        {
            return dropItemIcons;
        }
    }

    public GameObject MenuButton
    {
        get
        {
            return menuButton;
        }
    }

	public BattleJarManager BattleJarManager
	{
		get
        {
			return battleJarManager;
		}
	}

	public AcquireTelopManager AcquireTelopManager
	{
		get
        {
			return acquireTelopManager;
		}
	}

	public CharaBalloonManager CharaBalloonManager
	{
		get
        {
			return charaBalloonManager;
		}
	}

    public TurnTimer TurnTimer
    {
        get
        {
            return turnTimer;
        }
    }

    public bool CommentListActive
    {
        get { return ChoiceWindow.activeInHierarchy; }
    }

    /// <summary>
    /// Starts at -99, so the first SetSorite call with any other value updates the header.
    /// </summary>
    int now_sortie = -99;

	/// <summary>
	/// インスタンスを初期化します。
	/// </summary>
	/// <param name="wm">WaveManager</param>
	public void Init(WaveManager wm, MainUpdate.AddItem onAddItem, CommandoLogManager commando_log_manager) {
		nextEnemyShow.Init();
		enemWaveManager = wm;
		battleJarManager.Init(onAddItem);
		acquireTelopManager.Init();
		charaBalloonManager.Init();
		// The turn timer is optional, and the turn-timer helpers below also check it for null.
		if( turnTimer != null )
		{
			turnTimer.Init(commando_log_manager);
		}

        // Builds the comment panels, then starts with the list window and every bubble hidden and
        // all four countdowns at zero.
        AppendStageNumberPanel();
        MultiCommentHide();

        for (int i = 0; i < 4; ++i)
        {
            comment_time[i] = 0;
        }
    }

    public void MultiInit(ui_multi_battle_main ui_multi_battle_main,int myTrunNumber)
    {
        this.ui_multi_battle_main = ui_multi_battle_main;
        this.myTrunNumber = myTrunNumber;
    }

    void Update()
    {
        for (int i = 0; i < 4; ++i)
        {
            // Idle slots are skipped, so a bubble that is already hidden is not touched again.
            if (comment_time[i] <= 0)
            {
                continue;
            }
            comment_time[i] -= Time.deltaTime;
            // On the frame the countdown crosses zero, it is clamped back to 0 and the matching
            // bubble is hidden.
            if (comment_time[i] <= 0)
            {
                comment_time[i] = 0;
                if (i == 0)
                {
                    MyFukidashi.SetActive(false);
                }
                else
                {
                    OtherFukidashi[i - 1].SetActive(false);
                }
            }
        }
    }

    private void AppendStageNumberPanel()
    {
        if (commentPrefab == null)
        {
            return;
        }

        int comment_num = commentWord.Length;
        // Builds one panel more than there are phrases. The last one shows a full-width space and
        // has no tap handler, leaving a blank row at the end of the list.
        for (int i = 0; i < comment_num + 1; i++)
        {
            GameObject go = UnityEngine.Object.Instantiate(commentPrefab) as GameObject;

            multiCommentPanel cp = go.GetComponent<multiCommentPanel>();
            go.transform.parent = CommentScroll.origin;
            if( i < comment_num )
            {
                cp.controlOnTaped = MultiCommentPanelOnTaped;
                cp.Comment = commentWord[i];
            }
            else
            {
                cp.Comment = "　";
            }

            // Ids start at 1: the panel for commentWord[0] gets Id 1 and the blank panel gets Id
            // 17. The tap handler sends this Id unchanged.
            cp.Id = 1 + i;

            comment_list.Add(cp);
        }

        ReOrder();
    }

    /// <summary>
    /// Stacks the panels in list order at x = 0, z = 0 and y = index * panel_span, then has the
    /// scroll pane recompute its bounds once every panel is in place.
    /// </summary>
    private void ReOrder()
    {
        int i = 0;
        foreach (multiCommentPanel panel in comment_list)
        {
            Vector3 pos = panel.transform.localPosition;
            pos.x = 0;
            pos.z = 0;
            pos.y = i * panel_span;
            panel.transform.localPosition = pos;
            i++;
        }

        CommentScroll.InitOriginUpdateBounds();
    }

    /// <summary>
    /// 再描画
    /// </summary>
	public void doUpdate() {
		nextEnemyShow.doUpdate();
		charaBalloonManager.doUpdate();
	}

    /// <summary>
    /// Ticks only the turn timer; doUpdate does not touch it.
    /// </summary>
    public void TurnTimerdoUpdate() {
        if( turnTimer != null )
        {
            turnTimer.doUpdate();
        }
    }

	/// <summary>
	/// Returns nextEnemyShow.setNextEnemyData as a delegate, so callers can pass enemy data to the
	/// panel.
	/// </summary>
	public NextEnemyShow.SetNextShowEnemy setNextShowEnemy()
	{
		return nextEnemyShow.setNextEnemyData;
	}

	public void SetSorite( int value)
    {
        // Forwards to the header only when the count changes.
        if (now_sortie != value)
        {
            now_sortie = value;
            sortie.setValue(value);
        }
	}

    public bool TurnTimerEnd
    {
        get
        {
            if (turnTimer == null)
            {
                return false;
            }
            return turnTimer.isEnd;
        }
    }

    public int TurnTimerNum
    {
        set
        {
            if (turnTimer == null)
            {
                return;
            }
            turnTimer.SetTimerNum(value);
        }
    }

    public int WaitTurnNum
    {
        set
        {
            if (turnTimer == null)
            {
                return;
            }
            turnTimer.SetTurnBg(value);
        }
    }

    public void TurnTimerWait()
    {
        if (turnTimer == null)
        {
            return;
        }

        turnTimer.Phase = TurnTimer.ePhase.wait;
    }

    public void MultiCommentHide()
    {
        // When ChoiceWindow is unassigned, the bubbles are left as they are too.
        if (ChoiceWindow == null)
        {
            return;
        }

        ChoiceWindow.SetActive(false);
        MyFukidashi.SetActive(false);
        foreach (GameObject go in OtherFukidashi)
        {
            go.SetActive(false);
        }
    }

    public void MultiCommentListSet(bool active)
    {
        if (ChoiceWindow == null)
        {
            return;
        }

        ChoiceWindow.SetActive(active);
    }

    public void MultiCommentSet(int comment_id,int player_id)
    {
        GameObject fukidashi;
        TextMesh comment;

        int j;

        // Maps a seat to a bubble. The local seat uses MyFukidashi and slot 0, and higher seats
        // shift down by one to skip it. With myTrunNumber 1, seat 0 uses OtherFukidashi[0], seat 2
        // uses [1] and seat 3 uses [2], with countdown slots 1, 2 and 3.
        if (myTrunNumber == player_id)
        {
            fukidashi = MyFukidashi;
            comment = MyFukidashiText;
            j = 0;
        }
        else
        {
            if (myTrunNumber < player_id)
            {
                player_id--;
            }

            fukidashi = OtherFukidashi[player_id];
            comment = OtherFukidashiText[player_id];
            j = player_id + 1;
        }

        fukidashi.SetActive(true);
        // An out-of-range id still shows the bubble, with empty text, and still starts its
        // countdown.
        if (0 <= comment_id && comment_id < commentWord.Length)
        {
            comment.text = commentWord[comment_id];
        }
        else
        {
            comment.text = string.Empty;
        }

        // Resets the countdown, so a new comment from the same seat restarts the full three
        // seconds.
        comment_time[j] = comment_deaw_time;
    }

    public void MultiCommentPosSet(GameObject[] orderCards)
    {
        int k = 0;
        // orderCards is indexed by seat. Each other seat's bubble takes the y of that seat's card,
        // in the same seat-to-bubble order MultiCommentSet uses.
        for (int i = 0; i < 4; ++i)
        {
            if (i == myTrunNumber)
            {
                continue;
            }
            Vector3 pos = orderCards[i].transform.localPosition;
            Vector3 pos2 = OtherFukidashi[k].transform.localPosition;
            pos2.y = pos.y;
            OtherFukidashi[k].transform.localPosition = pos2;
            ++k;
        }
    }

    void MultiCommentPanelOnTaped(Control sender, Vector2 pos, Vector2 dif)
    {
        multiCommentPanel context = sender.gameObject.GetComponent<multiCommentPanel>();
        int comment_id = context.Id;

        // Sends the panel Id and the local seat plus one. ui_multi_battle_main is set only by
        // MultiInit, which must have run first.
        ui_multi_battle_main.CommentAppend(comment_id, myTrunNumber + 1);

        MultiCommentListSet(false);
    }
}
