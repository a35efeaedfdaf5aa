/*
 * Asks the user for an invitation code through the native keyboard. createDialog instantiates the
 * prefab and wires the input button to textBox_onTaped, which opens a default keyboard and
 * switches to the input phase. Update then polls TextPrint each frame until the keyboard reports
 * done, when the typed text is stored, shown in input_value and exposed through InputtedStr.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// ユーザーに招待コードの入力をさせるう
/// </summary>
public class InvitationCodeDialog : CommonDialog
{
    [SerializeField] private TextButton input_button;

    // 招待コードを入力させる
    [SerializeField] private TextMesh input_value;
    [SerializeField] private TextMesh code_label;

    private TouchScreenKeyboard keyboard;
    private TextValue text_value_type;
    /// <summary>
    /// Stays empty until the keyboard has been confirmed once, so InputtedStr returns an empty
    /// string before that.
    /// </summary>
    private string inputtedStr = string.Empty;
    private KeyboardTextPhase phase;

    /// <summary>友だち招待した時に入力された文字を返してくれるやつ</summary>
    public string InputtedStr { get { return inputtedStr; } }


    public enum KeyboardTextPhase
    {
        close, //	キーボードカッチャだよ
        input, //	入力したいだぁ
    }

    public enum TextValue       // テキスト処理する順
    {
        code,
    }

    public void textBox_onTaped(Control sender, int id, int status)
    {
        // This uses the default keyboard layout and applies no digit filter, so any characters
        // typed are kept as entered.
        keyboard = TouchScreenKeyboard.Open(string.Empty, TouchScreenKeyboardType.Default, false, false);
        phase = InvitationCodeDialog.KeyboardTextPhase.input;
        text_value_type = (InvitationCodeDialog.TextValue)id;
        Debug.Log("テキストボックスをタップ");
    }

    public static InvitationCodeDialog createDialog(GameObject prefab)
    {
        // ダイアログの作成
        GameObject obj = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
        InvitationCodeDialog dialog = obj.GetComponent<InvitationCodeDialog>();
        
        // タップで反応するやつ
        dialog.input_button.onTapedEvent = dialog.textBox_onTaped;

        return dialog;
    }

    /// <summary>キーボード開いてる時</summary>
    private void Update()
    {
        switch (phase)
        {
            case KeyboardTextPhase.close:
                break;

            case KeyboardTextPhase.input:
                // Every input goes to input_value whatever control id was tapped.
                TextPrint(input_value);
                break;
        }
    }

    public void KeyBoardTextCheck( ref string str)
    {
        return;
    }

    /// <summary>文字列反映させる</summary>
    /// <param name="textMesh">反映させるためのTextMesh</param>
    public void TextPrint(TextMesh textMesh)
    {
        // Text is only read after the keyboard reports done; until then the displayed value is
        // left unchanged.
        if (keyboard != null && keyboard.done)
        {
            inputtedStr = keyboard.text;
            textMesh.text = inputtedStr;
            phase = InvitationCodeDialog.KeyboardTextPhase.close;
        }
    }
}
