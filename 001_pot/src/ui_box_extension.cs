/*
 * Runs the doll-box extension screen: onRequest loads the player status, and onInit shows the
 * extension dialog once the API is idle. Each frame MainTaped waits for the current dialog to end,
 * sends its result to button01Taped or button02Taped, and destroys it. Setting MainPhase to the
 * returned phase then builds the next dialog. Confirming checks stones and the box limit, then
 * spends an item or stones through a server request. The request's callback later switches to the
 * confirmation or stone-shortage dialog. Dialog creation in the setter depends on dialog being
 * null, so the order destroy-then-assign in MainTaped must be kept.
 */
using UnityEngine;

//人形匣拡張
public class ui_box_extension : ui_template
{
    [SerializeField]//人形匣拡張ダイアログ
    private GameObject box_extension_dialog = null;
    [SerializeField]//人形匣拡張確認ダイアログ
    private GameObject box_extension_ok_dialog = null;
    [SerializeField]//ソウル不足ダイアログ
    private GameObject no_soul_dialog = null;
    [SerializeField]//排出限界ダイアログ
    private GameObject mode_dialog_prefab = null;

    //共通ダイアログ
    private CommonDialog dialog = null;

    //メインフェイズ
    public enum Phase
    {
        _none_,
        box_extension,              //人形匣拡張
        box_extension_wait,         //終了待ち
        box_extension_ok,           //人形匣拡張確認
        no_soul,                    //ソウル不足
        limit,                      //排出限界
    }
    private Phase main_pahse;       //メインフェイズ
    private Phase MainPhase
    {
        get { return this.main_pahse; }
        set
        {
            this.main_pahse = value;
            switch (this.main_pahse)
            {
                // Each case builds a dialog only while none is held; box_extension,
                // box_extension_wait and _none_ build nothing here.
                case Phase.box_extension_ok:
                    if (this.dialog == null)
                    {
                        //人形匣拡張確認ダイアログを作成する。
                        this.dialog = CommonDialog.show(this.box_extension_ok_dialog);
                        this.dialog.transform.parent = this.gameObject.transform;
                        this.dialog.title_label.text = pot.MstData.LibraryTextData["dt2701t"];
                        this.dialog.text_label.text = string.Format(pot.MstData.LibraryTextData["dt2703"], pot.UsrData.Status.MainboxSize);
                    }
                    break;
                case Phase.no_soul:
                    if (this.dialog == null)
                    {
                        //ソウル不足ダイアログを作成する。
                        this.dialog = CommonDialog.show(this.no_soul_dialog);
                        this.dialog.transform.parent = this.gameObject.transform;
                        this.dialog.text_label.text = pot.MstData.LibraryTextData["dt2801"];
                    }
                    break;
                case Phase.limit:
                    if (this.dialog == null)
                    {
                        //排出限界ダイアログを作成する。
                        this.dialog = ModeDialog.show(this.mode_dialog_prefab, ModeDialog.eMode.box_limit);
                        this.dialog.transform.parent = this.transform;
                        // The title shows the same max_dollbox limit value that button01Taped
                        // compares MainboxSize against.
                        this.dialog.title_label.text = string.Format(pot.MstData.LibraryTextData["dt2702"], pot.MstData.LibraryLimitData.Get(pot.LimitType.max_dollbox).LimitValue);
                    }
                    break;
            }
        }
    }
    //リクエスト。
    protected override bool onRequest()
    {
        //プレイヤー情報を取得する
        pot.UsrData.loadPlayerStatus(null, null);

        return base.onRequest();
    }

    //リクエスト中。
    //	リターンがfalseのときco_requestに戻る。
    protected override bool onRequesting()
    {
        // Reports false while ApiService is busy, so the scene keeps waiting for the status
        // request started in onRequest.
        return ApiService.isBusy == false;
    }

    //初期化。
    protected override bool onInit()
    {
        //テロップ
        this.root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.Shop).Sentence;

        SceneBase.BGM("09_Select");

        //人形匣拡張ダイアログを作成する。
        this.dialog = CommonDialog.show(this.box_extension_dialog);
        this.dialog.transform.parent = this.gameObject.transform;
        this.dialog.title_label.text = pot.MstData.LibraryTextData["dt2701t"];
        string text = string.Format(pot.MstData.LibraryTextData["dt2701"], pot.UsrData.Status.MainboxSize);
        pot.UsrItemInfo usr_item_info = pot.UsrData.Status.UsrItemData.getItemData(pot.ItemKind.box_extend);
        // The item name replaces the stone wording only when at least one box_extend item is held,
        // matching button01Taped, which spends that item instead of stones.
        if (usr_item_info != null && usr_item_info.Num > 0)
        {
            //聖魂石を「xx」に置き換える
            text = text.Replace("聖魂石", usr_item_info.Name);
        }
        this.dialog.text_label.text = text;

        // Assigned to the field directly because the dialog is already built above and the setter
        // has no case for box_extension.
        this.main_pahse = Phase.box_extension;

        return base.onInit();
    }

    //更新。
    protected override bool onUpdate()
    {
        MainTaped();
        if (this.root.telopBar.LoopChange)
        {
            this.root.telopBar.Text = pot.MstData.LibraryTelopData.GetTelopData(pot.MstLibraryTelopData.SecenKind.Shop).Sentence;
        }

        return base.onUpdate();
    }

    //メイン
    private void MainFunc()
    {
    }

    //--------------------------------------------------
    //ボタン

    //人形匣拡張
    public Phase button01Taped()
    {
        switch (this.main_pahse)
        {
            case Phase.box_extension:
                pot.MstUseStoneData mstuse = pot.MstData.LibraryUseStoneData.Get(pot.UseStoneType.box_extend);
                pot.UsrItemInfo usrItem = pot.UsrData.Status.UsrItemData.getItemData(pot.ItemKind.box_extend);
                // The stone check applies only when no box_extend item is held. Example: no item,
                // Stone 40, SpendValue 50 gives no_soul; with one item, stones are not compared.
                if (usrItem == null ||usrItem.Num<=0)
                {
                    //ソウル不足チェック
                    if (pot.UsrData.Status.Stone < mstuse.SpendValue)
                    {
                        return Phase.no_soul;
                    }
                }
                //排出制限チェック
                if (pot.UsrData.Status.MainboxSize >= pot.MstData.LibraryLimitData.Get(pot.LimitType.max_dollbox).LimitValue)
                {
                    return Phase.limit;
                }

                if (usrItem != null && usrItem.Num > 0)
                {
                    // In both callbacks status 1 refreshes the header stone count and shows the
                    // confirmation; any other status shows the stone shortage dialog.
                    pot.UsrData.UsedItem(usrItem.UseID,
                        (int status, object result, object usr_data) =>
                        {
                            if (status == 1)
                            {
                                this.root.headerBar.Stone = pot.UsrData.Status.Stone;
                                MainPhase = Phase.box_extension_ok;
                            }
                            else
                            {
                                this.MainPhase = Phase.no_soul;
                            }
                        }, null);
                }
                else
                {
                    //人形匣の拡張をリクエストする
                    pot.UsrData.unitboxExtend(
                        (int status, object result, object usr_data) =>
                        {
                            if (status == 1)
                            {
                                this.root.headerBar.Stone = pot.UsrData.Status.Stone;
                                MainPhase = Phase.box_extension_ok;
                            }
                            else
                            {
                                this.MainPhase = Phase.no_soul;
                            }
                        }, null);
                }
                // The wait phase has no dialog, so MainTaped does nothing until a request callback
                // sets a new phase.
                return Phase.box_extension_wait;
            case Phase.box_extension_ok:
                // Returning box_extension makes MainTaped rebuild the extension dialog so another
                // extension can be bought.
                return Phase.box_extension;

            case Phase.no_soul:
                fadeToEnd("ui_shop_purchase_2");
                return Phase.box_extension;

            case Phase.limit:
                // Falls through to _none_, so no dialog is created while fading to the home scene.
                fadeToEnd("ui_home");
                break;
        }
        return Phase._none_;
    }

    /// <summary>
    /// Handles the cansel result: from box_extension or no_soul it fades back to the previous
    /// scene, and every phase returns _none_, so no new dialog follows.
    /// </summary>
    public Phase button02Taped()
    {
        switch (this.main_pahse)
        {
            case Phase.box_extension:
            case Phase.no_soul:
                fadeToBack();
                return Phase._none_;

            case Phase.box_extension_ok:
                break;
        }
        return Phase._none_;
    }

    //タップ。
    private void MainTaped()
    {
        if (this.dialog == null)
        {
            return;
        }
        if (this.dialog.isEnd == false)
        {
            return;
        }
        // Results other than ok and cansel keep this default, which shows the confirmation dialog.
        Phase ph = Phase.box_extension_ok;
        switch (this.dialog.result)
        {
            case CommonDialog.eResult.ok:
                ph = this.button01Taped();
                break;

            case CommonDialog.eResult.cansel:
                ph = this.button02Taped();
                break;
        }
        // The ended dialog is destroyed and cleared before MainPhase is assigned, because the
        // setter only creates a dialog while dialog is null.
        this.dialog.destroy();
        this.dialog = null;

        MainPhase = ph;
        // The setter has no case for box_extension, so the extension dialog is rebuilt here with
        // the same text and item-name substitution as in onInit.
        if (ph == Phase.box_extension)
        {
            //人形匣拡張ダイアログを作成する。
            this.dialog = CommonDialog.show(this.box_extension_dialog);
            this.dialog.transform.parent = this.gameObject.transform;
            this.dialog.title_label.text = pot.MstData.LibraryTextData["dt2701t"];
            string text = string.Format(pot.MstData.LibraryTextData["dt2701"], pot.UsrData.Status.MainboxSize);
            pot.UsrItemInfo usr_item_info = pot.UsrData.Status.UsrItemData.getItemData(pot.ItemKind.box_extend);
            if (usr_item_info != null && usr_item_info.Num > 0)
            {
                //聖魂石を「xx」に置き換える
                text = text.Replace("聖魂石", usr_item_info.Name);
            }
            this.dialog.text_label.text = text;
        }
    }

}
