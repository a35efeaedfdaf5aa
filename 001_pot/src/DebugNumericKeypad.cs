/*
 * Collects digits from the keypad buttons into a string and hides the keypad once a registered
 * check callback accepts that string. Init routes each non-null button's tap to onTaped and
 * empties the entry, as Show and Hide also do.
 */
using UnityEngine;
using System.Collections.Generic;

public class DebugNumericKeypad : MonoBehaviour
{
    [SerializeField]
    private List<TextButton> button;

    public delegate bool PassChkEvent(string str);

    public PassChkEvent onPassChkEvent;

    public string number = string.Empty;

    void Start()
    {
        Init();
    }

    void Update()
    {
    }

    public bool PasswordCheck(string str)
    {
        return number == str;
    }

    public void Init()
    {
        foreach (var b in button)
        {
            if (b == null)
                continue;

            b.onTapedEvent = onTaped;
        }
        number = string.Empty;
    }

    public void onTaped(Control sender, int id, int status)
    {
        // An id above 9 acts as a clear key: its digits are appended and then dropped, so taps 1,
        // 2, 10 leave an empty entry, and the callback still runs on it.
        number += id.ToString();
        if (id > 9)
        {
            number = string.Empty;
        }
        if (onPassChkEvent != null && onPassChkEvent(number))
        {
            Hide();
        }
    }

    public void Show()
    {
        number = string.Empty;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        number = string.Empty;
        gameObject.SetActive(false);
    }
}
