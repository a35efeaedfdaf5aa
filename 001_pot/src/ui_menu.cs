/*
 * Main menu screen that maps button ids to scene fades or web views. onInit sets the telop and
 * BGM, adds five false flags and subscribes every button to one tap handler. Web views opened by
 * the handler are destroyed by onUpdate once they report isEnd. id 999 runs test, which marks one
 * flag per tap and moves button 0; after all five are set, a further tap opens debug_menu.
 */
using UnityEngine;
using System.Collections.Generic;

public class ui_menu : ui_template {

    [SerializeField] private GameObject webviewDialog;
    [SerializeField] private Control[] buttons = null;

    private webview webviewObj;

    private List<bool> flag = new List<bool>();

    protected override bool onInit()
    {
        root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.Menu).Sentence;
        SceneBase.BGM("09_Select");

        for (int i = 0; i < 5; i++)
        {
            flag.Add(false);
        }

        // Each element is cast to TextButton; an element of another type throws
        // InvalidCastException.
        foreach(TextButton button in buttons)
        {
            button.onTapedEvent += buttonSelect_onTaped;
        }
        return base.onInit();
    }

    private void buttonSelect_onTaped(Control sender, int id, int status)
    {
        // ボタンが選択された
        switch (id)
        {
            // Any id without its own case also fades to ui_menu_news.
            case 0:
            default:
                fadeToEnd("ui_menu_news");
                break;
            case 1:
                // The page URL is pot.Env.wevBaseUrl plus a fixed path. The result is kept so
                // onUpdate can remove the view.
                webviewObj = webview.showUrl(webviewDialog, pot.Env.wevBaseUrl + "/menu/info2", "お知らせ");
                break;
            case 2:
                // ランキング
                fadeToEnd("ui_menu_ranking");
                break;
            case 3:
                fadeToEnd("ui_menu_property");
                break;
            case 4:
                fadeToEnd("ui_menu_dolllist");
                break;
            case 5:
                fadeToEnd("ui_menu_option");
                break;
            case 6:
                // 消したUI
                fadeToEnd("ui_menu_profile");
                break;
            case 7:
                webviewObj = webview.showUrl(webviewDialog, pot.Env.wevBaseUrl + "/menu/help", "ヘルプ");
                break;
            case 8:
                fadeToEnd("debug_menu");
                break;
            case 9:
                fadeToEnd("debug_local_party");
                break;
            case 10:
                fadeToEnd("develop_menu");
                break;
            case 11:
                webviewObj = webview.showUrl(webviewDialog, pot.Env.wevBaseUrl + "/menu/others#policy", "利用規約");
                break;
            // ids 12 and 101 do nothing.
            case 12:
                break;
            case 101:
                break;
            //test button
            case 999:
                // debug change scene
                test();
                break;
        }
    }

    protected override bool onUpdate()
    {
        // ペラペラ
        if ((webviewObj != null) && (webviewObj.isEnd == true))
        {
            Destroy(webviewObj.gameObject);
            webviewObj = null;
        }
        return base.onUpdate();
    }

    private void test()
    {
        // f stays true only when every flag was already set.
        bool f = true;
        for(int i = 0; i < flag.Count; ++i)
        {
            if(flag[i])
            {
                continue;
            }
            f = false;
            flag[i] = true;
            var v = buttons[0].transform.localPosition;
            // Each tap marks the next unset flag and sets x to -20 + i * 10, giving -20, -10, 0,
            // 10 and 20 over five taps.
            v.x = -20 + i * 10;
            buttons[0].transform.localPosition = v;

            break;
        }
        if (f)
        {
            fadeToEnd("debug_menu");
        }
    }
}
