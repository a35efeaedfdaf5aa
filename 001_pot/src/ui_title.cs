/*
 * Title scene that sends the player on from the title screen according to tutorial progress.
 * onInit hides the root UI, fades in, writes the version text and starts the title BGM. onUpdate
 * first starts the Title and updates the stored tutorial flags, then waits for Title.isEnd.
 * Without the tutorial it goes home; with it, TutorialStep picks the next scene, and step 0 first
 * opens the agreement dialog. The end phase returns false.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ui_title : SceneBase
{
    public enum TitlePhase
    {
        start = 0,
        title,
        agrement,
        end
    }

    [SerializeField]
    private Title title;
    [SerializeField]
    private TextMesh versionText;
    [SerializeField]
    private GameObject agrementDlgPrefab;

    private CommonDialog dlg;
    private TitlePhase titlePhase;

    //-----------------------------
    protected override bool onStart()
    {
        return true;
    }
    protected override bool onLoad()
    {
        return true;
    }
    protected override bool onLoading()
    {
        return true;
    }
    protected override bool onInit()
    {
        root.disableAll();
        fader.fadeIn();

        if (versionText != null)
        {
            // Splits the asset version number into three groups of up to three digits each; for
            // example, 1002003 gives dat.1.2.3.
            versionText.text = string.Format("ver.{0}\ndat.{1}.{2}.{3}",
                pot.Env.BundleVersionString,
                pot.MstData.loadVersionString(pot.MstData.AssetVersion.assets_02) / 1000000,
                pot.MstData.loadVersionString(pot.MstData.AssetVersion.assets_02) / 1000 % 1000,
                pot.MstData.loadVersionString(pot.MstData.AssetVersion.assets_02) % 1000);
        }

        root.BGM("01_Title");
        return true;
    }

    protected override bool onUpdate()
    {
        switch (titlePhase)
        {
            case TitlePhase.start:
                title.start();
                titlePhase = TitlePhase.title;

                //チュートリアル済みであるかの判定
                if (pot.UsrData.LocalSettings.TutorialFirst == 0)
                {
                    pot.UsrData.tutolialStep(8, 0);

                    // The PlayerPrefs flag lets the tutorial-end event go out only once per stored
                    // preferences, even across launches.
                    if (PlayerPrefs.GetInt("TutolialEndEvent", 0) == 0)
                    {
                        SmaadAdvertiser.SendEvent(759732509);//チュートリアル終了
                        PlayerPrefs.SetInt("TutolialEndEvent", 1);
                    }
                }
                else
                {
                    pot.UsrData.Status.PlayerName = string.Empty;
                    PlayerPrefs.SetInt("multOpenComment", 0);
                    PlayerPrefs.SetInt("checkTutorial_end", 0);
                    ui_root.instance.checkTutorial_end = false;
                    // PlayerPrefs.Save writes the reset flags to storage at once.
                    PlayerPrefs.Save();
                }
                break;
            case TitlePhase.title:
                if (title.isEnd)
                {
                    if (pot.UsrData.LocalSettings.isTutorial == true)
                    {

                        // Each step from 1 to 7 sets TutorialStep2 to 1 before leaving. Steps 2
                        // and 5 also create a tutorial game on a reference map and send its
                        // request before going to the battle scene.
                        switch (pot.UsrData.LocalSettings.TutorialStep)
                        {
                            case 0:
                                dlg = CommonDialog.show(agrementDlgPrefab);
                                titlePhase = TitlePhase.agrement;
                                // Returns before the end phase is set, so the agreement phase
                                // takes over on the next frame.
                                return true;
                            case 1:
                                pot.UsrData.LocalSettings.TutorialStep2 = 1;
                                fadeToEnd("ui_quest");
                                break;
                            case 2:
                                pot.UsrData.LocalSettings.TutorialStep2 = 1;
                                pot.UsrData.createTutorialGame(pot.MstData.CreateReferenceMapId(99, 1, 1),
                                                                99,
                                                                9901);

                                //ゲームリクエスト送信
                                pot.UsrData.gameRequestSend(null, null);

                                // シーン遷移（バトルへ）
                                fadeToEnd("main");
                                break;

							case 3:


								pot.UsrData.LocalSettings.TutorialStep2 = 1;

								fadeToEnd("ui_home");

								break;

							case 4:

								pot.UsrData.LocalSettings.TutorialStep2 = 1;
								fadeToEnd("ui_home");
								break;

							case 5:
                                pot.UsrData.LocalSettings.TutorialStep2 = 1;
                                pot.UsrData.createTutorialGame(pot.MstData.CreateReferenceMapId(99, 2, 1), 99, 9902);
                                //ゲームリクエスト送信
                                pot.UsrData.gameRequestSend(null, null);
                                // シーン遷移（バトルへ）
                                fadeToEnd("main");
                                break;

                            case 6:
                                pot.UsrData.LocalSettings.TutorialStep2 = 1;
                                fadeToEnd("ui_home");
                                break;

                            case 7:
                                pot.UsrData.LocalSettings.TutorialStep2 = 1;
                                fadeToEnd("ui_home");

                                break;

                            default:
                                break;
                        }


                    }
                    else
                    {
                        fadeToEnd("ui_home");
                    }
                    titlePhase = TitlePhase.end;
                }
                break;
            case TitlePhase.agrement:
                // Waits until the dialog reports it has closed; the dialog is destroyed in the
                // same frame its result is read.
                if (dlg != null && dlg.isEnd)
                {
                    CommonDialog.eResult result = dlg.result;
                    if (result == CommonDialog.eResult.yes)//規約がチェックされている(同意している)
                    {

                        // Agreeing marks the tutorial as active, records step 1 and goes to the
                        // quest scene.
                        ui_root.instance.checkIsTutorial = true;
                        pot.UsrData.tutolialStep(1, 1);
                        pot.UsrData.LocalSettings.TutorialStep2 = 1;
                        fadeToEnd("ui_quest");

                    }
                    else
                    {
                        // Nothing here resets Title.isEnd or TutorialStep, so the next frame opens
                        // the agreement dialog again.
                        titlePhase = TitlePhase.title;
                    }
                    dlg.destroy();
                }



                break;
            case TitlePhase.end:
                return false;
        }
        return true;
    }
}
