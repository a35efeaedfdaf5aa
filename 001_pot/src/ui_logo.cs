/*
 * Scene that passes straight through. After one frame in start, it clears the master data LoadWait
 * flag and fades to ui_opening_text, and from then on onUpdate returns false in the end phase.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ui_logo : SceneBase
{
    public enum TitlePhase
    {
        start = 0,
        logo,
        title,
        end
    }

    [SerializeField]
    private Logo logo;    // ロゴ表示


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
                titlePhase = TitlePhase.logo;
                break;
            case TitlePhase.logo:
                // The flag is cleared and the fade requested only once, because the phase moves to
                // end in this same frame.
                pot.MstData.LoadWait = false;
                fadeToEnd("ui_opening_text");
                titlePhase = TitlePhase.end;
                break;
            case TitlePhase.end:
                return false;
        }
        return true;
    }
}
