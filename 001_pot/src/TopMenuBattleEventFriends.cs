/*
 * Defines three top-menu scenes that differ mainly in their tables mapping tap ids to
 * destinations, which TopMenuScene.onTaped resolves. The battle scene also swaps the quest button
 * sprite when a stamina-half event is active. During the tutorial it lets only the quest
 * destination through, and in tutorial step 4 it sends that tap to difficulty selection first. The
 * event scene shows its ranking and daily markers only while the matching sheet ID is nonzero.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 戦闘画面のシーン
/// </summary>
public class TopMenuBattle : TopMenuScene
{
    [SerializeField] private Control multi_party;

    //  クエストボタンにイベントが作動していたらイベントイラストに変更する用
    [SerializeField] public Sprite[] buttonSprite;

    /// <summary>
    /// Id 2 carries the menu: prefix, so the base class opens it with showMenu instead of fading to
    /// a scene.
    /// </summary>
    Dictionary<int, string> m_scenelist = new Dictionary<int, string>()
    {
        { 1, "ui_quest" },
        { 2, "menu:ui_topmenu_event" },
        { 3, "ui_multi_top" },
    };

    protected override Dictionary<int, string> scenelist { get { return m_scenelist; } }

    protected override void onAwake()
    {
        base.onAwake();
    }

    // Use this for initialization
    void Start()
    {
        // Sets the quest button sprite when the scene starts, reading the first button of the
        // items object.
        questButtonUseStaminaHalf();
    }

    protected override void onTaped(Control sender, int id, int status)
    {
        // In the tutorial only ids that map to ui_quest react; every other tap, including ids
        // missing from the table, is ignored.
        if (pot.UsrData.LocalSettings.isTutorial)
        {
            if (scenelist.ContainsKey(id))
            {
                string[] options;
                string filepath = splitOption(scenelist[id], out options);
                if (filepath == "ui_quest")
                {
                    // Chapter 4 picks the difficulty first (newtutorial_4_2, which waits for its own button's
                    // tap), then ui_quest.
                    if (pot.UsrData.LocalSettings.TutorialStep == 4)
                    {
                        // Hides the menu items and fades straight to difficulty selection,
                        // skipping the base handler.
                        items.hide();
                        ui_root.instance.fadeToEnd("ui_quest_difficulty_select", "ui_home");
                    }
                    else
                    {
                        // Flags the tap for the tutorial before the base class fades to ui_quest.
                        ui_root.instance.isTutorialTap = true;
                        base.onTaped(sender, id, status);
                    }
                }
            }            
        }
        else
        {
            base.onTaped(sender, id, status);
        }
    }

    /// <summary>
    /// クエストボタンの画像切り替え(現在、スタミナ半減イベントが起こっているかどうか)
    /// </summary>
    public void questButtonUseStaminaHalf()
    {
        // A nonzero event ID means the half-stamina event is active; buttonSprite needs at least
        // two entries, index 1 for the event and index 0 otherwise.
        if (pot.MstData.LibraryStageManagementData.nowStaminaHalfEventID != 0)
        {
            // スタミナ半減イベント系グラフィックへ変更
            items.GetComponent<TopMenuItems>().buttons[0].GetComponent<SpriteRenderer>().sprite = buttonSprite[1];
        }
        else
        {
            items.GetComponent<TopMenuItems>().buttons[0].GetComponent<SpriteRenderer>().sprite = buttonSprite[0];
        }
    }
}

/// <summary>
/// イベント画面のシーン
/// </summary>
public class TopMenuEvent : TopMenuScene
{
    /// <summary>
    /// Only ids 2 and 3 are mapped; taps with other ids are ignored by the base handler.
    /// </summary>
    Dictionary<int, string> m_scenelist = new Dictionary<int, string>()
    {
        { 2, "ui_event_week_select" },
        { 3, "ui_event_dialy_select" },
    };

    protected override Dictionary<int, string> scenelist { get { return m_scenelist; } }

    // ランキングセッション データ保持時のみ表示
    [SerializeField] GameObject inSessionRanking;

    // Dailyセッション データ保持時のみ表示
    [SerializeField] GameObject inSessionDaily;

    protected override void onAwake()
    {
        // The markers are only ever switched on here, so they must start inactive in the prefab to
        // stay hidden when no session exists.
        if (pot.MstData.LibraryStageManagementData.nowRankingSheetID != 0)
        {
            // ランキングが存在する時
            inSessionRanking.SetActive(true);
        }
        if (pot.MstData.LibraryStageManagementData.nowDaylySheetID != 0)
        {
            // デイリーが存在する時
            inSessionDaily.SetActive(true);
        }
        base.onAwake();
    }
}

/// <summary>
/// フレンド画面のシーン
/// </summary>
public class TopMenuFriends : TopMenuScene
{
    Dictionary<int, string> m_scenelist = new Dictionary<int, string>()
    {
        { 1, "ui_friends_list" },
        { 2, "ui_friends_search" },
        { 3, "ui_friends_approval" },
    };

    /// <summary>
    /// All tap handling comes from the base class; this table is the only difference.
    /// </summary>
    protected override Dictionary<int, string> scenelist { get { return m_scenelist; } }
}
