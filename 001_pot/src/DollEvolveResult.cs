/*
 * Runs the scene shown after a doll evolves. onLoad sends the evolve result, updates the evolved
 * unit and removes the consumed mate units. It then queues card and doll resources, and onLoading
 * holds the scene until they finish loading. After onInit starts the compose animation, onUpdate
 * steps a phase machine each frame, and assigning Phase also opens the report or result dialog.
 * The normal path is init, show, report_dialog, result_dialog, end; pressing b during init, show
 * or wait detours through fadeIn, fade and fadeOut before the report dialog.
 */
using UnityEngine;
using System.Collections.Generic;
using Calrivio;
using pot;
public class DollEvolveResult : SceneBase
{
    /// <summary>
    /// Listed in the order the skip path visits them; the normal path jumps from show straight to
    /// report_dialog.
    /// </summary>
    public enum EvolvePhase
    {
        init,
        show,
        wait,
        fadeIn,
        fade,
        fadeOut,
        report_dialog,
        result_dialog,
        end,
    }
    [SerializeField]
    private GameObject reportPrefab;
    [SerializeField]
    private GameObject resultStatusPrefab;
    [SerializeField]
    private ui_evelution_compose compose;
    [SerializeField]
    private SpriteRenderer dollSprite;

    /// <summary>
    /// Starts at init, the enum's zero value, so the first onUpdate runs InitPhase.
    /// </summary>
    private EvolvePhase evolve_phase;
    /// <summary>
    /// Filled by UnitEvolve before the units are removed, so onLoad can still queue their card art.
    /// </summary>
    private List<UsrUnitData> mateUnitData;
    private CommonDialog common_dialog;
    private DollResultDialog doll_result_dialog;
    /// <summary>
    /// Accumulates deltaTime in FadePhase until it passes delay, which is 0.5 seconds.
    /// </summary>
    private float timer;
    private float delay = 0.5f;
    /// <summary>
    /// Must run before anything reads mateUnitData. The tutorial flag skips only updateUnit, and
    /// mates are removed either way. Each mate is looked up and stored in the list, then looked up
    /// again for removeUnit.
    /// </summary>
    public void UnitEvolve()
    {
        UsrData.evolveResultSend();
        Debug.Log("残り進化回数" + UsrData.EvolveResult.BaseUnitData.Revolusion);
        Debug.Log(UsrData.EvolveResult.BaseUnitData.UnitID);

        if (!UsrData.LocalSettings.isTutorial)
        {
            UsrData.updateUnit(UsrData.EvolveResult.BaseUnitData);
        }
        mateUnitData = new List<UsrUnitData>();
        foreach (var mate in UsrData.EvolveResult.MateUnitID)
        {
            mateUnitData.Add(UsrData.GetUnit(mate));
            UsrData.removeUnit(UsrData.GetUnit(mate));
        }
    }
    /// <summary>
    /// The first token gets BeforeUnitData's master name and the second gets BaseUnitData's; all
    /// other text is left as is.
    /// </summary>
    public string TextReplace(string str)
    {
        str = str.Replace("{進化元ドール}", UsrData.EvolveResult.BeforeUnitData.MstUnitData.Name);
        str = str.Replace("{進化先ドール}", UsrData.EvolveResult.BaseUnitData.MstUnitData.Name);
        return str;
    }
    /// <summary>
    /// Write-only. Storing report_dialog or result_dialog creates a new dialog on every assignment,
    /// so each should be assigned once per dialog.
    /// </summary>
    public EvolvePhase Phase
    {
        set
        {
            evolve_phase = value;

            switch (evolve_phase)
            {
                case EvolvePhase.report_dialog:
                    common_dialog = CommonDialog.show(reportPrefab, TextReplace(MstData.LibraryTextData["eh-4"]));
                    common_dialog.transform.parent = this.transform;
                    // Reparenting comes first so that localPosition is relative to this scene; the
                    // dialog is then lowered 15 units and set to z -10.
                    Vector3 diapos = common_dialog.transform.localPosition;
                    diapos.y -= 15;
                    diapos.z = -10;
                    common_dialog.transform.localPosition = diapos;
                    break;
                case EvolvePhase.result_dialog:
                    doll_result_dialog = DollResultDialog.show(resultStatusPrefab, UsrData.EvolveResult.BeforeUnitData, UsrData.EvolveResult.BaseUnitData);
                    doll_result_dialog.transform.parent = this.transform;
                    break;
            }
        }
    }
    /// <summary>
    /// UnitEvolve must come first because the mate loop reads the list it builds, and null mates
    /// are skipped. Both the before and after units get card and doll requests, and the coroutine
    /// then loads everything queued.
    /// </summary>
    protected override bool onLoad()
    {
        setStlengthenData();
        UnitEvolve();
        foreach (UsrUnitData mate in mateUnitData)
        {
            if(mate == null)
            {
                continue;
            }
            RuntimeData.requestLoadCard(mate.MstUnitData);
        }

        RuntimeData.requestLoadUnit(MstData.GetUnit(UsrData.EvolveResult.BeforeUnitData.MstID));
        RuntimeData.requestLoadCard(UsrData.EvolveResult.BaseUnitData.MstUnitData);
        RuntimeData.requestLoadDoll(UsrData.EvolveResult.BaseUnitData.MstUnitData);

        RuntimeData.requestLoadCard(UsrData.EvolveResult.BeforeUnitData.MstUnitData);
        RuntimeData.requestLoadDoll(UsrData.EvolveResult.BeforeUnitData.MstUnitData);

        StartCoroutine(RuntimeData.loadResource());

        return true;
    }

    /// <summary>
    /// Returns true once the load started in onLoad has finished, letting the scene move on.
    /// </summary>
    protected override bool onLoading()
    {
        return !RuntimeData.isLoading;
    }

    /// <summary>
    /// The doll sprite stays hidden until FadePhase enables it. compose gets the before and after
    /// master IDs, and ShowPhase waits on its isBusy.
    /// </summary>
    protected override bool onInit()
    {
        root.disableAll();
        dollSprite.enabled = false;

        SceneBase.BGM("80_強化");

        base.onInit();
        compose.init(UsrData.EvolveResult.BeforeUnitData.MstID, UsrData.EvolveResult.BaseUnitData.MstID);
        return true;
    }

    protected void setStlengthenData()
    {

    }

    protected override bool onUpdate()
    {
        // The b key requests a skip, which EffectSkipPhase ignores outside init, show and wait.
        if (UnityEngine.Input.GetKeyDown("b"))
        {
            EffectSkipPhase();
        }

        switch (evolve_phase)
        {
            case EvolvePhase.init: InitPhase(); break;
            case EvolvePhase.show: ShowPhase(); break;
            case EvolvePhase.wait: WaitPhase(); break;
            case EvolvePhase.fadeIn: FadeInPhase(); break;
            case EvolvePhase.fade: FadePhase(); break;
            case EvolvePhase.fadeOut: FadeOutPhase(); break;
            case EvolvePhase.report_dialog: ReportDialogPhase(); break;
            case EvolvePhase.result_dialog: ResultDialogPhase(); break;
            case EvolvePhase.end: EndPhase(); break;
            default: break;
        }

        return base.onUpdate();
    }

    /// <summary>
    /// Relies on onLoad having requested the BaseUnitData doll; the sprite is assigned while the
    /// renderer is still disabled.
    /// </summary>
    public void InitPhase()
    {
        dollSprite.sprite = RuntimeData.GetDollSprite(UsrData.EvolveResult.BaseUnitData.MstID).Sprite;
        Phase = EvolvePhase.show;
    }

    /// <summary>
    /// Waits for the compose animation to finish, then opens the report dialog directly.
    /// </summary>
    public void ShowPhase()
    {
        if (!compose.isBusy)
        {
            Phase = EvolvePhase.report_dialog;
        }
    }

    /// <summary>
    /// Resets the fade timer before the fade sequence starts.
    /// </summary>
    public void WaitPhase()
    {
        timer = 0;
        Phase = EvolvePhase.fadeIn;
    }

    public void FadeInPhase()
    {
        fader.fadeOut();
        Phase = EvolvePhase.fade;
    }

    /// <summary>
    /// With delay 0.5 at a steady 60 fps (deltaTime about 0.0167), roughly 30 frames pass before
    /// the doll sprite appears.
    /// </summary>
    public void FadePhase()
    {
        if (delay > timer)
        {
            timer += Time.deltaTime;
            return;
        }
        dollSprite.enabled = true;

        Phase = EvolvePhase.fadeOut;
    }

    public void FadeOutPhase()
    {
        fader.fadeIn();
        Phase = EvolvePhase.report_dialog;
    }

    /// <summary>
    /// Acts only in init, show or wait. ShowPhase runs first, then fadeIn overrides whatever phase
    /// it set, so the fade path always follows and leads back to report_dialog.
    /// </summary>
    public void EffectSkipPhase()
    {
        if (evolve_phase != EvolvePhase.init && evolve_phase != EvolvePhase.show && evolve_phase != EvolvePhase.wait)
        {
            return;
        }
        else
        {
            ShowPhase();
            Phase = EvolvePhase.fadeIn;
        }

    }

    /// <summary>
    /// Each tap on touch 0 asks the dialog to close. Once it reports isEnd, it is destroyed, the
    /// reference is cleared and the result dialog opens.
    /// </summary>
    public void ReportDialogPhase()
    {
        Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;
        if (touch.isTaped(0))
        {
            common_dialog.Close();
        }

        if (common_dialog == null)
        {
            return;
        }
        if (common_dialog.isEnd)
        {
            common_dialog.destroy();
            common_dialog = null;
            Phase = EvolvePhase.result_dialog;
        }
    }

    /// <summary>
    /// Null means there is no dialog to watch. Once the result dialog ends, it is destroyed and the
    /// scene moves to end.
    /// </summary>
    public void ResultDialogPhase()
    {
        if (doll_result_dialog == null)
        {
            return;
        }
        if (doll_result_dialog.isEnd)
        {
            doll_result_dialog.destroy();
            doll_result_dialog = null;
            Phase = EvolvePhase.end;
        }
    }
    /// <summary>
    /// Runs every frame while in end, passing the evolve menu and home scene names to fadeToEnd.
    /// </summary>
    public void EndPhase()
    {
        fadeToEnd("ui_dollmenu_evolve", "ui_home");
        return;
    }

    /// <summary>
    /// Reports whether touch 0 was tapped this frame.
    /// </summary>
    private bool NextLog()
    {
        Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;
        if (touch.isTaped(0))
        {
            return true;
        }

        return false;
    }

}
