/*
 * Result scene shown after a cleared battle, which presents rewards in stages that the player taps
 * through. onLoad picks up the battle's acquisition data and queues resource loads for each
 * acquired unit, and onLoading holds until they finish. onInit adds the earned player exp and
 * records how many ranks it gained. onUpdate then moves mainPhase from init to treasure, rank and
 * acquire, each handled by a Direct method that walks step_phase. Setting mainPhase resets
 * step_phase to init, and NextLog moves to the next main phase on a tap.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using MiniJSON;
using pot;

public class ui_GameClear : ui_template
{
    public enum MainPhase
    {
        _none = 0,
        init,
        rank,
        acquire,
        treasure,
        end,
    }
    MainPhase main_phase = MainPhase.init;
    public MainPhase mainPhase
    {
        get
        {
            return main_phase;
        }
        // Setting the same phase again does nothing, so step_phase is reset only when the phase
        // really changes.
        set
        {
            if (main_phase == value)
            {
                return;
            }
            main_phase = value;
            step_phase = StepPhase.init;

        }
    }

    public enum StepPhase
    {
        _none = 0,
        init,
        treasure_main,
        rank_gaugeUp,
        rank_log,
        acquire_main,
        next,
        end
    }


    int upRank;
    StepPhase step_phase = StepPhase.init;
    public GameObject nextLog;
    float gaugeSpeed = 1.0f;
    public RuntimeData.BattleAcquireData acquireData = new RuntimeData.BattleAcquireData();

    [SerializeField]
    private ChestAcquire treasureFrame;//報酬枠
    [SerializeField]
    private UnitAcquire unitFrame;

    public override void dispose()
    {

        // Releases the root's restart lock before the base disposal runs.
        root.restart_unlock();
        base.dispose();
    }

    protected override bool onStart()
    {
        return true;
    }

    protected override bool onLoad()
    {
        acquireData = RuntimeData._battle_acquire_temp_data;
        // With no stored battle data, falls back to a result holding only the first owned unit.
        if (acquireData == null)
        {
            acquireData = new RuntimeData.BattleAcquireData();
            acquireData.acqUnit.Add(UsrData.Unit.Data[0]);
        }
        foreach (UsrUnitData unitData in acquireData.acqUnit)
        {
            RuntimeData.requestLoadUnit(unitData.MstUnitData);
            RuntimeData.requestLoadCard(unitData.MstUnitData);
        }
        // Loading runs as a coroutine; onLoading reports done only once RuntimeData.isLoading
        // clears.
        StartCoroutine(RuntimeData.loadResource());
        return true;
    }

    protected override bool onLoading()
    {
        return !RuntimeData.isLoading;
    }

    protected override bool onInit()
    {
        root.enableAll();
        headerBar.onInit();
        Time.timeScale = 1;

        if (acquireData == null)//テスト用
        {
            acquireData = new RuntimeData.BattleAcquireData();
            acquireData.playerExp = 1;
            acquireData.acqUnit = new List<UsrUnitData>();
            foreach (UsrUnitData unit in UsrData.Deck.Data[0].Units)
            {
                acquireData.acqUnit.Add(unit);
            }
        }
        // If acqUnit is null, a list holding the first owned unit takes its place, so the acquire
        // stage can iterate it.
        if (acquireData.acqUnit == null)
        {
            acquireData.acqUnit = new List<UsrUnitData>();
            acquireData.acqUnit.Add(UsrData.Unit.Data[0]);
        }

        // Logs exp, level and id for deck units below max level; i counts only those units.
        int i = 0;
        foreach (UsrUnitData unit in UsrData.Deck.Data[0].Units)
        {
            if (unit.Level >= unit.MaxLevel)
                continue;
            Debug.Log(i + "人目経験値" + unit.Exp);
            Debug.Log(i + "人目レベル" + unit.Level);
            Debug.Log(unit.MstID);
            i++;
        }
        //レベルアップ確認
        upRank = UsrData.Status.Rank;
        // Rank is read again after TotalExp grows, so the difference is the number of ranks
        // gained: rank 3 before and 5 after gives upRank 2, and no change gives 0.
        UsrData.Status.TotalExp += acquireData.playerExp;
        if (upRank < UsrData.Status.Rank)
        {
            upRank = UsrData.Status.Rank - upRank;
        }
        else
        {
            upRank = 0;
        }

        Debug.Log("player経験値：" + acquireData.playerExp);

        // 宝箱初期化
        List<TreasureChest> chests = new List<TreasureChest>();
        TreasureChest chest = new TreasureChest();
        for (int i2 = 0; i2 < 4; i2++)
        {
            chests.Add(chest);
        }
        // The treasure frame is set up from the stored game result, and DirectTreasure then polls
        // its ShowMain each frame.
        treasureFrame.baseInit(UsrData.GameResult);
        this.commonButtons.show(commonButtons.eState.result_clear);

        nextLog.SetActive(false);

        return true;
    }

    protected override bool onUpdate()
    {
        switch (mainPhase)
        {
            case MainPhase.init:
                mainPhase = MainPhase.treasure;
                break;
            case MainPhase.treasure:
                DirectTreasure();
                break;
            case MainPhase.rank:
                DirectRankUp();
                break;
            case MainPhase.acquire:
                DirectAcquire();
                break;
            case MainPhase.end:
                // Returns to the scene recorded for after battle, with ui_home as the second
                // argument.
                fadeToEnd(root.sceneBattleReturn, "ui_home");
                break;
        }
        return true;
    }
    void shortcutBar_onSelect(object sender, string value)
    {
        fadeToEnd(value);
    }

    void DirectTreasure()
    {
        switch (step_phase)
        {
            case StepPhase.init:

                step_phase = StepPhase.treasure_main;
                break;
            case StepPhase.treasure_main:
                // ShowMain returns true once the treasure display is done; that reveals the tap
                // prompt and moves to the next step.
                if (treasureFrame.ShowMain())
                {
                    nextLog.SetActive(true);
                    step_phase = StepPhase.next;
                }
                break;
            case StepPhase.next:
                NextLog(MainPhase.rank);
                break;
        }
    }

    void RankGaugeUp()
    {
        step_phase = StepPhase.next;
    }

    void RankLog()
    {
        step_phase = StepPhase.rank_gaugeUp;
    }

    /// <summary>
    /// Polled each frame. On a tap it switches mainPhase, which resets step_phase, hides the prompt
    /// and returns true; otherwise it returns false.
    /// </summary>
    bool NextLog(MainPhase nextPhase)
    {
        Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;

        if (touch.isTaped(0))
        {
            mainPhase = nextPhase;
            nextLog.SetActive(false);
            return true;
        }
        return false;
    }

    void DirectRankUp()
    {
        switch (step_phase)
        {
            // The rank stage goes from init to rank_gaugeUp to next, and RankGaugeUp moves
            // straight to next, so this stage only waits for a tap.
            case StepPhase.init:
                step_phase = StepPhase.rank_gaugeUp;
                break;
            case StepPhase.rank_gaugeUp:
                RankGaugeUp();
                break;

            case StepPhase.rank_log:
                RankLog();
                break;

            case StepPhase.next:
                if (NextLog(MainPhase.acquire))
                {
                }
                break;
        }
    }

    void AcquireMain()
    {
        if (unitFrame.ShowMain())
        {
            nextLog.SetActive(true);
            step_phase = StepPhase.next;
        }
    }

    void DirectAcquire()
    {
        switch (step_phase)
        {
            case StepPhase.init:
                // Null entries and units without master data are skipped.
                treasureFrame.Hidden();
                List<UsrUnitData> unitFrameUnitData = new List<UsrUnitData>();
                foreach (UsrUnitData unit in acquireData.acqUnit)
                {
                    if (unit == null)
                    {
                        continue;
                    }
                    else
                    {
                        if (unit.MstUnitData != null)
                        {
                            unitFrameUnitData.Add(unit);

                            // Round-trips the unit through JSON to get a separate copy with exp
                            // set to 0, then builds a further copy from that JSON and adds it to
                            // the owned units.
                            Dictionary<string, object> wJson = Json.Deserialize(unit.Json) as Dictionary<string, object>;
                            UsrUnitData unitData = new pot.UsrUnitData(wJson);
                            unitData.SetExp(0);

                            //ユニット排出(インベントリに追加)
                            wJson = Json.Deserialize(unitData.Json) as Dictionary<string, object>;
                            UsrData.Unit.Data.Add(new pot.UsrUnitData(wJson));
                            Debug.Log("取得ユニットの名前" + UsrData.Unit.Data[0].MstUnitData.Name);
                        }
                    }
                }
                Debug.Log("取得したユニット" + unitFrameUnitData.Count);
                // The display receives the acquired unit objects themselves, not the zero-exp
                // copies added to the owned units.
                unitFrame.Init(unitFrameUnitData);
                step_phase = StepPhase.acquire_main;
                break;
            case StepPhase.acquire_main:
                // Polls unitFrame.ShowMain until it returns true, then shows the prompt; the next
                // tap moves to the end phase.
                AcquireMain();
                break;
            case StepPhase.next:
                NextLog(MainPhase.end);
                break;
        }
    }
}
