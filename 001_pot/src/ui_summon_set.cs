/*
 * Plays the step before the summon reveal: for each summoned unit it turns on a puppet whose child
 * is picked by rarity. It also records each rarity tier in the static puppetType list, which
 * ui_summon_result_list reads to choose its puppet sprites. A small phase machine then waits for
 * PhaseChangeTap, arms the screen tap, and on exit fades to ui_summon_result_list.
 */
using UnityEngine;
using System.Collections.Generic;
using pot;
using GameMainRestAPI;

public class ui_summon_set : ui_template {

    #region [SerializeField]
    [SerializeField]
    private TextButton screen_tap;


    /// <summary>
    ///  人形用
    /// </summary>
    [SerializeField]
    private GameObject firstpuppetObject;
    [SerializeField]
    private GameObject[] puppetObject;

    string firstpuppetName = string.Empty;
    string[] puppetName =
        {
            "white",
            "silver",
            "gold",
            "rainbow",
        };

    public int puppetNum = 0;      // 人形の数を数えるもの
    /// <summary>
    /// Static so the result list can read it after this menu ends; it is cleared in each onInit so
    /// earlier summons leave no entries.
    /// </summary>
    public static List<int> puppetType = new List<int>();
    #endregion

    #region [フェーズ管理]
    public enum Phase
    {
        _none = 0,
        wait = 1,   // 待機
        tap = 2,    // タップ待ち
        exit       // 終了処理
    }
    private Phase phase { get; set; }
    private Phase MainPhase
    {
        set
        {
            phase = value;
        }
    }
    #endregion

    pot.UsrSummonResult summon_result;

    protected override bool onLoad()
    {
        return base.onLoad();
    }

    protected override bool onLoading()
    {
        return (RuntimeData.isLoading == false);
    }

    protected override bool onStart()
    {
        summon_result = pot.UsrData.GachaUnits; //GachaUnitsでガチャで得たキャラを取得

        return base.onStart();
    }

    protected override bool onInit()
    {
        fader.fadeIn();
        root.disableAll();

        SceneBase.BGM("13_Guild");

        puppetType.Clear();

        // puppetObject needs at least as many entries as Units, since each index is read before
        // the null checks.
        for (int i = 0; i < summon_result.Units.Length; i++)
        {
            string str = string.Empty;

            if (puppetObject[i] != null && summon_result.Units[i] != null)
            {
                puppetObject[i].SetActive(true);
                str = GetObjectName(summon_result.Units[i].Rarity);
                puppetObject[i].transform.FindChild(str).gameObject.SetActive(true);
                if (i == 0)
                    firstpuppetName = str;
            }
        }

        // The lead puppet shows the same rarity child as unit 0.
        firstpuppetObject.transform.FindChild(firstpuppetName).gameObject.SetActive(true);

        puppetNum = summon_result.Units.Length;

        MainPhase = Phase.wait;

        return true;
    }

    protected override bool onUpdate()
    {

        switch (phase)
        {
            case Phase._none:
            case Phase.wait:
                break;
            case Phase.tap:
                // The handler is reassigned on every frame of the tap phase; a tap sets exit, and
                // only then does the screen fade to the result list.
                screen_tap.onTapedEvent = (Control c, int a, int b) =>
                {
                    MainPhase = Phase.exit;
                };
                break;
            case Phase.exit:
                this.fadeToEnd("ui_summon_result_list", "ui_summon");
                break;
        }

        return true;
    }

    /// <summary>
    /// Maps a rarity to a tier from 0 to 3, so SR gives 2 and the name "gold", while N, HN and any
    /// unlisted rarity give 0. Each call also appends the tier to puppetType, so the order of calls
    /// sets the order of the list.
    /// </summary>
    public string GetObjectName(RarityKind rarity)
    {
        int type = 0;

        switch (rarity)
        {
            case RarityKind.N:
            case RarityKind.HN:
                type = 0;
                break;
            case RarityKind.R:
                type = 1;
                break;

            case RarityKind.SR:
                type = 2;
                break;

            case RarityKind.SSR:
                type = 3;
                break;

        }

        puppetType.Add(type);
        
        return puppetName[type];
    }

    //====================================================
    public void PhaseChangeTap()
    {
        MainPhase = Phase.tap;
    }

    //====================================================
    public void PhaseChangeExit()
    {
        MainPhase = Phase.exit;
    }
}
