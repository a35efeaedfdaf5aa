/*
 * Sort-order picker dialog driven by an Animator. show instantiates it, sets the caption and can
 * preselect the current sort. On Start each button's tap is hooked, the open animation begins, and
 * the first button is highlighted if nothing was preselected. A tap records the button's Id as the
 * result, highlights it and starts the close animation. Show, ShowEnd, Close and CloseEnd move the
 * state that the animator's state integer mirrors. Once it reaches end, callers can read isEnd and
 * result and then call destroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class SortDialog : MonoBehaviour
{



    /// <summary>
    /// Maps to animator state values 0 to 3; end maps back to 0, the same as _none.
    /// </summary>
    public enum eStatus
    {
        _none = 0,
        open_in,
        stay,
        close_out,
        end,
    }

    // ソートの種類
    public enum eResult
    {
        /// <summary>
        /// _none_ means nothing is selected; the highlight code skips it.
        /// </summary>
        _none_=0,
        favorite = 1,

        /// <summary>
        /// 入手順(Card only)
        /// </summary>
        acquisitionDate = 2,
        
        /// <summary>
        /// 入荷順(Card only)
        /// </summary>
        entry = 2,
        
        /// <summary>
        /// レアリティ順
        /// </summary>
        rarity = 3,
        
        /// <summary>
        /// レベル順（Card only)
        /// </summary>
        level = 4,
        
        /// <summary>
        /// コスト順(Card only)
        /// </summary>
        cost = 5,
        
        /// <summary>
        /// 属性順(Card only)
        /// </summary>
        attribute = 6,
        
        /// <summary>
        /// HP順(Card only)
        /// </summary>
        hp = 7,
        
        /// <summary>
        /// 攻撃力順(Card only)
        /// </summary>
        attack = 8,
        
        /// <summary>
        /// 防御力順(Card only)
        /// </summary>
        defense = 9,
        
        /// <summary>
        /// タイプ順(Card only)
        /// </summary>
        type = 10,
        
        /// <summary>
        /// 攻撃間隔順(Card only)
        /// </summary>
        range = 11,
        
        /// <summary>
        /// 移動間隔順(Card only)
        /// </summary>
        speed = 12,
        
        /// <summary>
        /// プレイ日時順
        /// </summary>
        paly = 13,

        /// <summary>
        /// 図鑑No順
        /// </summary>
        number = 14,

        /// <summary>
        /// Gachaitemの順番
        /// </summary>
        methodical = 15
    }


    eStatus status;

    public Animator animator;

    /// <summary>
    /// Button Ids act as eResult values and also as indices into both sprite lists, so each list
    /// needs an entry at every Id a button uses.
    /// </summary>
    [SerializeField]
    List<Sprite> button_sprite = new List<Sprite>();

    [SerializeField]
    List<Sprite> select_button_sprite = new List<Sprite>();

    [SerializeField]
    List<TextButton> buttons = new List<TextButton>();

    [SerializeField]
    public TextMesh Sort_text;

    eResult select_button;

    public eStatus AnimeState
    {
        get
        {
            return this.status;
        }
        set
        {

            // Setting the same state again does nothing, so repeated calls don't re-trigger
            // animator transitions. Otherwise the animator's speed is reset to 1.
            if (this.status == value) return;

            this.status = value;
            if (animator.speed != 1f) animator.speed = 1f;


            switch (this.status)
            {
                case eStatus._none:
                    animator.SetInteger("state", 0);
                    break;
                case eStatus.open_in:
                    animator.SetInteger("state", 1);
                    break;
                case eStatus.stay:
                    animator.SetInteger("state", 2);
                    break;
                case eStatus.close_out:
                    animator.SetInteger("state", 3);
                    break;
                case eStatus.end:
                    animator.SetInteger("state", 0);
                    break;
            }
        }
    }


    /// <summary>
    /// ソートダイアログの表示
    /// </summary>
    /// <returns></returns>
    public static SortDialog show( GameObject prefab )
    {
        GameObject obj = Instantiate(prefab, new Vector3(0f, 0f, -20f), Quaternion.identity) as GameObject;
        SortDialog sort = obj.GetComponent<SortDialog>();

        sort.Sort_text.text = pot.MstData.LibraryTextData["dt1801t"];

        return sort;
    }

    public static SortDialog show(GameObject prefab, eResult sort)
    {
        GameObject obj = Instantiate(prefab, new Vector3(0f, -1.3f, -55f), Quaternion.identity) as GameObject;
        SortDialog sort_dialog = obj.GetComponent<SortDialog>();

        // Setting this before Start runs makes Start skip its default of selecting the first
        // button.
        sort_dialog.SelectButton = sort;

        sort_dialog.Sort_text.text = pot.MstData.LibraryTextData["dt1801t"];

        return sort_dialog;
    }


    // Use this for initialization
    void Start()
    {

        foreach (TextButton tb in buttons)
        {
            tb.onTapedEvent += onTapedEvent;
        }

        CommonDialog.ChildUnifyChk(gameObject);
        //下からの表示
        AnimeState = eStatus.open_in;

        // With no preselection, the first button's Id becomes the highlighted sort; an empty
        // button list leaves _none_.
        if (SelectButton == eResult._none_)
        {
            if (buttons.Count > 0)
            {
                SelectButton = ( eResult ) buttons[0].Id;
            }
        }

    }
    public eResult SelectButton
    {
        get
        {
            return this.select_button;
        }
        // First restores the normal sprite on the previously selected button, then applies the
        // selected sprite to the new one. For example, going from rarity (3) to level (4), the
        // button with Id 3 gets button_sprite[3] and the button with Id 4 gets
        // select_button_sprite[4].
        set
        {
            //　前回選択していたものはもとに戻す
            if (select_button != eResult._none_)
            {
                foreach (TextButton b in buttons)
                {
                    if (( eResult ) b.Id == select_button)
                    {
                        b.gameObject.GetComponentInChildren<SpriteRenderer>().sprite = button_sprite[ b.Id ];
                        break;
                    }
                }
            }


            this.select_button = value;


            //　選択ボタンを変更する
            if (select_button != eResult._none_)
            {
                foreach (TextButton b in buttons)
                {
                    if (( eResult ) b.Id == select_button)
                    {
                        b.gameObject.GetComponentInChildren<SpriteRenderer>().sprite = select_button_sprite[ b.Id ];
                        break;
                    }
                }
            }
        }
    }

    // SortButton
    void onTapedEvent(Control sender, int id, int status)
    {
        // result reads _none_ until a button is tapped; this sets it before the close animation
        // starts.
        _result = (eResult)id;
        SelectButton = (eResult)id;
        this.AnimeState = eStatus.close_out;
    }


    public bool isEnd
    {
        get
        {
            // Becomes true only after CloseEnd; the result should be read at that point.
            return this.status == eStatus.end;
        }
    }
    public eResult result
    {
        get
        {
            return _result;
        }
    }
    eResult _result;


    /// <summary>
    /// オブジェクトの破棄
    /// </summary>
    public void destroy()
    {
        Destroy(this.gameObject);
    }

    public void Show()
    {
        this.AnimeState = eStatus.open_in;
    }

    public void ShowEnd()
    {
        this.AnimeState = eStatus.stay;
    }


    public void Close()
    {
        this.AnimeState = eStatus.close_out;
    }
    public void CloseEnd()
    {
        this.AnimeState = eStatus.end;
    }
}
