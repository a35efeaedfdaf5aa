/*
 * createDialog wires the text box to open the system keyboard, and wires OK to a guard that runs
 * before the base dialog's tap handler. Update polls the keyboard each frame. When the keyboard
 * reports done, Update copies its text into inputtedStr and the shown label, then sets the phase
 * to close so later frames leave it alone.
 */
using UnityEngine;

/// <summary>
/// Player name entry: tapping the text box opens the keyboard, OK closes the dialog once a name
/// has been entered.
/// </summary>
public class PlayerNameDialog : CommonDialog
{
    [SerializeField] private TextButton input_button;
    [SerializeField] private TextButton ok_button;
    [SerializeField] private TextMesh input_value;

    private TouchScreenKeyboard keyboard;
    private string inputtedStr = string.Empty;
    private InvitationCodeDialog.KeyboardTextPhase phase;

    /// <summary>入力された名前</summary>
    public string InputtedStr { get { return inputtedStr; } }

    public static PlayerNameDialog createDialog(GameObject prefab)
    {
        GameObject obj = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
        PlayerNameDialog dialog = obj.GetComponent<PlayerNameDialog>();

        dialog.input_button.onTapedEvent = dialog.textBox_onTaped;
        dialog.ok_button.Id = (int)eResult.ok;
        dialog.ok_button.onTapedEvent = dialog.ok_onTaped;

        return dialog;
    }

    public void textBox_onTaped(Control sender, int id, int status)
    {
        // Opens with the current name, so a second tap edits the earlier entry instead of starting
        // blank.
        keyboard = TouchScreenKeyboard.Open(inputtedStr, TouchScreenKeyboardType.Default, false, false);
        phase = InvitationCodeDialog.KeyboardTextPhase.input;
    }

    /// <summary>An empty name keeps the dialog open.</summary>
    void ok_onTaped(Control sender, int id, int status)
    {
        if (string.IsNullOrEmpty(inputtedStr))
        {
            return;
        }
        // The base handler receives OK's own Id, eResult.ok.
        onTapedEvent(sender, id, status);
    }

    private void Update()
    {
        if (phase == InvitationCodeDialog.KeyboardTextPhase.input && keyboard != null && keyboard.done)
        {
            inputtedStr = keyboard.text;
            input_value.text = inputtedStr;
            phase = InvitationCodeDialog.KeyboardTextPhase.close;
        }
    }
}
