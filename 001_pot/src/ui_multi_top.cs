/*
 * Top screen of multiplayer play, offering a host button and a join button that share onTaped and
 * differ by id. The Phase setter has side effects: top shows the buttons, setting hides them and
 * creates a new host settings dialog, and dialog_wait asks that dialog to close. onUpdate moves
 * the phases on. In setting it waits for the dialog to end, passes its settings to createMultiGame
 * and fades toward ui_multi_quest_select. Join calls createMultiGuest and fades toward
 * ui_multi_party_select, while back during setting closes the dialog and returns to top.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ui_multi_top : ui_template
{
    public enum ePhase
    {
        none,
        init,
        top,
        setting,
        dialog_wait,
        exit,
    };

    [SerializeField]
    private List<TextButton> button;

    [SerializeField]
    private GameObject hostSettingDialogPrefab;
    /// <summary>
    /// At most one dialog exists, because entering setting destroys any previous one first.
    /// </summary>
    private HostSettingDialog host_setting_dialog;

	private string pin = string.Empty;
    /// <summary>
    /// These are filled from the dialog: contition is 1 when LimitFriends is on and 0 otherwise,
    /// and rank is the dialog's Rank cast to int.
    /// </summary>
    private int contition = 0;
    private int rank = 0;

    private ePhase _phase;
    private ePhase Phase
    {
        get
        {
            return _phase;
        }
        set
        {
            _phase = value;
            switch( _phase )
            {
                case ePhase.top:
                    ButtonShow();
                    break;

                case ePhase.setting:
                    // 設定ダイアログ生成
                    if( host_setting_dialog != null )
                    {
                        host_setting_dialog.destroy();
                        host_setting_dialog = null;
                    }
                    ButtonHide();
                    host_setting_dialog = HostSettingDialog.show( hostSettingDialogPrefab );
                    // The dialog is parented under this screen's transform.
                    host_setting_dialog.transform.parent = transform;
        
                    break;

                case ePhase.dialog_wait:
                    if (host_setting_dialog != null)
                    {
                        host_setting_dialog.AnimeState = HostSettingDialog.eStatus.close_out;
                    }
                    break;
            }
        }
    }

    void ButtonShow()
    {
        foreach( TextButton tb in button )
        {
            if( tb == null ) continue;
            tb.gameObject.SetActive(true);
        }
    }

    void ButtonHide()
    {
        foreach( TextButton tb in button )
        {
            if( tb == null ) continue;
            tb.gameObject.SetActive(false);
        }
    }

    public override void dispose()
    {
        base.dispose();
    }

    protected override bool onRequest()
    {
        // A MultiParty value below 7 is raised to 7 and passed on with kickServerData before the
        // base request, and higher values are left alone.
        if (pot.UsrData.Status.MultiParty < 7)
        {
            pot.UsrData.Status.MultiParty = 7;
            pot.UsrData.kickServerData();
        }
        return base.onRequest();
    }


    protected override bool onInit()
    {
        root.sceneBattleReturn = gameObject.name;

        commonButtons.show(commonButtons.eState.multi_battle);

        // テロップ

        root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData( pot.MstLibraryTelopData.SecenKind.Doll ).Sentence;

        // ボタンのセットアップ.

        foreach( TextButton tb in button )
        {
            if( tb == null ) continue;
            // Every button gets the same handler, and onTaped tells them apart by id.
            tb.onTapedEvent += new Control.Event(onTaped);
        }

        // フェーズ初期化.
        Phase = ePhase.init;

        // はじめたいBGMを流せ.
        SceneBase.BGM("08_Doll");
        root.restart_unlock();

        shortcutBar.show();

        return base.onInit();
    }

    public override void onBackTaped()
    {
        switch( Phase ){
            case ePhase.setting:
                // Back here does not leave the screen: dialog_wait waits for the dialog's isEnd,
                // destroys it and returns to top.
                Phase = ePhase.dialog_wait;
                break;
            default:
                base.onBackTaped();
                break;
        }
    }

    private void onTaped( Control sender, int id, int status )
    {
        switch( id )
        {
            // Id 1 hosts and id 2 joins, and other ids do nothing. The kind is stored before the
            // phase change because exit reads it.
            case 1:
            {
                // 撃滅戦開始

                RuntimeData._multi_kind = RuntimeData.MultiKind.host;

                Phase = ePhase.setting;
                break;
            }

            case 2:
            {
                // 撃滅戦に参加

                RuntimeData._multi_kind = RuntimeData.MultiKind.client;

                Phase = ePhase.exit;

                break;
            }
        }
    }

    protected override bool onUpdate()
    {
        switch( Phase )
        {
            case ePhase.init:
            {
                // init lasts one update, so the buttons appear through the top setter on the first
                // onUpdate.
                Phase = ePhase.top;
                break;
            }

            case ePhase.top:
            {
                break;
            }

            case ePhase.setting:
            {
                // 設定確定.

                if( host_setting_dialog != null )
                {
                    if( host_setting_dialog.isEnd == true )
                    {
                        contition = host_setting_dialog.LimitFriends ? 1 : 0;
                        // The pin sent from this screen is always empty.
                        pin = string.Empty;
                        rank = (int)host_setting_dialog.Rank;
                        // The values are read before the destroy because host_setting_dialog is
                        // cleared next.
                        host_setting_dialog.destroy();
                        host_setting_dialog = null;

                        pot.UsrData.createMultiGame( contition, pin, rank );
						Phase = ePhase.exit;
                    }
                }

                break;
            }

            case ePhase.dialog_wait:
            {
                if (host_setting_dialog != null)
                {
                    if( host_setting_dialog.isEnd == true )
                    {
                        host_setting_dialog.destroy();
                        host_setting_dialog = null;
                        Phase = ePhase.top;
                    }
                }
                break;
            }

            case ePhase.exit:
            {
                // The exit work runs once; the phase then moves to none until the screen ends.
                root.restart_lock();
                Phase = ePhase.none;
                switch( RuntimeData._multi_kind )
                {
                    case RuntimeData.MultiKind.host:
                    {
						fadeToEnd( "ui_multi_quest_select" );

						break;
                    }

                    case RuntimeData.MultiKind.client:
                    {
						pot.UsrData.createMultiGuest();

						fadeToEnd( "ui_multi_party_select" );
						break;
                    }
                }

				break;
            }
        }

		// The telop sentence is fetched again whenever the bar reports LoopChange.
		if (root.telopBar.LoopChange)
		{
			root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.Doll).Sentence;
		}

        return base.onUpdate();
    }

    /// <summary>
    /// Connects using the network version string as the game version, the player id as the user
    /// name, and a hashtable of PlayerID, PlayerName and the session id under CheckID. The two
    /// Debug.Log calls print the version and a new UsrMultiPlayerInfo as JSON.
    /// </summary>
    void PhotonInitialize()
    {
        Debug.Log(pot.Env.networkVersionString);
        pot.UsrMultiPlayerInfo multiPlayerInfo = new pot.UsrMultiPlayerInfo();
        Debug.Log(multiPlayerInfo.toJson());
        
        string gameVersion = pot.Env.networkVersionString;
		string userName = pot.UsrData.Status.PlayerID.ToString();
		Hashtable joinData = new Hashtable();
		joinData.Add( "PlayerID", pot.UsrData.Status.PlayerID );
		joinData.Add( "PlayerName", pot.UsrData.Status.PlayerName );
        joinData.Add("CheckID", pot.Env.SessionID);


        PhotonService.ConnectUsingSettings(gameVersion, userName, joinData);
    }
}
