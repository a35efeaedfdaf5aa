/*
 * Base scene for result-style screens. onInit enables the root UI, initializes the header bar and
 * shows the common buttons in the serialized title state, and a shortcut selection fades to the
 * chosen scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ui_template : SceneBase
{

    [SerializeField]
    protected commonButtons.eState title = commonButtons.eState.result_clear;

    protected override bool onStart()
    {
        return true;
    }

    protected override bool onInit()
    {
        root.enableAll();
        headerBar.onInit();
        this.commonButtons.show(title);
        return true;
    }

    protected override bool onUpdate()
    {
        return true;
    }
    void shortcutBar_onSelect(object sender, string value)
    {
        fadeToEnd(value);
    }
}
