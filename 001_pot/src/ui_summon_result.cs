/*
 * Shows one unit from the latest summon result, then moves on to the next unit or leaves. The
 * static gacha_number indexes UsrData.GachaUnits and keeps its value across scene loads, while the
 * static continuity flag decides whether onStart keeps it or starts again from the first unit.
 * onInit adds the shown unit to the player's units, hides the common UI and enters show. A screen
 * tap there records the unit in the book and calls SceneChange, which either loads this screen
 * again for the next unit or leaves. Skip adds all remaining units at once and returns to the
 * summon menu.
 */
using UnityEngine;
using pot;

public class ui_summon_result : dollstatus {

    /// <summary>
    /// Index of the unit on show; SceneChange increments it before checking whether more units
    /// remain.
    /// </summary>
    static int gacha_number = 0;

    [SerializeField]
    TextButton screen_button;
    [SerializeField]
    GameObject movieObject;
    [SerializeField]
    TextButton skip_button;

    public enum Phase//演出のフェーズ
    {
        _none,
        init,
        show,
        status,
        exit,
        end,
    }
    [SerializeField]
    Phase phase;
    public Phase MainPhase {
        set {
            // Setting the same phase again is ignored.
            if (phase == value) {
                return;
            }
            phase = value;
        }
    }

    UsrUnitData gacha_unit = null;
    UsrSummonResult summon_result = null;

    /// <summary>
    /// True only while SceneChange is loading this screen again for the next unit; cleared whenever
    /// a sequence ends.
    /// </summary>
    static bool continuity = false;
    public override void dispose() {
        base.dispose();
    }

    protected override bool onStart() {
        // Only a reload from SceneChange keeps the index; any other entry starts from the first
        // unit.
        if (!continuity) {
            gacha_number = 0;
        }
        summon_result = UsrData.GachaUnits;
        gacha_unit = summon_result.Units[gacha_number];
        s_data = gacha_unit;
        
        SelectUnit = gacha_unit;
        return base.onStart();
    }

    protected override bool onLoad() {
        return base.onLoad();
    }

    protected override bool onLoading() {
        return base.onLoading();
    }

    protected override bool onInit() {
		Layout.init(gacha_unit);
		// The unit joins the player's units as soon as it is shown, so the skip path adds only the
		// units after it.
		UsrData.appendUnit(gacha_unit);
        
        base.onInit();

        ui_root.instance.commonButtons.gameObject.SetActive(false);
        InfoShow(false);
        headerBar.hide(); commonButtons.hide(); shortcutBar.hide(); telopBar.hide();

        // += adds another handler on each init of this instance rather than replacing the earlier
        // one.
        screen_button.onTapedEvent += new Control.Event(screenButton_onTaped);

        MainPhase = Phase.show;
        

        return true;
    }

    protected override bool onActivate() {
        root.activate(this);
        return true;
    }

    

    protected override bool onUpdate() {
        switch (phase) {
            case Phase._none:
                break;
            case Phase.init:
                break;
            case Phase.show:
                ShowMain();
                break;
            case Phase.status:
                StatusMain();
                break;
            case Phase.end:
                break;
        }

        return base.onUpdate();
    }

    public void screenButton_onTaped(Control sender, int id, int status) {
        // Taps count only in show; setting exit next blocks further taps and also the back and
        // skip buttons.
        if (phase != Phase.show) {
            return;
        }
        MainPhase = Phase.exit;
        if (!UsrData.Book.contains(gacha_unit.MstID)) {
            //ビブリオにユニット情報を格納
            UsrData.Book.append(gacha_unit);
        }
        else
        {
            //同じユニットが出たときはビブリオ報酬を付与せず呼び出しのみ
        }

        SceneChange();
    }
    
    //ガチャ終了時の処理
    public void SceneChange() {
        // Example: with 3 units, after showing index 2 the count becomes 3, which reaches
        // Units.Length and ends the sequence.
        ++gacha_number;
        // In the tutorial only the first unit is shown; the step is advanced and the party screen
        // opens.
        if (UsrData.LocalSettings.isTutorial)
        {
            continuity = false;

            UsrData.tutolialStep(4,1);
            ui_root.instance.fadeToEnd("ui_dollmenu_party", "ui_summon");
            return;
        }

        if (summon_result.Units.Length <= gacha_number) {
            string summonPage = "ui_summon";

            continuity = false;
            // A full box, or in the normal and rare cases a balance below one draw, sends the
            // player home; otherwise fadeToBack returns to the previous screen.
            if (UsrData.Unit.Data.Count >= UsrData.Status.MainboxSize) {
                //ボックスが満杯のとき
                ui_root.instance.fadeToEnd(summonPage, "ui_home");
            } else {
                switch (summon_result.GachaKind) {
                    case GachaKind.nomal://ノーマルガチャの場合
                        if (UsrData.Status.FriendPoint < MstData.LibraryIndividualsValueData.Get(IndividualsValueType.normalSummon_needGP).Value)
                        {
                            //ノーマルガチャが引けないとき
                            ui_root.instance.fadeToEnd(summonPage, "ui_home");
                            return;
                        }
                        break;
                    case GachaKind.rare:
                        // Rare counts as unaffordable only when both stones and tickets fall short
                        // of one draw.
                        if(UsrData.Status.Stone < MstData.LibraryUseStoneData.Get(UseStoneType.rare_summon).SpendValue&&UsrData.Status.RaregachaTicket < MstData.LibraryIndividualsValueData.Get(IndividualsValueType.rareSummon_needTicket).Value)
                        {
                            //レアガチャが引けないとき
                            ui_root.instance.fadeToEnd(summonPage, "ui_home");
                            return;
                        }
                        break;
                }
                fadeToBack();
            }
        } else {
            continuity = true;
            ui_root.instance.fadeToEnd("ui_summon_result", false);
        }
    }

    
    public override void onBackTaped() {
        if (phase == Phase.exit || phase == Phase.end) {
            return;
        }
        // Back goes straight to SceneChange without the book update that a screen tap does.
        SceneChange();
        MainPhase = Phase.end;
    }

    public void SkipButton_onTaped(Control sender, int id, int status) {
        if (phase == Phase.exit || phase == Phase.end) {
            return;
        }
        MainPhase = Phase.end;
        // Skipping adds every unit not yet shown to the book and to the player's units.
        if (summon_result != null)
        {
            // Starts after gacha_number because onInit has already added the current unit.
            for (int i = gacha_number + 1; i < summon_result.Units.Length; i++)
            {
                if (summon_result.Units[i] != null) UsrData.appendUnit(summon_result.Units[i]);
            }
            // The book pass covers every unit, including the ones already shown.
            foreach (UsrUnitData unit in summon_result.Units)
            {
                if (unit == null) continue;
                if (!UsrData.Book.contains(unit.MstID))
                {
                    //ビブリオにユニット情報を格納
                    UsrData.Book.append(unit);
                }
            }
        }
        continuity = false;
        ui_root.instance.fadeToEnd("ui_summon", "ui_home");//召喚メニューへ
    }

    public void ShowMain() {
    }

    public void StatusMain() {
    }
}
