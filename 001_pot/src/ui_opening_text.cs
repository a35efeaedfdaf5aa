using UnityEngine;

/// <summary>
/// Opening text scene between the logo and the title. Shows the opening sentences of the text
/// master one after another while the user data loads, then goes on to the title once both the
/// user data and every master table are ready.
/// </summary>
public class ui_opening_text : SceneBase
{
    public enum OpeningPhase
    {
        start = 0,
        text,
        wait,
        end
    }

    [SerializeField]
    private TextMesh openingText;  // 文章表示

    // Labels run "Opening-Text-1", "Opening-Text-2", ... until one is missing from the text master.
    private const string labelFormat = "Opening-Text-{0}";
    private const float sentenceSec = 3f;

    private OpeningPhase openingPhase;
    private int sentence = 0;
    private float time;
    private bool usrdataLoaded = false;

    //-----------------------------
    protected override bool onStart()
    {
        return true;
    }
    protected override bool onRequesting()
    {
        // The logo lets the master data go on loading after the units; the texts shown here and
        // the user data (its items) read the other tables, so both wait for all of them.
        return pot.MstData.IsAllReady;
    }
    protected override bool onLoad()
    {
        // The normal boot loads no user data before the title; it is loaded here while the text
        // shows.
        StartCoroutine(pot.UsrData.loadSyncResource((status, result, usr_data) =>
        {
            usrdataLoaded = true;
        }));
        return true;
    }
    protected override bool onLoading()
    {
        return true;
    }
    protected override bool onInit()
    {
        root.disableAll();
        return true;
    }

    protected override bool onUpdate()
    {
        time += Time.deltaTime;

        switch (openingPhase)
        {
            case OpeningPhase.start:
                openingPhase = showSentence(1) ? OpeningPhase.text : OpeningPhase.wait;
                break;
            case OpeningPhase.text:
                // A tap skips to the next sentence.
                if (time >= sentenceSec || touch.isTaped(0))
                {
                    if (showSentence(sentence + 1) == false)
                    {
                        openingPhase = OpeningPhase.wait;
                    }
                }
                break;
            case OpeningPhase.wait:
                if (usrdataLoaded)
                {
                    fadeToEnd("ui_title");
                    openingPhase = OpeningPhase.end;
                }
                break;
            case OpeningPhase.end:
                return false;
        }
        return true;
    }

    private bool showSentence(int number)
    {
        pot.MstTextData t = pot.MstData.LibraryTextData.Get(string.Format(labelFormat, number));
        if (t == null)
        {
            return false;
        }
        sentence = number;
        time = 0;
        if (openingText != null)
        {
            openingText.text = t.Sentence;
        }
        return true;
    }
}
