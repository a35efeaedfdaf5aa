/*
 * A record screen shows the user's status and an attack and defence opponent list. Before the
 * screen runs, it queues card loads for each opponent unit and for the lead unit of the current
 * deck. The opponent lists are static, so they are built once in onStart and kept for later
 * instances.
 */
using UnityEngine;
using pot;

public class ui_oppose_record : ui_template {

    [SerializeField]
    VS_OpposeResult vs_oppose_result;
    [SerializeField]
    VS_RecordInfo vs_record_info;

    /// <summary>
    /// Static fields outlive this component, so the candidate lists are only created when still
    /// null.
    /// </summary>
    private static UsrLibraryOpponentData opp_attack = null;
    private static UsrLibraryOpponentData opp_defence;

    protected override bool onStart()
    {
        if( opp_attack == null )
        {
            opp_attack = UsrLibraryOpponentData.createCanditate();
        }
        if( opp_defence == null )
        {
            opp_defence = UsrLibraryOpponentData.createCanditate();
        }
        return base.onStart();
    }

    protected override bool onInit()
    {
        vs_record_info.Init(UsrData.Status);
        // This depends on onStart having filled both lists first.
        vs_oppose_result.Init(opp_attack, opp_defence);
        return base.onInit();
    }

    protected override bool onLoad()
    {
        foreach( UsrOpponentData data in opp_attack.Data ) {
            // Opponent entries without a unit have no card to load and are skipped.
            if( data.FriendStatus.Unit == null ) {
                continue;
            }
            RuntimeData.requestLoadCard(data.FriendStatus.Unit.MstUnitData, null);
        }
        foreach( UsrOpponentData data in opp_defence.Data ) {
            if( data.FriendStatus.Unit == null ) {
                continue;
            }
            RuntimeData.requestLoadCard(data.FriendStatus.Unit.MstUnitData, null);
        }
        // An empty first deck slot returns here, before loadResource is started.
        if( UsrData.currentDeck.Units[0] == null )
        {
            return true;
        }
        RuntimeData.requestLoadCard(UsrData.currentDeck.Units[0].MstUnitData, null);
        // Loading runs as a coroutine over several frames, and onLoading polls it until isLoading
        // is false.
        StartCoroutine(RuntimeData.loadResource());
        return true;
    }

    protected override bool onLoading()
    {
        return !RuntimeData.isLoading;
    }

    protected override bool onUpdate()
    {

        return base.onUpdate();
    }

    void buttonSelect_onTaped(Control sender, int id, int status)
    {
    }
}
