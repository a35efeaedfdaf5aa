/*
 * A menu screen with two buttons: a tap fades out to one of two party screens, while the telop bar
 * keeps showing event-scene text from the library telop data.
 */
using UnityEngine;

public class ui_oppose_party : ui_template {
    [SerializeField]
    private CtrlButton[] buttons;
    protected override bool onStart()
    {
        foreach ( CtrlButton tappedButton in buttons ) {
            // Every button shares one handler, and the id passed with the tap picks the target
            // screen.
            tappedButton.onTapedEvent = new Control.Event(buttonSelect_onTaped);
        }
        return base.onStart();
    }

    protected override bool onInit()
    {
        root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.Event).Sentence;
        return base.onInit();
    }

    protected override bool onUpdate()
    {
        // The sentence is fetched again each time the bar reports a loop change, so a new event
        // text can show on every cycle.
        if( root.telopBar.LoopChange ) {
            root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.Event).Sentence;
        }
        return base.onUpdate();
    }
    void buttonSelect_onTaped(Control sender,int id,int status)
    {
        switch( id )
        {
            // Ids other than 0 and 1 fall through and do nothing.
            case 0:
                fadeToEnd("ui_oppose_party_defence");
                break;
            case 1:
                fadeToEnd("ui_oppose_party_ofence");
                break;
        }
    }
}
