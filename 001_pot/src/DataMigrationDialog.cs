/*
 * Collects a player ID and a numeric code for moving save data to another device. createDialog
 * instantiates the prefab, points both text buttons at textBox_onTaped and fills the labels from
 * master text data, prefilling the ID with the current player's ID. A tap opens the native number
 * pad and records, from the control id, which field to edit. Update then polls the keyboard each
 * frame through TextPrint, which strips non-digits and copies the text into that field once the
 * keyboard reports done. PlayerID and Code read the displayed values back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// データ引き継ぎ用のダイアログ
/// </summary>
public class DataMigrationDialog : CommonDialog
{
    [SerializeField] private TextButton usrId_button;
    [SerializeField] private TextButton code_button;

    [SerializeField] private TextMesh usrId_value;
    [SerializeField] private TextMesh code_value;

    [SerializeField] private TextMesh usrId_label;
    [SerializeField] private TextMesh code_label;

    [SerializeField] private Canvas canvas;
    [SerializeField] private InputField inputPlayerID;
    [SerializeField] private InputField inputCode;

    /// <summary>
    /// Keyboard opened by the most recent tap; each tap replaces it with a newly opened one.
    /// </summary>
    private TouchScreenKeyboard keyboard;
    private string inputtedStr              = string.Empty;
    /// <summary>
    /// Defaults to close, the enum's first member, so Update does nothing until a text box is
    /// tapped.
    /// </summary>
    private KeyboardTextPhase phase;
    private TextValue text_value_type       = TextValue.usrId;


    /// <summary>プレイヤーID取得プロパティ</summary>
    public string PlayerID { get { return usrId_value.text; } }

    /// <summary>入力された数取得プロパティ</summary>
    public string Code { get { return code_value.text; } }

    public enum KeyboardTextPhase
    {
        close, //	キーボードカッチャだよ
        input, //	入力したいだぁ
    }

    public enum TextValue       // テキスト処理する順
    {
        usrId = 3,
        code = 4,
    }

    public void textBox_onTaped(Control sender, int id, int status)
    {
        keyboard = TouchScreenKeyboard.Open(string.Empty, 
                                            TouchScreenKeyboardType.NumberPad, 
                                            false, 
                                            false );

        phase = DataMigrationDialog.KeyboardTextPhase.input;
        // The tapped control's id is cast straight to TextValue, so only ids 3 and 4 route input
        // to a field; any other id matches no case in Update's inner switch.
        text_value_type = (DataMigrationDialog.TextValue)id;
        Debug.Log("テキストボックスをタップ");
    }

    public static DataMigrationDialog createDialog(GameObject prefab)
    {
        GameObject obj = Instantiate(prefab) as GameObject;
        DataMigrationDialog dialog = obj.GetComponent<DataMigrationDialog>();

        dialog.usrId_button.onTapedEvent = dialog.textBox_onTaped;
        dialog.code_button.onTapedEvent = dialog.textBox_onTaped;

        //  表示の更新
        //入力したプレイヤーID
        if (dialog.usrId_value != null)
        {
            // The ID field starts with the current player's ID, so PlayerID returns it unless the
            // user types a new one.
            dialog.usrId_value.text = pot.Env.PlayerID.ToString();
        }

        //入力された数
        if (dialog.code_label != null)
        {
            dialog.code_label.text = string.Empty;
        }

        //  入力欄の上のタイトル
        if (dialog.title_label != null)
        {
            dialog.title_label.text = pot.MstData.LibraryTextData["dt4801t"];
        }

        //  プレイヤーID
        if (dialog.usrId_label != null)
        {
            dialog.usrId_label.text = pot.MstData.LibraryTextData["dt4801"];
        }

        //  入力された数
        if (dialog.code_label != null)
        {
            dialog.code_label.text = pot.MstData.LibraryTextData["dt4802"];
        }

        return dialog;
    }

    protected override void onStart()
    {
        // The canvas holding the InputField objects is hidden when the dialog starts; text reaches
        // the fields through the touch-screen keyboard polled in Update.
        canvas.gameObject.SetActive(false);
    }

    /// <summary>キーボード開いてる時</summary>
    private void Update()
    {
        switch (phase)
        {
            case KeyboardTextPhase.close:
                break;

            case KeyboardTextPhase.input:
                // text_value_type picks the TextMesh that receives the text, and is passed by ref
                // because TextPrint takes its target that way.
                switch (text_value_type)
                {
                    case TextValue.usrId:
                        TextPrint(ref usrId_value);
                        break;

                    case TextValue.code:
                        TextPrint(ref code_value);
                        break;
                }
                break;
        }

        
    }

    /// <summary>数字だけにしたい</summary>
    /// <param name="str">対象の文字列</param>
    public void KeyBoardTextCheck( ref string str)
    {
        // Keeps only ASCII digits in their original order, so "12a3" becomes "123" and input with
        // no digits becomes empty.
        string ret_str = string.Empty;
        foreach (char c in str)
        {
            if ( c >= '0' && c <= '9')
            {
                ret_str += c;
            }
        }
        str = ret_str;
    }

    /// <summary>文字列反映させる</summary>
    /// <param name="textMesh">反映させるためのTextMesh</param>
    public void TextPrint(ref TextMesh textMesh)
    {
        // The live keyboard text is filtered every frame, so non-digit characters are removed as
        // soon as they appear rather than only when input ends.
        if (keyboard != null)
        {
            string str = keyboard.text;
            KeyBoardTextCheck(ref str);
            keyboard.text = str;
        }
        // Only once the keyboard reports done is the text committed to the TextMesh and the phase
        // set back to close, which stops further polling.
        if (keyboard != null && keyboard.done)
        {
            inputtedStr = keyboard.text;
            textMesh.text = inputtedStr;
            phase = DataMigrationDialog.KeyboardTextPhase.close;
        }
    }
}
