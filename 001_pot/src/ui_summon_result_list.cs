/*
 * Shows the units from the latest summon as a grid of cards in a scroll pane, each covered by a
 * puppet sprite, and uncovers them one by one. A phase value drives the walk and is read each
 * frame by onUpdate and by a half-second coroutine. puppetoNum indexes summon_result.Units: units
 * that are not new just lose their puppet, while new units fade out to the ui_summon_direction
 * menu. That menu calls DirectionFadeOut and DirectionFadeWait back, and NextPuppeto then resumes
 * the walk. Puppet sprites come from ui_summon_set.puppetType, which must already be filled. When
 * the walk ends outside the tutorial, the cards become tappable and a screen tap returns to
 * ui_summon.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using pot;

public class ui_summon_result_list : ui_template
{
    #region [SerializeField]
    // ボタン設定
    [SerializeField]
    private TextButton screen_button;
    // スクロールパネルの設定
    [SerializeField]
    private ScrollPane scrollPane;
    // card型のPrefab
    [SerializeField]
    private GameObject cardPrefab;
    [SerializeField]
    private Transform card_pos;
    [SerializeField]
    private GameObject puppetPrefab;
    [SerializeField]
    private Sprite[] puppetSprite;
    #endregion

    #region [private変数]
    private GameObject[] puppetObject;    
    /// <summary>
    /// Index into summon_result.Units of the unit being handled; it only moves forward, in
    /// OpenPuppeto and in the nextPuppet phase.
    /// </summary>
    public int puppetoNum = 0;      // 人形の数を数えるもの
    private int puppetoMax = 0;     // 人形の最大値
    private AcquireCard[] puppetCard;
    #endregion

    #region [public]
    /// <summary>
    /// Shared with the direction menu, and nothing in this class assigns it, so it must be set
    /// before DirectionFadeOut, DirectionFadeWait or NextPuppeto run.
    /// </summary>
    public static ui_summon_direction direction_secne = null;

    /// <summary>
    /// Stays false until the exit phase outside the tutorial, so screenButton_onTaped ignores taps
    /// while puppets are still being uncovered.
    /// </summary>
    private bool typeJump = false;
    #endregion

    #region [フェーズ管理]
    public enum Phase
    {
        _none = 0,
        init = 1,   // 初期化
        show = 2,   // 演出開始
        direction = 3,
        nextPuppet = 4,
        fadeInwait = 5,
        fadeOutwait = 6,
        exit = 7,   // 終了処理
    }
    private Phase _phase { get; set; }
    public Phase MainPhase
    {
        set
        {
            _phase = value;
        }
    }
    #endregion

    pot.UsrSummonResult summon_result;

    #region [BaseClass]
    /// =====================================================================
    /// コルーチン一覧
    /// =====================================================================
    public IEnumerator Coroutine()
    {
        // Each run waits half a second, then acts once on the phase it finds: init moves to the
        // next unit through OpenPuppeto, show hands over to the direction phase for onUpdate, and
        // any other phase ends the run with no change, so each step restarts it.
        yield return new WaitForSeconds(0.5f);

        switch (_phase)
        {
            case Phase.init:        OpenPuppeto();       break;
            case Phase.show:        MainPhase = Phase.direction;                  break;
        }
    }

    /// =====================================================================
    /// 開始時処理
    /// =====================================================================
    protected override bool onStart()
    {
        summon_result = pot.UsrData.GachaUnits; //GachaUnitsでガチャで得たキャラを取得

        screen_button.onTapedEvent = screenButton_onTaped;

        typeJump = false;

        return base.onStart();
    }

    /// =====================================================================
    /// ロード時処理
    /// =====================================================================
    protected override bool onLoad()
    {
        // Queues a card resource for each non-null unit, then starts one loading coroutine;
        // onLoading reports done once RuntimeData is no longer loading.
        foreach (UsrUnitData unit in summon_result.Units)
        {
            if (unit == null)
                continue;
            RuntimeData.requestLoadCard(unit.MstUnitData, null);
        }
        StartCoroutine(RuntimeData.loadResource());
        return base.onLoad();
    }

    /// =====================================================================
    /// ロード中の処理
    /// =====================================================================
    protected override bool onLoading()
    {
        return (RuntimeData.isLoading == false);
    }

    /// =====================================================================
    /// 初期化時処理
    /// =====================================================================
    protected override bool onInit()
    {
        RootView();

        SceneBase.BGM("10_Summon");

        #region [フェード用の設定]
        MainPhase = Phase.init;
        #endregion

        #region [コルーチン開始]        
        // The first OpenPuppeto runs half a second later, by which time setItems below has already
        // built every card and puppet in this same call.
        StartCoroutine(Coroutine());
        #endregion

        #region [人形の設定]
        // The copy keeps null entries, so both arrays and puppetoMax count every slot, while
        // setItems fills the arrays only from non-null units.
        List<UsrUnitData> items = new List<UsrUnitData>(summon_result.Units);

        puppetObject = new GameObject[items.Count];
        puppetCard = new AcquireCard[items.Count];
        puppetoMax = items.Count;

        setItems(items);
        #endregion

        return true;
    }

    /// =====================================================================
    /// フレーム毎の処理
    /// =====================================================================

    protected override bool onUpdate()
    {
        switch (_phase)
        {
            case Phase._none:
            case Phase.init:
                break;

            case Phase.show:
                break;

            // Lasts a single frame: it starts the fade-out, registers this list with the direction
            // menu and moves on to wait for full cover.
            case Phase.direction:
                fader.fadeOut();

                ui_summon_direction.ResultList = this;

                MainPhase = Phase.fadeOutwait;                
                break;

            // Once the fade-in after the direction menu settles, the current unit's puppet is
            // hidden and the walk resumes at the next index.
            case Phase.nextPuppet:
                if (fader.isStay)
                {
                    this.puppetObject[puppetoNum].SetActive(false);
                    puppetoNum++;

                    MainPhase = Phase.init;
                    StartCoroutine(Coroutine());
                }
                break;

            case Phase.fadeOutwait:
                // Under full cover the direction menu opens and the card pane is hidden; the phase
                // returns to init without restarting the coroutine, so the walk pauses until the
                // direction menu calls back.
                if (fader.isCoverd)
                {
                    MainPhase = Phase.init;
                    this.root.showMenu("ui_summon_direction");
                    this.scrollPane.gameObject.SetActive(false);

                    fader.fadeIn();
                    root.disableAll();
                }
                break;

            case Phase.fadeInwait:
                if (fader.isStay)
                {
                    MainPhase = Phase.init;
                    StartCoroutine(Coroutine());
                }
                break;

            // Runs on every frame while the phase stays exit: the tutorial path records the step
            // and fades home, and the other path restores the shortcut bar and enables every
            // card's button.
            case Phase.exit:
                if (pot.UsrData.LocalSettings.isTutorial == true)
                {
                    pot.UsrData.tutolialStep(7, 1);
                    pot.UsrData.LocalSettings.TutorialStep2 = 7;
                    ui_root.instance.fadeToEnd("ui_home", "ui_summon");
                }
                else
                {
                    this.commonButtons.backButton.gameObject.SetActive(false);
                    shortcutBar.show();
                    for (int i = 0; i < puppetCard.Length; i++)
                    {
                        // A null unit leaves its slot empty, so empty slots are passed over.
                        if (puppetCard[i] != null)
                            puppetCard[i].ButtonEntable = true;
                    }
                    typeJump = true;
                }
                break;
        }

        return base.onUpdate();
    }
    #endregion

    #region [メソッド]

    /// <summary>
    /// Called from Coroutine in the init phase; once puppetoNum reaches puppetoMax it switches to
    /// exit, which onUpdate then handles.
    /// </summary>
    private void OpenPuppeto()
    {
        // New units go through the direction scene; other units only have their puppet hidden, and
        // null units are passed over, before the walk continues after the delay.
        if (puppetoNum < puppetoMax)
        {
            if (summon_result.Units[puppetoNum] == null)
            {
                MainPhase = Phase.init;
                puppetoNum++;
            }
            else if (summon_result.Units[puppetoNum].NewFlag)
            {
                MainPhase = Phase.show;
            }
            else
            {
                MainPhase = Phase.init;
                puppetObject[puppetoNum].SetActive(false);
                puppetoNum++;
            }
            StartCoroutine(Coroutine());
        }
        else
            MainPhase = Phase.exit;
    }

    /// <summary>
    /// Tears down the direction menu, fades back in with the summon music and hands off to
    /// nextPuppet, which advances once the fade settles.
    /// </summary>
    private void NextPuppeto()
    {
        Destroy(direction_secne.gameObject);

        fader.fadeIn();
        SceneBase.BGM("10_Summon");

        MainPhase = Phase.nextPuppet;
    }

    /// <summary>
    /// Checks the fader once per call: a settled fader moves the direction menu to n_effect, while
    /// full cover restores this list's pane and view, runs NextPuppeto and moves the direction menu
    /// to end.
    /// </summary>
    public void DirectionFadeWait()
    {
        if (fader.isStay)
            direction_secne.MainPhase = ui_summon_direction.Phase.n_effect;
        if (fader.isCoverd)
        {

            this.scrollPane.gameObject.SetActive(true);
            RootView();
            NextPuppeto();

            direction_secne.MainPhase = ui_summon_direction.Phase.end;
        }
    }

    /// <summary>
    /// After this, DirectionFadeWait reacts to the cover that the fade-out produces.
    /// </summary>
    public void DirectionFadeOut()
    {
        fader.fadeOut();
        direction_secne.MainPhase = ui_summon_direction.Phase.fadeOutWait;        
    }

    /// <summary>
    /// Used on init and again on return from the direction menu: title-only buttons, back button
    /// and shortcut bar hidden, and the header bar hidden too during the tutorial.
    /// </summary>
    private void RootView()
    {
        this.root.enableAll();

        this.commonButtons.showTitleOnly(commonButtons.eState.gatya_result);
        this.root.commonButtons.GetComponent<commonButtons>().backButton.gameObject.SetActive(false);
        shortcutBar.hide();

        if (pot.UsrData.LocalSettings.isTutorial == true)
        {
            this.root.headerBar.hide();
        }
    }

    #endregion

    /// =====================================================================

    public void screenButton_onTaped(Control sender, int id, int status)
    {
        // Clearing the scene stack first leaves no earlier screen stacked under ui_summon.
        if (typeJump == true)
        {
            ui_root.instance.clearSceneStack();
            ui_root.instance.fadeToEnd("ui_summon", false);
        }
    }

    #region [Card]
    /// <summary>
    /// Cards go left to right, five per row, 9 apart, with each row 9 lower; for example, the
    /// seventh placed card lands at card_pos.x + 9, card_pos.y - 9. Null units are skipped without
    /// using a slot, so j counts placed cards only.
    /// </summary>
    public void setItems(List<UsrUnitData> items)
    {
        Vector3 pos = card_pos.position;

        if (items != null)
        {
            int i = 0, j = 0;

            foreach (UsrUnitData item in items)
            {
                if (item == null)
                    continue;

                puppetCard[j] = AcquireCard.showUnit(cardPrefab, item, scrollPane.onMoved);
                puppetCard[j].transform.parent = scrollPane.client;
                puppetCard[j].transform.localPosition = pos;
                puppetCard[j].ButtonEntable = false;
                setLayer(puppetCard[j].gameObject, scrollPane.client.gameObject.layer);

                pos.x += 9;
                i++;

                if (i >= 5)
                {
                    i = 0;
                    pos.x = card_pos.position.x;
                    pos.y -= 9;
                }

                #region [人形用の設定]
                // The puppet takes the card's x and y with z at -10, and its sprite index comes
                // from ui_summon_set.puppetType[j], so that list needs at least as many entries as
                // placed cards.
                puppetObject[j] = Instantiate(puppetPrefab) as GameObject;
                puppetObject[j].name = puppetPrefab.name + j;
                puppetObject[j].transform.parent = this.scrollPane.client;
                puppetObject[j].transform.localPosition = new Vector3(
                    this.puppetCard[j].transform.localPosition.x,
                    this.puppetCard[j].transform.localPosition.y,
                    -10);
                puppetObject[j].GetComponent<SpriteRenderer>().sprite = puppetSprite[ui_summon_set.puppetType[j]];
                #endregion

                j++;
            }
        }
        else
        {
            // Placeholder grid of 30 empty cards, used only when null is passed; rows wrap once x
            // passes 41.5 and restart at x = 0, so from 0 they run 0, 9, 18, 27, 36, and the sixth
            // card starts the next row.
            for (int j = 0; j < 30; j++)
            {
                AcquireCard card = AcquireCard.show(cardPrefab, null, scrollPane.onMoved);
                card.transform.parent = scrollPane.client;
                card.transform.localPosition = pos;
                setLayer(card.gameObject, scrollPane.client.gameObject.layer);

                pos.x += 9;

                if (pos.x > 41.5f)
                {
                    pos.x = 0;
                    pos.y -= 9;
                }
            }
        }

        scrollPane.updateBounds();
    }

    /// <summary>
    /// Recursive, so every descendant of the object takes the layer, not just its root.
    /// </summary>
    private void setLayer(GameObject gameObject, int layer)
    {
        gameObject.layer = layer;
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            setLayer(gameObject.transform.GetChild(i).gameObject, layer);
        }
    }
    #endregion
}
