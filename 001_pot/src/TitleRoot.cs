/*
 * Scene that plays the logo sequence, then the title screen, then moves to ui_home. onUpdate runs
 * a phase machine: start kicks off the Logo, and logo waits for its isEnd before starting the
 * Title and the title BGM. The title phase waits for the Title's isEnd and fades to home, and end
 * returns false. The load hooks all return true at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleRoot : SceneBase
{
    public enum TitlePhase
    {
        start = 0,
        logo,
        title,
        end
    }



    [SerializeField]
    private AudioSource bgm;

    [SerializeField]
    private Logo logo;    // ロゴ表示
    [SerializeField]
    private Title title;    // タイトルボタン表示

    /// <summary>
    /// Write-only switch: true plays the serialized bgm source and false stops it.
    /// </summary>
    public bool BgmPlay
    {
        set
        {
            if (value)
            {
                bgm.Play();
            }
            else
            {
                bgm.Stop();
            }
        }
    }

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
        return true;
    }

    protected override bool onUpdate()
    {
        switch (titlePhase)
        {
            case TitlePhase.start:
                logo.start();
                titlePhase = TitlePhase.logo;
                break;
            case TitlePhase.logo:
                if (logo.isEnd)
                {
                    title.start();
                    titlePhase = TitlePhase.title;
                    root.BGM("01_Title");
                }
                break;
            case TitlePhase.title:
                if (title.isEnd)
                {
                    fadeToEnd("ui_home");
                    titlePhase = TitlePhase.end;
                }
                break;
            case TitlePhase.end:
                return false;
        }
        return true;
    }
}
