/*
 * Drives the data migration menu. onStart saves the current PlayerID and SessionID, and the first
 * update shows the input dialog. Confirming it sends the entered player ID and code to
 * migrationInput, whose callback chooses ok, miss or used, each with a text dialog. A tap closes
 * that dialog; ok then moves to reboot and miss returns to input. Cancelling exits by hiding the
 * menu and destroying this object, while reboot also fades out and starts the migration sequence
 * on ui_root. When the code is rejected, DontUseCode writes the saved ID and session back into
 * pot.Env.
 */
using UnityEngine;

public class ui_data_migration
    : TopMenuScene
{
    [SerializeField]
    private GameObject dataMigrationDailogPrefab = null;
    [SerializeField]
    private GameObject dataMigrationOkDailogPrefab = null;

    private DataMigrationDialog		data_migrantion_dialog = null;
    private CommonDialog text_dialog = null;

    public enum MainPhase
    {
        init,
        main,
        ok,
        miss,
        exit,
        reboot,
        used,
    }

    private MainPhase phase = MainPhase.init;

    /// <summary>
    /// These keep the PlayerID and SessionID from scene start so DontUseCode can put them back
    /// after a rejected code.
    /// </summary>
    private string tempSessionId = string.Empty;
    private long tempCode = 0;

    private MainPhase Phase
    {
        set
        {
            // Each case that shows a dialog destroys any previous one of that kind first; init,
            // exit and reboot build nothing here and are handled in onUpdate.
            phase = value;
            switch (phase)
            {
                case MainPhase.init:
                    break;
                case MainPhase.main:
                    if (data_migrantion_dialog != null)
                    {
                        data_migrantion_dialog.destroy();
                        data_migrantion_dialog = null;
                    }
                    data_migrantion_dialog = DataMigrationDialog.createDialog(dataMigrationDailogPrefab);
                    data_migrantion_dialog.transform.parent = this.gameObject.transform;
                    break;
                case MainPhase.ok:
                    if (text_dialog != null)
                    {
                        text_dialog.destroy();
                        text_dialog = null;
                    }
                    text_dialog = CommonDialog.show(dataMigrationOkDailogPrefab);
                    text_dialog.ValueText.text = pot.MstData.LibraryTextData["dt5001"];
                    text_dialog.transform.parent = this.gameObject.transform;
                    break;
                case MainPhase.miss:
                    if (text_dialog != null)
                    {
                        text_dialog.destroy();
                        text_dialog = null;
                    }
                    text_dialog = CommonDialog.show(dataMigrationOkDailogPrefab);
                    text_dialog.ValueText.text = pot.MstData.LibraryTextData["dt4901"];
                    text_dialog.transform.parent = this.gameObject.transform;
                    break;
                case MainPhase.exit:
                    break;
                case MainPhase.used:
                    if (text_dialog != null)
                    {
                        text_dialog.destroy();
                        text_dialog = null;
                    }
                    text_dialog = CommonDialog.show(dataMigrationOkDailogPrefab);
                    text_dialog.ValueText.text = "入力されたコードは\n既に使用されています。";
                    text_dialog.transform.parent = this.gameObject.transform;
                    break;
            }
        }
    }

    //起動時に呼ばれます。
    protected override void onAwake()
    {
    }

    //呼び出し時に一度だけ呼ばれます。
    protected override void onStart()
    {
        onInit();
    }

    protected void onInit()
    {
        // This dialog is replaced on the first update, because the init phase sets Phase to main
        // and that setter destroys it and builds a new one.
        data_migrantion_dialog = DataMigrationDialog.createDialog(dataMigrationDailogPrefab);
        data_migrantion_dialog.transform.parent = this.gameObject.transform;

        tempCode = pot.Env.PlayerID;
        tempSessionId = pot.Env.SessionID;

        Debug.LogError("temp_Code" + tempCode);
    }

    // その他の場所で生成したオブジェクトなどに触るタイミングのある関数です。
    protected override void onUpdate()
    {
        switch (phase)
        {
            case MainPhase.init:
                {
                    Phase = MainPhase.main;
                }
                break;

            case MainPhase.main:
                {
                    main_phase();
                }
                break;

            case MainPhase.ok:
                {
                    ok_phase();
                }
                break;
            // The miss and used phases share ok_phase, which branches on phase after the text
            // dialog ends.
            case MainPhase.miss:
                {
                    ok_phase();
                }
                break;
            case MainPhase.used:
                {
                    ok_phase();
                }
                break;
            case MainPhase.exit:
                {
                    ui_root.instance.hideMenu();
                    Destroy(this.gameObject);
                }
                break;

            case MainPhase.reboot:
                ui_root.instance.hideMenu();
                ui_root.instance.fadeOut();
                ui_root.instance.BundleTest();
                ui_root.instance.migration_start();

                Destroy(this.gameObject);
                break;
        }

    }

    /// <summary>
    /// Writes the values captured in onInit back to pot.Env; it is called on the used and failure
    /// paths of migrationInput.
    /// </summary>
    public void DontUseCode()
    {
        pot.Env.PlayerID = tempCode;
        pot.Env.SessionID = tempSessionId;

        Debug.LogError("pot.Env.PlayerID" + pot.Env.PlayerID);
    }
    //メインフェイズ更新。
    private void main_phase()
    {
        if (data_migrantion_dialog == null)
        {
            return;
        }
        if( data_migrantion_dialog.isEnd == false )
        {
			return;
		}

        switch (data_migrantion_dialog.result)
        {
            case CommonDialog.eResult.ok:
                {
                    pot.UsrData.migrationInput(data_migrantion_dialog.PlayerID, data_migrantion_dialog.Code,
                        (int status, object result, object data) =>
                        {
                            // The "used" text is checked before the status, so it wins even when
                            // status is 1. Success needs status 1 and a result of true; anything
                            // else is a miss.
                            if (result.ToString() == "used")
                            {
                                DontUseCode();
                                Phase = MainPhase.used;
                                return;
                            }
                            else if (status == 1 && ((bool)result)==true)
                            {
                                Phase = MainPhase.ok;
                            }
                            else
                            {
                                DontUseCode();
                                Phase = MainPhase.miss;
                            }
                        }, null);
                }
                break;
            case CommonDialog.eResult.cansel:
                {
                    Phase = MainPhase.exit;
                }
                break;
        }
        // The input dialog is destroyed for either result. After ok the phase stays main with no
        // dialog, so this method returns early each frame until the callback changes phase.
        data_migrantion_dialog.destroy();
        data_migrantion_dialog = null;
    }

    //結果ダイアログフェイズ更新。
    private void ok_phase()
    {
        Calrivio.peripheral.Touch touch = Calrivio.peripheral.Touch.Instance;
        // A tap on the first touch closes the result dialog, and for used and miss SelfDestroy is
        // also called at that point.
        if (text_dialog != null && touch.isTaped(0))
        {
            text_dialog.Close();
            if(phase == MainPhase.used || phase == MainPhase.miss)
            {
                SelfDestroy();
            }
        }

        if (text_dialog == null)
        {
            return;
        }
        if (text_dialog.isEnd == false)
        {
            return;
        }
        // Once the closed dialog ends it is destroyed: ok goes on to reboot and miss shows the
        // input dialog again. Used has no case, so its phase stays used with no dialog and later
        // calls return early.
        text_dialog.destroy();
        text_dialog = null;
        switch (phase)
        {
            case MainPhase.ok:
                Phase = MainPhase.reboot;
                break;
            case MainPhase.miss:
                Phase = MainPhase.main;
                break;
        }
    }
}
