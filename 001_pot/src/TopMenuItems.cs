/*
 * Relays taps from its child buttons to a single onTapedEvent, which TopMenuScene assigns, and
 * drives the items' Animator states. Awake points every button at onTaped, which forwards sender,
 * id and status unchanged. State 2 goes with calling the scene's stay hook, state 3 with hiding,
 * and changeStateDestroy removes the owning scene.
 */
using UnityEngine;

/// <summary>
/// UnityでUIを扱う時の基準になりそうだ
/// </summary>
public class TopMenuItems : Control
{
    [SerializeField] private TopMenuScene scene;
    [SerializeField] public Control[] buttons;

    void onTaped(Control sender, int id, int status)
    {
        onTapedEvent(sender, id, status);
    }

    private void Awake()
    {
        foreach (Control c in buttons)
        {
            // Overwrites each button's own handler, so every tap goes through this object.
            c.onTapedEvent = onTaped;
        }
    }

    /////初期インスタンス
    void Start()
    {
    }

    /// 更新処理
    private void Update()
    {
    }

    private void changeStateStay()
    {
        this.gameObject.GetComponent<Animator>().SetInteger("state", 2);
        scene.__stay();
    }

    internal void hide()
    {
        this.gameObject.GetComponent<Animator>().SetInteger("state", 3);
    }

    private void changeStateDestroy()
    {
        if (scene != null)
            scene.SelfDestroy();
    }
}
