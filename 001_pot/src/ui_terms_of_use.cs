/*
 * Shows the terms-of-use text from the library text data in a scrolling pane, with a back button
 * that fades to ui_beginning_of_use.
 */
using UnityEngine;

using pot;

public class ui_terms_of_use : SceneBase
{
    [SerializeField]
    private TextButton backButton;
    [SerializeField]
    private TextMesh text;
    [SerializeField]
    private ScrollPane scroll_pane;

    protected override bool onInit()
    {
        this.root.disableAll();

        if (this.text != null)
        {
            this.text.text = MstData.LibraryTextData["TI-3"];
        }

        if (this.backButton != null)
            this.backButton.onTapedEvent = this.backButton_onTaped;

        // Bounds are updated after the text is set, so the scroll range fits that text.
        scroll_pane.updateBounds();

        return base.onInit();
    }

    private void backButton_onTaped(Control sender , int id , int status)
    {
        this.fadeToEnd("ui_beginning_of_use");
        Debug.Log("戻るボタンが押された");
    }
}
